/*
 * A file destination that adds a container name and an account Guid to the inherited path. It is
 * serialized under the contract name autoReportCloudDestination, which FileDestination lists as a
 * known type.
 */
namespace Replay.Core.Contracts.AutoReporting.Destinations
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "autoReportCloudDestination", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class CloudFileDestination : FileDestination
    {
        [DataMember(Name = "containerName")]
        public string ContainerName
        {
            get;
            set;
        }

        [DataMember(Name = "accountId")]
        public Guid AccountId
        {
            get;
            set;
        }
    }
}
