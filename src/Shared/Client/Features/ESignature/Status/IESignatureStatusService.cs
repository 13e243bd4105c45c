/*
 * Asks for a policy's e-signature status, given a return address and a state, and gets back a
 * ValueResponse that wraps the model.
 */
using System.Threading.Tasks;
using SyleVel.D2CPlatform.Shared.Client.Core.Models;

namespace SyleVel.D2CPlatform.Shared.Client.Features.ESignature.Status
{
    public interface IESignatureStatusService
    {
        Task<ValueResponse<ESignatureStatusModel>> GetStatusAsync(string policyId, string returnUrl, string state);
    }
}
