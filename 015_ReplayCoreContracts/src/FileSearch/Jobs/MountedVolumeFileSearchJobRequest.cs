/*
 * Adds the path where the volume is mounted to the inherited volume file search request; the path
 * may be absent from incoming data.
 */
namespace Replay.Core.Contracts.FileSearch.Jobs
{
    using System.Runtime.Serialization;

    [DataContract(Name = "mountedVolumeFileSearchJobRequest", 
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class MountedVolumeFileSearchJobRequest : AbstractVolumeFileSearchJobRequest
    {
        [DataMember(Name = "volumeMountPath", IsRequired = false) ]
        public string VolumeMountPath { get; set; }
    }
}
