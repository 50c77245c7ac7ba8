using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents a child job request for job with type <see cref="BackgroundJobType.ChildConsolidationJob"/>.
    /// </summary>
    [DataContract(Name = "childConsolidationJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class ChildConsolidationJobRequest : ChildBackgroundJobRequest
    {
    }
}
