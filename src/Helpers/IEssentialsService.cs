/*
 * Abstraction over placing a phone call, resolved by cards from FreshIOC.
 */
namespace SyleVel.D2CPlatform.MobileApps.Core.Helpers
{
    public interface IEssentialsService
    {
        void PlacePhoneCall(string number);
    }
}
