/*
 * The kinds of card the factory can be asked for. A card's CardType can differ from the type
 * requested: ESignPastDue reports ESign, and PolicyExpired reports ReinstatementCard.
 */
namespace SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models
{
    public enum NotificationType
    {
        ESign,
        ESignPastDue,
        ESignNoDaysLeft,
        ESignTimeout,
        ESignCancel,
        PaymentDue,
        MultiplePaymentsDue,
        ReinstatementCard,
        ReinstatementCancelled,
        ReinstatementSuccess,
        GetNewQuote,
        ReinstatementEligable,
        ReinstatementNotEligable,
        PolicyExpired
    }
}
