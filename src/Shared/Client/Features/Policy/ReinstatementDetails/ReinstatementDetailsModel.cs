/*
 * Carries no data; the instance read from the session, or null, is handed to the payment flow.
 */
namespace SyleVel.D2CPlatform.Shared.Client.Features.Policy.ReinstatementDetails
{
    public class ReinstatementDetailsModel
    {
    }
}
