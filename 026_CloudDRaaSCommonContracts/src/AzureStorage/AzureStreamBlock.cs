/*
 * Describes one block of a stream stored in Azure: its byte offset, length, ordinal number and
 * string block id.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.AzureStorage
{
    [DataContract]
    public class AzureStreamBlock
    {
        [DataMember]
        public long Offset { get; set; }

        [DataMember]
        public long Length { get; set; }

        [DataMember]
        public int BlockNumber { get; set; }

        [DataMember]
        public string BlockId { get; set; }
    }
}
