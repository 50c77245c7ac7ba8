/*
 * Locates an object in a cloud account by cloud type, account ID, container name and path; the
 * path is serialized as objectName.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [DataContract(Name = "cloudLocation", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class CloudLocation
    {
        [DataMember(Name = "cloudType")]
        public CloudType CloudType { get; set; }

        [DataMember(Name = "containerName")]
        public string ContainerName { get; set; }

        [DataMember(Name = "objectName")]
        public string Path { get; set; }

        [DataMember(Name = "accountId")]
        public Guid AccountId { get; set; }
    }
}
