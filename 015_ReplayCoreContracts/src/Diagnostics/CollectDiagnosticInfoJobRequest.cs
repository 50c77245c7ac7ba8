/*
 * Data contract for a background job that collects diagnostic information of a given type into a
 * destination folder.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Diagnostics
{
    [DataContract(
        Name = "collectDiagnosticInfoRequest", Namespace = O3Namespace.Management.Api._2010._05)]
    public class CollectDiagnosticInfoJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "infoType")]
        public DiagnosticInfoTypes InfoType { get; set; }

        /// <summary>
        /// Sent as a plain string, and nothing here validates it.
        /// </summary>
        [DataMember(Name = "destinationFolder")]
        public string DestinationFolder { get; set; }
    }
}
