/*
 * Checks the notification cards against a real App and session. Each test calls Start, which runs
 * Forms.Init and new App to replace the static FreshIOC registrations and then writes a policy and
 * billing details dated relative to now. RecordingPaymentFlow is swapped in to capture what a
 * button hands on, and TapContext catches failures from async void actions. The tests cover the
 * e-sign countdown, the payment card's texts and hand-off, the reinstatement variants, and the
 * expired and unknown types.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FreshMvvm;
using Microsoft.Extensions.DependencyInjection;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory;
using SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.ReinstatementDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;
using Xamarin.Forms;
using Xunit;

// The cards and App share FreshIOC's static container.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleVel.D2CPlatform.MobileApps.Core.Tests
{
    public class CardTests
    {
        /// <summary>
        /// Keeps the last call's six arguments in parameter order, with hasRenewalTerm boxed last,
        /// so a test can compare them with the session's own objects.
        /// </summary>
        private class RecordingPaymentFlow : IPaymentFlowService
        {
            public object[] Arguments { get; private set; }

            public Task ExecutePaymentFlow(ReinstatementDetailsModel reinstatementDetails, PolicyModel policy, PolicyModel renewalPolicy, BillingDetailsModel billingDetails, BillingDetailsModel renewalBillingDetails, bool hasRenewalTerm)
            {
                Arguments = new object[] { reinstatementDetails, policy, renewalPolicy, billingDetails, renewalBillingDetails, hasRenewalTerm };
                return Task.CompletedTask;
            }
        }

        // A page's main thread: what a tap throws, at once or after an await, lands in Thrown.
        private class TapContext : SynchronizationContext
        {
            /// <summary>
            /// Only the most recent exception is kept; null means no posted callback threw.
            /// </summary>
            public Exception Thrown { get; private set; }

            /// <summary>
            /// Runs the callback at once on the caller's thread instead of queueing it, so Thrown
            /// is already set when the posting code continues.
            /// </summary>
            public override void Post(SendOrPostCallback callback, object state)
            {
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    Thrown = e;
                }
            }
        }

        // Starts the app as the phone does and fills the session as the example does.
        private static SessionState Start(TimeSpan sinceEffective, decimal? amountDue = 250m, TimeSpan? untilDue = null)
        {
            // Because new App registers a fresh container, each Start begins with an empty session
            // and drops any provider registered earlier by RecordPayments.
            Forms.Init();
            new App();
            var session = FreshIOC.Container.Resolve<IStateManagerContainer>().Session;
            // SessionState.SetAsync stores the value before it returns, so the values can be read
            // without awaiting.
            session.SetAsync(StateKey.Policy(PolicyTerm.ORIGINAL_TERM), new PolicyModel { PolicyId = "P-1", EffectiveDate = DateTime.Now - sinceEffective });
            // untilDue defaults to three days ahead, and amountDue may be passed as null.
            session.SetAsync(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM), new BillingDetailsModel { AmountDue = amountDue, AmountDueDate = DateTime.Now + (untilDue ?? TimeSpan.FromDays(3)) });
            return session;
        }

        private static RecordingPaymentFlow RecordPayments()
        {
            var flow = new RecordingPaymentFlow();
            // Must be called after Start, because new App would replace this provider. The
            // recording flow is held as the IPaymentFlowService singleton.
            FreshIOC.Container.Register<IServiceProvider>(new ServiceCollection().AddSingleton<IPaymentFlowService>(flow).BuildServiceProvider());
            return flow;
        }

        [Fact]
        public async Task ESignCountdownTruncatesDaysAndNeverGoesBelowZero()
        {
            // 10.25 days after the effective date the card shows 3 days left, and at 12.5 days it
            // shows 1 day left, so the fraction is dropped. At 20 days the count stops at 0.
            Start(TimeSpan.FromDays(10.25));
            var card = await NotificationCardFactory.Build(NotificationType.ESign);
            Assert.Equal(NotificationType.ESign, card.CardType);
            Assert.Equal("Your signature is required", card.Title);
            Assert.Equal("3 days left to sign your documents", card.SubHeader);
            Assert.Equal("E-Sign Documents", card.ButtonTitle);
            Assert.True(card.UseFA);

            Start(TimeSpan.FromDays(12.5));
            Assert.Equal("1 day left to sign your documents", (await NotificationCardFactory.Build(NotificationType.ESignPastDue)).SubHeader);

            Start(TimeSpan.FromDays(20));
            var pastDue = await NotificationCardFactory.Build(NotificationType.ESignPastDue);
            // The past-due variant reports CardType ESign. At 20 days its SubHeader is empty,
            // while ESignCancel still shows the zero count.
            Assert.Equal(NotificationType.ESign, pastDue.CardType);
            Assert.Equal("Your E-Signature is past due", pastDue.Title);
            Assert.Equal(string.Empty, pastDue.SubHeader);
            Assert.Equal("0 days left to sign your documents", (await NotificationCardFactory.Build(NotificationType.ESignCancel)).SubHeader);
            var noDaysLeft = await NotificationCardFactory.Build(NotificationType.ESignNoDaysLeft);
            Assert.Equal("Documents are due today!", noDaysLeft.Title);
            Assert.Null(noDaysLeft.Description);
            // This button's failure reaches the caller directly: off a device, Xamarin.Essentials
            // throws this exception from its reference assembly.
            Assert.Throws<Xamarin.Essentials.NotImplementedInReferenceAssemblyException>(pastDue.ButtonAction);

            // With no device here the sign-in fails; the async void tap must not throw.
            var page = SynchronizationContext.Current;
            // Both actions are async void, so any failure would be posted here. Thrown staying
            // null means each action handles its failure itself rather than only hiding it from
            // the caller.
            var tap = new TapContext();
            SynchronizationContext.SetSynchronizationContext(tap);
            noDaysLeft.ButtonAction();
            card.ButtonAction();
            // The previous context is restored so that later awaits in this test no longer post
            // into TapContext.
            SynchronizationContext.SetSynchronizationContext(page);
            Assert.Null(tap.Thrown);
        }

        [Fact]
        public async Task PaymentCardShowsTheAmountAndWhenItIsDue()
        {
            // en-US fixes the currency format, so 1234.5 shows as $1,234.50 in the title.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // A due date 2.5 days ahead gives "due in 2 days", because the fraction is dropped.
            Start(TimeSpan.Zero, 1234.5m, TimeSpan.FromDays(2.5));
            var card = await NotificationCardFactory.Build(NotificationType.PaymentDue);
            Assert.Equal(NotificationType.PaymentDue, card.CardType);
            Assert.Equal("$1,234.50", card.Title);
            Assert.Equal("Your payment is due in 2 days", card.Description);
            Assert.Equal("Pay Now", card.ButtonTitle);

            // A null amount leaves Title null. A due date 12 hours back still counts as today,
            // while 36 hours back counts as past due.
            Start(TimeSpan.Zero, null, TimeSpan.FromHours(-12));
            card = await NotificationCardFactory.Build(NotificationType.PaymentDue);
            Assert.Null(card.Title);
            Assert.Equal("Your Payment is due today", card.Description);

            Start(TimeSpan.Zero, 1m, TimeSpan.FromHours(-36));
            Assert.Equal("Your Payment is past due", (await NotificationCardFactory.Build(NotificationType.PaymentDue)).Description);
        }

        [Fact]
        public async Task PaymentButtonHandsTheSessionValuesToThePaymentFlow()
        {
            var session = Start(TimeSpan.Zero);
            var flow = RecordPayments();
            var card = await NotificationCardFactory.Build(NotificationType.PaymentDue);
            // The action awaits the recording flow's already-completed task, so Arguments is set
            // by the time the call returns.
            card.ButtonAction();
            // Only original-term values are in the session, so reinstatement, renewal policy and
            // renewal billing arrive null and hasRenewalTerm is false.
            Assert.Equal(new object[] { null, await session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.ORIGINAL_TERM)), null, await session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM)), null, false }, flow.Arguments);

            var renewal = new PolicyModel();
            var renewalBilling = new BillingDetailsModel();
            var reinstatement = new ReinstatementDetailsModel();
            // A card reads the session only when it is built, so a new card is built after these
            // writes to pick them up.
            await session.SetAsync(StateKey.Policy(PolicyTerm.RENEWAL_TERM), renewal);
            await session.SetAsync(StateKey.BillingDetails(PolicyTerm.RENEWAL_TERM), renewalBilling);
            await session.SetAsync(StateKey.ReinstatementDetails, reinstatement);
            (await NotificationCardFactory.Build(NotificationType.PaymentDue)).ButtonAction();
            // A renewal policy in the session turns hasRenewalTerm to true. The original-term
            // values must be the same objects that the previous call received.
            Assert.Equal(new object[] { reinstatement, flow.Arguments[1], renewal, flow.Arguments[3], renewalBilling, true }, flow.Arguments);
        }

        [Fact]
        public async Task ReinstatementVariantsReportReinstatementCardAndOnlyEligibleOnesPay()
        {
            var session = Start(TimeSpan.Zero);
            var flow = RecordPayments();
            // Covers the two payable variants and the four that only show text.
            var types = new[] { NotificationType.ReinstatementCard, NotificationType.ReinstatementEligable, NotificationType.ReinstatementCancelled, NotificationType.ReinstatementSuccess, NotificationType.GetNewQuote, NotificationType.ReinstatementNotEligable };
            // All six cards are built at once from the same session.
            var cards = await Task.WhenAll(types.Select(NotificationCardFactory.Build));

            Assert.All(cards, card => Assert.Equal(NotificationType.ReinstatementCard, card.CardType));
            Assert.Equal(new[] { "Reinstate your policy", "Reinstate your policy", "Reinstatement canceled", "Policy reinstated", "Get a new quote", "Reinstatement not available" }, cards.Select(c => c.Title));
            // Only ReinstatementCard and ReinstatementEligable get a button action.
            Assert.Equal(new[] { true, true, false, false, false, false }, cards.Select(c => c.ButtonAction != null));
            Assert.Equal("Click here to reinstate your policy", cards[1].ButtonTitle);

            cards[1].ButtonAction();
            // With only original-term values set, the eligible card is expected to hand on the
            // same six arguments as the PaymentDue button.
            Assert.Equal(new object[] { null, await session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.ORIGINAL_TERM)), null, await session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM)), null, false }, flow.Arguments);
        }

        [Fact]
        public async Task ExpiredPolicyCardIsTaggedReinstatementAndAnUnlistedTypeHasNoCard()
        {
            Start(TimeSpan.Zero);
            // PolicyExpired is reported as ReinstatementCard, not as itself.
            var card = await NotificationCardFactory.Build(NotificationType.PolicyExpired);
            Assert.Equal(NotificationType.ReinstatementCard, card.CardType);
            Assert.Equal("Your policy has expired", card.Title);
            // A value outside the enum, such as 99, makes Build return null rather than throw.
            Assert.Null(await NotificationCardFactory.Build((NotificationType)99));
        }
    }
}
