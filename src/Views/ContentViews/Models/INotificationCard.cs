/*
 * Read-only view of a card: its texts, CardType, the UseFA flag and its button. ButtonAction is
 * null on cards that have no button.
 */
using System;

namespace SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models
{
    public interface INotificationCard
    {
        string Title { get; }
        string SubHeader { get; }
        string Description { get; }
        NotificationType CardType { get; }
        bool UseFA { get; }
        string ButtonTitle { get; }
        ButtonType ButtonType { get; }
        Action ButtonAction { get; }
    }
}
