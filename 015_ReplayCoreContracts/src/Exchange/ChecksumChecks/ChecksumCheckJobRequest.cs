using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// Requests a background job to check the checksums of an exchange database.
    /// </summary>
    [DataContract(
        Name = "checksumCheckJobRequest ", Namespace = O3Namespace.Management.Api._2010._05)]
    public class ChecksumCheckJobRequest : DatabaseCheckJobRequestBase
    {
    }
}
