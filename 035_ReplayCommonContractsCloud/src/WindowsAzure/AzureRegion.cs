using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents an Azure region that describes a geographic location where a data center is hosted.
    /// </summary>
    [Serializable]
    [DataContract(Name = "azureRegion", Namespace = Namespaces.DataContractsNamespace)]
    public class AzureRegion
    {
        /// <summary>
        /// Needed so a deserializer or a binding layer can create an empty region and fill it
        /// afterwards.
        /// </summary>
        public AzureRegion()
        {   
        }

        /// <summary>
        /// Only EndpointSuffix affects the connection; Name is display text.
        /// </summary>
        public AzureRegion(string name, string endpointSuffix)
        {
            Name = name;
            EndpointSuffix = endpointSuffix;
        }

        /// <summary>
        /// Casual name of a region to which the storage account belongs.
        /// Used only for comforatble representation on UI, does not affect connection.
        /// </summary>
        [DataMember(Name = "name")]
        [Description("Casual name of a region to which the storage account belongs. Used only for comforatble representation " +
                     "on UI, does not affect connection.")]
        public string Name { get; set; }

        /// <summary>
        /// Defines a root URI to be used for interactions with the storage account.
        /// Depends on a region to which the storage account belongs.
        /// </summary>
        [DataMember(Name = "endpointSuffix")]
        [Description("Defines a root URI to be used for interactions with the storage account. Depends on a region to which " +
                     "the storage account belongs.")]
        public string EndpointSuffix { get; set; }
    }
}
