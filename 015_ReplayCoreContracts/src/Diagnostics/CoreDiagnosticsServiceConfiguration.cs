/*
 * Nightly settings for the core diagnostics service, adding nothing beyond NightlySettings.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Diagnostics
{
    [Serializable]
    [DataContract(Name = "coreDiagnosticsServiceConfiguration", Namespace = O3Namespace.Management.Api._2010._05)]
    public class CoreDiagnosticsServiceConfiguration : NightlySettings
    {
        public CoreDiagnosticsServiceConfiguration()
        {
            // The nightly diagnostics job stays off until it is set to true.
            IsNightlyJobEnabled = false;
        }
    }
}
