/*
 * Builds the payment reminder card, taking its text and Pay Now action from policy and billing
 * data stored in the session. CreateAsync creates the card through the private constructor and
 * returns the task of InitializeAsync, so a caller gets the card only after the data has loaded.
 * InitializeAsync works out the days left until the amount due and sets the card's properties for
 * the requested type.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService;
using SyleVel.D2CPlatform.MobileApps.Core.Views;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.ReinstatementDetails;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.Shared.Client.Core;
using Xamarin.Forms;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using System.Reactive.Linq;
using FreshMvvm;


namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory
{
    public class PaymentNotificationCard : NotificationCardModel
    {
        /// <summary>
        /// cardType is ignored here and takes effect only in InitializeAsync.
        /// </summary>
        private PaymentNotificationCard(NotificationType cardType)
        {
        }

        public static Task<PaymentNotificationCard> CreateAsync(NotificationType cardType)
        {
            var card = new PaymentNotificationCard(cardType);
            return card.InitializeAsync(cardType);
        }

        private async Task<PaymentNotificationCard> InitializeAsync(NotificationType cardType)
        {
            // GetRequiredService throws if no IPaymentFlowService is registered with the provider
            // held in FreshIOC's container.
            var paymentFlowService = FreshIOC.Container.Resolve<IServiceProvider>().GetRequiredService<IPaymentFlowService>();

            // billingDetails and its AmountDueDate must be non-null, because the countdown below
            // reads them without a check and .Value throws on a null date.
            BillingDetailsModel billingDetails = await _stateManagerContainer.Session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM));
            PolicyModel policy = await _stateManagerContainer.Session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.ORIGINAL_TERM));
            ReinstatementDetailsModel reinstatementDetails = await _stateManagerContainer.Session.GetAsync<ReinstatementDetailsModel>(StateKey.ReinstatementDetails);

            // A null renewal term is accepted, and the payment flow later receives renewalTerm !=
            // null to tell whether a renewal exists.
            PolicyModel renewalTerm = await _stateManagerContainer.Session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.RENEWAL_TERM));
            BillingDetailsModel renewalBillingDetails = await _stateManagerContainer.Session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.RENEWAL_TERM));
    
            DateTime? dueDate = billingDetails.AmountDueDate;
            TimeSpan? timeLeft = dueDate - DateTime.Now;
            // Days truncates toward zero. A due date 2.5 days ahead gives 2, and one ten hours
            // past gives 0, not -1.
            var countdown = timeLeft.Value.Days;

            switch (cardType)
            {
                case NotificationType.PaymentDue:
                    Title = billingDetails.AmountDue?.ToString("C2");
                    // Because of that truncation, 0 means due within a day either way, and only a
                    // due date a full day or more in the past reads as past due.
                    Description = countdown < 0 ? "Your Payment is past due" : (countdown <= 0 ? "Your Payment is due today" : $"Your payment is due in {countdown} days");
                    CardType = cardType;
                    ButtonTitle = AppResources.PayNowButtonText;
                    // The lambda captures the models as loaded at build time, so a later tap pays
                    // against that snapshot.
                    ButtonAction = async () =>
                    {
                        await paymentFlowService.ExecutePaymentFlow(reinstatementDetails, policy, renewalTerm, billingDetails, renewalBillingDetails, renewalTerm != null);
                    };

                    break;
                case NotificationType.MultiplePaymentsDue:
                    break;
            }
            return this;
        }
    }
}
