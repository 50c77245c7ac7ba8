using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    /// <summary>
    /// Requests a background job to check the mountability of an exchange database.
    /// </summary>
    [DataContract(
        Name = "mountabilityJobRequest", Namespace = O3Namespace.Management.Api._2010._05)]
    public class MountabilityCheckJobRequest : DatabaseCheckJobRequestBase
    {
        /// <summary>
        /// Not a data member, so remote callers cannot set it.
        /// </summary>
        public bool IsForced { get; set; }
    }
}
