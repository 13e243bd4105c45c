/*
 * Billing values read from the session. Both may be null, and a null amount leaves the payment
 * card's title null.
 */
using System;

namespace SyleVel.D2CPlatform.Shared.Client.Features.Policy.BillingDetails
{
    public class BillingDetailsModel
    {
        public decimal? AmountDue { get; set; }
        public DateTime? AmountDueDate { get; set; }
    }
}
