/*
 * Child job request that carries the file name for a repository structure dump.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Diagnostics
{
    [DataContract(Name = "dumpRepositoryStructureJobRequest")]
    public class DumpRepositoryStructureJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// The element name is the property name, and the contract sets no namespace.
        /// </summary>
        [DataMember]
        public string DumpFileName { get; set; }
    }
}
