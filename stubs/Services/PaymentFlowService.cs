// Stand-in for the payment pages and the payment processor behind them (billing, not rebuilt here): it
// takes no payment, answers unpaid and writes one line saying so.
using System;
using System.Threading.Tasks;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.ReinstatementDetails;
using SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared;

namespace SyleVel.D2CPlatform.MobileApps.Core.ViewModels.Payments.PaymentService
{
    public class PaymentFlowService : IPaymentFlowService
    {
        public Task ExecutePaymentFlow(ReinstatementDetailsModel reinstatementDetails, PolicyModel policy, PolicyModel renewalPolicy, BillingDetailsModel billingDetails, BillingDetailsModel renewalBillingDetails, bool hasRenewalTerm)
        {
            Console.WriteLine($"Payment flow for policy {policy?.PolicyId}: amount due {billingDetails?.AmountDue:C2}, renewal term handed on: {hasRenewalTerm}. Nothing was paid.");
            return Task.CompletedTask;
        }
    }
}
