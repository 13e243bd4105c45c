/*
 * Contract for banner builders: GetNotification fills a NotificationModel around the given
 * call-to-action.
 */
using System;
using SyleVel.D2CPlatform.Services.Models;

namespace SyleVel.D2CPlatform.MobileApps.Core.Factories.NotificationFactory
{
    public interface INotificationFactory
    {
        NotificationModel GetNotification(Action cta);
    }
}
