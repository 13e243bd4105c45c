/*
 * Places phone calls by opening the device dialer through Xamarin.Essentials' PhoneDialer.
 */
using Xamarin.Essentials;

namespace SyleVel.D2CPlatform.MobileApps.Core.Helpers
{
    public class EssentialsService : IEssentialsService
    {
        public void PlacePhoneCall(string number)
        {
            PhoneDialer.Open(number);
        }
    }
}
