/*
 * Amazon archive target that carries access keys, an endpoint and a storage class on top of the
 * base container and folder.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    public class AmazonArchiveLocation : CloudArchiveLocation
    {
        [DataMember]
        public string AccountAccessKeyId { get; set; }

        [DataMember]
        public string AccountSecretAccessKey { get; set; }

        [DataMember]
        public string ServiceEndpoint { get; set; }

        [DataMember]
        public AmazonStorageClass StorageClass { get; set; }
    }
}
