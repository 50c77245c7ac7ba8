/*
 * Requests a top-level background job covering shared virtual disk metadata for a whole cluster,
 * named by ClusterName, rather than a child job for one disk.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "updateSharedVhdxMetadataJobRequest", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Instantiated by WCF serialization.")]
    public class UpdateSharedVhdxMetadataJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "clusterName")]
        public string ClusterName { get; set; }
    }
}
