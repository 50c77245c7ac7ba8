/*
 * Abstract base for archive targets, holding a container and a folder. KnownType lets the Azure
 * and Amazon subclasses deserialize wherever the base type is declared.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    [KnownType(typeof(AzureArchiveLocation))]
    [KnownType(typeof(AmazonArchiveLocation))]
    public abstract class CloudArchiveLocation
    {
        [DataMember]
        public string ContainerName { get; set; }

        [DataMember] 
        public string FolderName { get; set; }
    }
}
