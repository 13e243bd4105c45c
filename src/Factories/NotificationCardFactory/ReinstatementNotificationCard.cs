/*
 * Builds the reinstatement family of cards. CreateAsync makes a bare card and returns the task of
 * InitializeAsync, which sets the texts from AppResources according to the requested type. Only
 * ReinstatementCard and ReinstatementEligable read the session and get a button: their action
 * hands the values read at build time to the payment flow service. The other listed variants set
 * only a title and a description.
 */
using System;
using System.Threading.Tasks;
using FreshMvvm;
using Microsoft.Extensions.DependencyInjection;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.ReinstatementDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory
{
    /// <summary>
    /// The inherited session and phone-helper fields are resolved from FreshIOC when this card is
    /// constructed, so App must already be registered.
    /// </summary>
    public class ReinstatementNotificationCard : NotificationCardModel
    {
        private ReinstatementNotificationCard(NotificationType cardType)
        {
        }

        /// <summary>
        /// The constructor is private so that callers go through this method, because the session
        /// reads need awaits that a constructor can't make.
        /// </summary>
        public static Task<ReinstatementNotificationCard> CreateAsync(NotificationType cardType)
        {
            var card = new ReinstatementNotificationCard(cardType);
            return card.InitializeAsync(cardType);
        }

        private async Task<ReinstatementNotificationCard> InitializeAsync(NotificationType cardType)
        {
            // Every variant reports CardType ReinstatementCard, as the expired-policy card does.
            CardType = NotificationType.ReinstatementCard;

            // A type that is not listed leaves Title, Description and ButtonAction unset, but the
            // card is still returned with CardType ReinstatementCard.
            switch (cardType)
            {
                case NotificationType.ReinstatementCard:
                case NotificationType.ReinstatementEligable:
                    // GetRequiredService throws if the provider has no IPaymentFlowService.
                    // CardTests registers a provider with a recording flow to see what the button
                    // hands on.
                    var paymentFlowService = FreshIOC.Container.Resolve<IServiceProvider>().GetRequiredService<IPaymentFlowService>();

                    // The payment card's session values, read once and handed to the payment flow on tap.
                    BillingDetailsModel billingDetails = await _stateManagerContainer.Session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.ORIGINAL_TERM));
                    PolicyModel policy = await _stateManagerContainer.Session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.ORIGINAL_TERM));
                    ReinstatementDetailsModel reinstatementDetails = await _stateManagerContainer.Session.GetAsync<ReinstatementDetailsModel>(StateKey.ReinstatementDetails);
                    // A null renewalTerm, meaning no renewal term was set in the session, makes
                    // hasRenewalTerm false. With only original-term values set, the flow receives
                    // (null, policy, null, billing, null, false).
                    PolicyModel renewalTerm = await _stateManagerContainer.Session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.RENEWAL_TERM));
                    BillingDetailsModel renewalBillingDetails = await _stateManagerContainer.Session.GetAsync<BillingDetailsModel>(StateKey.BillingDetails(PolicyTerm.RENEWAL_TERM));

                    Title = AppResources.ReinstateYourPolicyText;
                    Description = AppResources.ReinstateYourPolicyPaymentText;
                    ButtonTitle = AppResources.ClickHereReinstatePolicy;
                    ButtonType = ButtonType.Regular;
                    // The values are captured when the card is built, so later session changes
                    // don't reach this button. Stored as an Action, the lambda is async void, so a
                    // failure in the payment flow is posted to the caller's
                    // SynchronizationContext.
                    ButtonAction = async () => await paymentFlowService.ExecutePaymentFlow(reinstatementDetails, policy, renewalTerm, billingDetails, renewalBillingDetails, renewalTerm != null);
                    break;
                // These variants leave ButtonTitle and ButtonAction null, which is how CardTests
                // tells the payable cards apart from the others.
                case NotificationType.ReinstatementCancelled:
                    Title = AppResources.ReinstatementCancelledTitle;
                    Description = AppResources.ReinstatementCancelledDescription;
                    break;
                case NotificationType.ReinstatementSuccess:
                    Title = AppResources.ReinstatementSuccessTitle;
                    Description = AppResources.ReinstatementSuccessDescription;
                    break;
                case NotificationType.GetNewQuote:
                    Title = AppResources.GetNewQuoteTitle;
                    Description = AppResources.GetNewQuoteDescription;
                    break;
                case NotificationType.ReinstatementNotEligable:
                    Title = AppResources.ReinstatementNotEligableTitle;
                    Description = AppResources.ReinstatementNotEligableDescription;
                    break;
            }
            return this;
        }
    }
}
