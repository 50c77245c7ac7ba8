/*
 * Nightly settings for deferred delete, with the nightly job off by default and a limit on job
 * duration.
 */
using System;

using System.Runtime.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.DeferredDelete
{
    [Serializable]
    [DataContract(Name = "nightlyDeferredDeleteSettings",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class NightlyDeferredDeleteSettings : NightlySettings
    {
        public NightlyDeferredDeleteSettings()
        {
            IsNightlyJobEnabled = false;
            // The default limit is four hours. DataContractSerializer does not run constructors,
            // so a deserialized instance may not get this default.
            MaxJobDurationTime = TimeSpan.FromHours(4);
        }

        [DataMember(Name = "maxJobDurationTime")]
        public TimeSpan MaxJobDurationTime { get; set; }
    }
}
