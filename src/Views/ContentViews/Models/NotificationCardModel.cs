/*
 * Base card with settable texts and a button. Its two fields resolve the session container and the
 * phone helper from FreshIOC when any card is constructed, so App must be created first or
 * construction throws.
 */
using System;
using FreshMvvm;
using SyleVel.D2CPlatform.MobileApps.Core.Helpers;
using SyleVel.D2CPlatform.Shared.Client.Core.StateManagement;

namespace SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models
{
    public class NotificationCardModel : INotificationCard
    {
        /// <summary>
        /// Each card keeps the container that was registered when it was created; registering a new
        /// one later does not reach an existing card.
        /// </summary>
        protected readonly IStateManagerContainer _stateManagerContainer = FreshIOC.Container.Resolve<IStateManagerContainer>();
        protected readonly IEssentialsService _essentialsService = FreshIOC.Container.Resolve<IEssentialsService>();

        public string Title { get; set; }
        public string SubHeader { get; set; }
        public string Description { get; set; }
        public NotificationType CardType { get; set; }
        public bool UseFA { get; set; }
        public string ButtonTitle { get; set; }
        public ButtonType ButtonType { get; set; }
        public Action ButtonAction { get; set; }
    }
}
