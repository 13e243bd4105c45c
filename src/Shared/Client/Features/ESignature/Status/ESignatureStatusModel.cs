/*
 * Result of an e-signature status call: the address to open for signing.
 */
namespace SyleVel.D2CPlatform.Shared.Client.Features.ESignature.Status
{
    public class ESignatureStatusModel
    {
        public string Url { get; set; }
    }
}
