/*
 * Builds session keys. Policy and BillingDetails append the term as a number: ORIGINAL_TERM gives
 * Policy.0, and its alias CurrentTerm gives the same key.
 */
using SyleVel.D2CPlatform.Models.Enums;

namespace SyleVel.D2CPlatform.Shared.Client.Core.StateManagement
{
    public static class StateKey
    {
        public const string ReinstatementDetails = nameof(ReinstatementDetails);

        public static string Policy(PolicyTerm term) => $"{nameof(Policy)}.{(int)term}";

        public static string BillingDetails(PolicyTerm term) => $"{nameof(BillingDetails)}.{(int)term}";
    }
}
