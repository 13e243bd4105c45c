/*
 * Maps a NotificationType to the card class that shows it and builds that card asynchronously.
 * Build switches on the type and passes the same value to the chosen class's CreateAsync. It
 * awaits the result, so a returned card has already finished its initializer. E-signature types go
 * to ESignNotificationCard, and payment types go to PaymentNotificationCard. Reinstatement and
 * new-quote types go to ReinstatementNotificationCard, and PolicyExpired goes to
 * PolicyNotificationCard. Any other value yields null instead of a card.
 */
using System;
using System.Threading.Tasks;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService;
using SyleVel.D2CPlatform.MobileApps.Core.Views;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;
using Xamarin.Forms.Internals;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory
{
    public static class NotificationCardFactory
    {
        /// <summary>
        /// Returns the initialized card for type, or null when type has no case, so callers must
        /// check for null before showing the result. Because each case awaits, an exception thrown
        /// while a card loads its data comes out of Build.
        /// </summary>
        public static async Task<INotificationCard> Build(NotificationType type)
        {
            switch (type)
            {
                // Each case forwards its own enum value, so the card class receives exactly the
                // type that was requested.
                case NotificationType.ESign:
                    return await ESignNotificationCard.CreateAsync(NotificationType.ESign);
                case NotificationType.ESignPastDue:
                    return await ESignNotificationCard.CreateAsync(NotificationType.ESignPastDue);
                case NotificationType.ESignNoDaysLeft:
                    return await ESignNotificationCard.CreateAsync(NotificationType.ESignNoDaysLeft);
                case NotificationType.ESignTimeout:
                    return await ESignNotificationCard.CreateAsync(NotificationType.ESignTimeout);
                case NotificationType.ESignCancel:
                    return await ESignNotificationCard.CreateAsync(NotificationType.ESignCancel);
                // MultiplePaymentsDue goes to the same class, because
                // PaymentNotificationCard.InitializeAsync switches on the value it receives.
                case NotificationType.PaymentDue:
                    return await PaymentNotificationCard.CreateAsync(NotificationType.PaymentDue);
                case NotificationType.MultiplePaymentsDue:
                    return await PaymentNotificationCard.CreateAsync(NotificationType.MultiplePaymentsDue);
                case NotificationType.ReinstatementCard:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.ReinstatementCard);
                case NotificationType.ReinstatementCancelled:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.ReinstatementCancelled);
                case NotificationType.ReinstatementSuccess:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.ReinstatementSuccess);
                case NotificationType.GetNewQuote:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.GetNewQuote);
                case NotificationType.ReinstatementEligable:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.ReinstatementEligable);
                case NotificationType.ReinstatementNotEligable:
                    return await ReinstatementNotificationCard.CreateAsync(NotificationType.ReinstatementNotEligable);
                // The PolicyNotificationCard built here reports ReinstatementCard as its CardType,
                // not PolicyExpired.
                case NotificationType.PolicyExpired:
                    return await PolicyNotificationCard.CreateAsync(NotificationType.PolicyExpired);
                // Any value without a case lands here and gives null rather than an exception.
                default:
                    return null;
            }
        }
    }
}
