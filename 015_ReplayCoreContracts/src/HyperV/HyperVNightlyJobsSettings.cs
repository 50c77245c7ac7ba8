/*
 * Specializes the shared nightly settings for Hyper-V. The only difference is that nightly jobs
 * start enabled.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "hyperVNightlyJobsSettings", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Serializable]
    public class HyperVNightlyJobsSettings : NightlySettings
    {
        public HyperVNightlyJobsSettings()
            : base()
        {
            // Set after the base constructor has run, so it overrides any default the base sets.
            this.IsNightlyJobEnabled = true;
        }
    }
}
