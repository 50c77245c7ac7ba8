/*
 * Nightly settings for checksum checks.
 */
using System;

using System.Runtime.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    [Serializable]
    [DataContract(Name = "checksumCheckSettings", Namespace = O3Namespace.Management.Api._2010._05)]
    public class ChecksumCheckSettings : NightlySettings
    {
        public ChecksumCheckSettings()
        {
            // Unlike the deferred-delete and diagnostics settings, this nightly job is enabled by
            // default.
            IsNightlyJobEnabled = true;
        }
    }
}
