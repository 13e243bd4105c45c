/*
 * Button styles for a card; Regular is the only member.
 */
namespace SyleVel.D2CPlatform.MobileApps.Core.Views.ContentViews.Models
{
    public enum ButtonType
    {
        Regular
    }
}
