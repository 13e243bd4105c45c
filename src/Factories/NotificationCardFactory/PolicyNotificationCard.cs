/*
 * Builds the card shown for an expired policy, using fixed resource texts and reading no session
 * data.
 */
using System.Threading.Tasks;
using SyleVel.D2CPlatform.MobileApps.Core.Resources;
using SyleVel.D2CPlatform.MobileApps.Core.Views;
using SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationCardFactory
{
    public class PolicyNotificationCard : NotificationCardModel
    {
        private PolicyNotificationCard(NotificationType cardType)
        {
        }

        public static Task<PolicyNotificationCard> CreateAsync(NotificationType cardType)
        {
            var card = new PolicyNotificationCard(cardType);
            return card.InitializeAsync(cardType);
        }
        /// <summary>
        /// Nothing is awaited here, so the returned task is already complete. cardType is not read,
        /// and CardType is set to ReinstatementCard, so code that branches on CardType treats this
        /// card as a reinstatement card.
        /// </summary>
        private async Task<PolicyNotificationCard> InitializeAsync(NotificationType cardType)
        {
                Title = AppResources.PolicyExpired;
                Description = AppResources.Policy_Re_Establishment_Message;
                CardType = NotificationType.ReinstatementCard;
            return this;
         }
    }

}
