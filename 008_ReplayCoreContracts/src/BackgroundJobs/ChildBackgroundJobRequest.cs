/*
 * Abstract job request adding a parent job reference, which lacks DataMember and so is not
 * serialized.
 */
namespace Replay.Core.Contracts.BackgroundJobs
{
    using System.Runtime.Serialization;

    [DataContract(Name = "childBackgroundJobRequest")]
    public abstract class ChildBackgroundJobRequest : BackgroundJobRequest
    {
        public IParentBackgroundJob ParentBackgroundJob { get; set; }
    }
}
