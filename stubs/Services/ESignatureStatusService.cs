// Stand-in for the e-signature service behind the platform's API, which can't be had here: it answers with
// a signing address on this machine made from the policy id and the return address.
using System;
using System.Threading.Tasks;
using SyleVel.D2CPlatform.Shared.Client.Core.Models;

namespace SyleVel.D2CPlatform.Shared.Client.Features.ESignature.Status
{
    public class ESignatureStatusService : IESignatureStatusService
    {
        public Task<ValueResponse<ESignatureStatusModel>> GetStatusAsync(string policyId, string returnUrl, string state)
        {
            var url = $"https://localhost/esign/{Uri.EscapeDataString(policyId)}?returnUrl={Uri.EscapeDataString(returnUrl)}";
            return Task.FromResult(new ValueResponse<ESignatureStatusModel> { Value = new ESignatureStatusModel { Url = url } });
        }
    }
}
