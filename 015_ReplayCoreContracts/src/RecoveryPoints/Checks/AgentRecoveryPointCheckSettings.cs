/*
 * Nightly settings for recovery point checks on an agent, adding to the shared nightly settings
 * the set of checks to run.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.NightlyJobs;

    [Serializable]
    [DataContract(Name = "agentRecoveryPointCheckSettings", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentRecoveryPointCheckSettings : NightlySettings
    {
        public AgentRecoveryPointCheckSettings()
        {
            // This default of mount-only applies just to objects built through this constructor.
            // DataContractSerializer does not run constructors, so deserialized objects take the
            // value from the payload.
            NightlyRecoveryPointsCheckTargets = RecoveryPointsCheckTargets.Mount;
        }

        [DataMember(Name = "nightlyRecoveryPointsCheckTargets")]
        public RecoveryPointsCheckTargets NightlyRecoveryPointsCheckTargets { get; set; }
    }
}
