/*
 * Holds the policy id and the effective date from which CardTests expects the e-sign countdown to
 * be measured.
 */
using System;

namespace SyleVel.D2CPlatform.Shared.Client.Features.Policy.Shared
{
    public class PolicyModel
    {
        public string PolicyId { get; set; }
        public DateTime EffectiveDate { get; set; }
    }
}
