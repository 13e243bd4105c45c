/*
 * Builds the e-signature notification card, filling its text, button label and button action from
 * the kind of card requested. CreateAsync runs the private constructor, which resolves the
 * e-signature status service, and then awaits InitializeAsync. InitializeAsync reads the
 * current-term policy from the session, fetches the signing status for that policy, works out the
 * days left and picks the wording for the card type. The signing buttons keep the fetched status
 * and open its URL through WebAuthenticator only when tapped, storing the result in the session
 * under "ESignStatus".
 */
using System;
using System.Threading.Tasks;
using FreshMvvm;
using Microsoft.Extensions.DependencyInjection;
using SyleVel.D2CPlatform.MobileApps.Core.Helpers;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;
using SyleVel.D2CPlatform.Models.Enums;
using SyleVel.D2CPlatform.Shared.Client.Core.Models;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;
using SyleVel.D2CPlatform.Shared.Client.Features.ESignature.Status;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;
using Xamarin.Essentials;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory
{
    public class ESignNotificationCard : NotificationCardModel
    {
        private readonly IESignatureStatusService _eSignStatusService;

        private ESignNotificationCard(NotificationType cardType)
        {
            // GetRequiredService throws when no IESignatureStatusService is registered, so a card
            // cannot be built without one.
            _eSignStatusService = FreshIOC.Container.Resolve<IServiceProvider>().GetRequiredService<IESignatureStatusService>();
        }

        /// <summary>
        /// Constructors cannot await, so creation goes through here; the task yields the same
        /// instance once every property has been set.
        /// </summary>
        public static Task<ESignNotificationCard> CreateAsync(NotificationType cardType)
        {
            var card = new ESignNotificationCard(cardType);

            return card.InitializeAsync(cardType);
        }
        private async Task<ESignNotificationCard> InitializeAsync(NotificationType cardType)
        {
            var policy = await _stateManagerContainer.Session.GetAsync<PolicyModel>(StateKey.Policy(PolicyTerm.CurrentTerm));

            ValueResponse<ESignatureStatusModel> eSignatureStatus = await _eSignStatusService.GetStatusAsync(policy.PolicyId, "exampleapp://e-sign", "");
            WebAuthenticatorResult eSignResult = await _stateManagerContainer.Session.GetAsync<WebAuthenticatorResult>("ESignResult");

            // Signing is due 14 days after the effective date. TimeSpan.Days drops the fraction
            // toward zero, so an effective date 10½ days ago leaves 3.5 days and gives 3, and up
            // to a day overdue gives 0.
            var eSignCountDown = (policy.EffectiveDate.AddDays(14) - DateTime.Now).Days;

            if (eSignCountDown < 0)
            {
                eSignCountDown = 0;
            }

            // Every branch sets CardType to ESign; the requested type only picks the wording and
            // the button.
            switch (cardType)
            {
                case NotificationType.ESignNoDaysLeft:
                    Title = "Documents are due today!";
                    SubHeader = "Click below to Electronically Sign Important Policy Documents.";
                    CardType = NotificationType.ESign;
                    UseFA = false;
                    ButtonTitle = AppResources.ESignDocumentsButtonText;
                    ButtonType = ButtonType.Regular;
                    // The status response is captured, and its Url is read only at tap time, so a
                    // null Value or a missing or malformed Url also lands in the catch instead of
                    // failing card creation.
                    ButtonAction = async () =>
                    {
                        try
                        {
                            await _stateManagerContainer.Session.SetAsync("ESignStatus", await WebAuthenticator.AuthenticateAsync(new Uri(eSignatureStatus.Value.Url), new Uri("exampleapp://e-sign")));
                        }
                        catch (Exception)
                        {
                            // A cancelled or failed sign-in stores nothing.
                        }
                    };
                    break;

                case NotificationType.ESignPastDue:
                    Title = "Your E-Signature is past due";
                    Description = "Click to call an Exampleco agent regarding your policy.";
                    // At 0 the subheader is left empty rather than reading "0 days"; a count of 1
                    // gives "1 day left..." and 5 gives "5 days left...".
                    SubHeader = eSignCountDown == 0 ? string.Empty : $"{eSignCountDown} {(eSignCountDown == 1 ? "day" : "days")} left to sign your documents";
                    CardType = NotificationType.ESign;
                    ButtonTitle = "1-800-555-0100";
                    ButtonType = ButtonType.Regular;
                    ButtonAction = () => _essentialsService.PlacePhoneCall("18005550100");
                    break;

                case NotificationType.ESignCancel:
                // ESignCancel and any type without its own case share this wording, which still
                // shows "0 days left" when the count is 0.
                default:
                    Title = "Your signature is required";
                    Description = "To ensure your insurance rates and coverages aren't adversely impacted, you must sign the required forms.";
                    SubHeader = $"{eSignCountDown} {(eSignCountDown == 1 ? "day" : "days")} left to sign your documents";
                    UseFA = true;
                    CardType = NotificationType.ESign;
                    ButtonTitle = AppResources.ESignDocumentsButtonText;
                    ButtonType = ButtonType.Regular;
                    ButtonAction = async () =>
                    {
                        try
                        {
                            await _stateManagerContainer.Session.SetAsync("ESignStatus", await WebAuthenticator.AuthenticateAsync(new Uri(eSignatureStatus.Value.Url), new Uri("exampleapp://e-sign")));
                        }
                        catch (Exception)
                        {
                            // A cancelled or failed sign-in stores nothing.
                        }
                    };
                    break;
            }

            return this;
        }
    }
}
