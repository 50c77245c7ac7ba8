/*
 * Wrapper holding the blob operation totals; a null BlobStatistics is left out when serialized.
 */
namespace Cloud.DRaaS.Common.Contracts.Statistics.Storage
{
    using System.Runtime.Serialization;

    [DataContract(Name = "AzureCallsStatistics", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class AzureCallsStatistics
    {
        [DataMember(EmitDefaultValue = false)]
        public AzureBlobCallsStatistics BlobStatistics { get; set; }
    }
}
