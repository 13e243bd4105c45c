/*
 * Supplies notification content. Each factory implements INotificationFactory with
 * GetNotification, which returns a new NotificationModel holding a title, sentence, summary,
 * call-to-action title and action. Most text comes from AppResources. PolicyCancelledFactory and
 * BalanceDueFactory take values at construction, and ReinstatePolicyFactory takes optional
 * overrides. The action given to GetNotification is wrapped in a lambda that calls it only when it
 * is non-null, so a null action yields a button that does nothing.
 */
using System;
using SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationFactory;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.Services.Models;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationFactory
{
    public class PolicyTermFactory : INotificationFactory
    {
        /// <summary>
        /// PolicyTermFactory and RenewalPolicyFactory differ only in title, sentence and CTA title;
        /// both use the same convenience summary.
        /// </summary>
        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = AppResources.ViewCurrentTerm,
                Sentence = AppResources.CurrentTermInfoAttached,
                Summary = AppResources.ConvenienceMessage,
                CTATitle = AppResources.ClickHereCurrentTerm,
                CTA = () => { cta?.Invoke(); }
            };
        }


    }

    /// <summary>
    /// The three values only reach the Summary text, through their ToString. The "$" is literal, so
    /// paymentAmount should be bare. For example, "1234", a date and "250.00" give "...ending in
    /// 1234 was canceled on &lt;date&gt;. $250.00 is the payment amount...". A DateTime canceledOn is
    /// formatted with the current culture. This Summary is fixed English and does not come from the
    /// resources.
    /// </summary>
    public class PolicyCancelledFactory<TPolicyEnding, TCanceledOn, TPaymentAmount> : INotificationFactory
    {
        /// <summary>
        /// These are captured once, so every notification from one factory instance carries the
        /// same values.
        /// </summary>
        private readonly TPolicyEnding _policyEnding;
        private readonly TCanceledOn _canceledOn;
        private readonly TPaymentAmount _paymentAmount;

        public PolicyCancelledFactory(TPolicyEnding policyEnding, TCanceledOn canceledOn, TPaymentAmount paymentAmount)
        {
            _policyEnding = policyEnding;
            _canceledOn = canceledOn;
            _paymentAmount = paymentAmount;
        }

        /// <summary>
        /// Title, sentence and CTA title come from the resources; only the summary is built from
        /// the stored values.
        /// </summary>
        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = AppResources.PolicyCanceled,
                Sentence = AppResources.PolicyCanceledRecently,
                Summary = $"Your policy ending in {_policyEnding} was canceled on {_canceledOn}. ${_paymentAmount} is the payment amount required to reinstate your policy.",
                CTATitle = AppResources.ClickHerePayment,
                CTA = () => { cta?.Invoke(); }
            };
        }
    }

    public class ReinstatePolicyFactory : INotificationFactory
    {
        private string _title;
        private string _sentence;
        private string _summary;
        private string _ctaTitle;

        /// <summary>
        /// With no arguments every field stays null, so GetNotification returns only the resource
        /// defaults.
        /// </summary>
        public ReinstatePolicyFactory()
        {
        }

        public ReinstatePolicyFactory(string title, string sentence, string summary, string ctaTitle)
        {
            _title = title;
            _sentence = sentence;
            _summary = summary;
            _ctaTitle = ctaTitle;
        }

        /// <summary>
        /// Each field falls back on its own: null, empty or whitespace-only text picks the resource
        /// string. For example, new ReinstatePolicyFactory("Act now", null, " ", null) gives the
        /// title "Act now" and resource text for the sentence, summary and CTA title.
        /// </summary>
        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = !string.IsNullOrWhiteSpace(_title) ? _title : AppResources.ReinstateYourPolicyText,
                Sentence = !string.IsNullOrWhiteSpace(_sentence) ? _sentence : AppResources.ReinstateYourPolicyPaymentText,
                Summary = !string.IsNullOrWhiteSpace(_summary) ? _summary : AppResources.ReinstateRenewalPolicyText,
                CTATitle = !string.IsNullOrWhiteSpace(_ctaTitle) ? _ctaTitle : AppResources.ClickHereReinstatePolicy,
                CTA = () => { cta?.Invoke();}
            };
        }
    }
    public class RenewalPolicyFactory : INotificationFactory
    {
        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = AppResources.ViewRenewalTerm,
                Sentence = AppResources.RenewalPolicyTermInfo,
                Summary = AppResources.ConvenienceMessage,
                CTATitle = AppResources.ClickHereRenewal,
                CTA = () => { cta?.Invoke(); }
            };
        }
    }

    public class BalanceDueFactory : INotificationFactory
    {
        private string _summary;

        /// <summary>
        /// The summary is used exactly as given, with no fallback, so null or empty text reaches
        /// the model unchanged.
        /// </summary>
        public BalanceDueFactory(string summary)
        {
            _summary = summary;
        }


        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = AppResources.BalanceDue,
                Sentence = AppResources.BalanceDueMessage,
                Summary = _summary,
                CTATitle = AppResources.ClickHere,
                CTA = () => { cta?.Invoke(); }
            };
        }
    }

    /// <summary>
    /// Takes no inputs; each call returns the same resource text with a fresh wrapper around the
    /// action.
    /// </summary>
    public class EsignatureFactory : INotificationFactory
    {
        public NotificationModel GetNotification(Action cta)
        {
            return new NotificationModel
            {
                Title = AppResources.SignatureRequiredText,
                Sentence = AppResources.ElectronicSignature,
                Summary = AppResources.SignatureRequiredInsurance,
                CTATitle = AppResources.ClickHereToReview,
                CTA = () => { cta?.Invoke(); }
            };
        }

    }
}
