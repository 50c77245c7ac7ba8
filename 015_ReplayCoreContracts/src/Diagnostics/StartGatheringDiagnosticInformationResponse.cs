/*
 * Response data contract that returns the id of the background job started for diagnostic
 * gathering.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Diagnostics
{
    [DataContract(
        Name = "startGatheringDiagnosticInfoResponse", Namespace = O3Namespace.Management.Api._2010._05)]
    public class StartGatheringDiagnosticInformationResponse
    {
        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }
}
