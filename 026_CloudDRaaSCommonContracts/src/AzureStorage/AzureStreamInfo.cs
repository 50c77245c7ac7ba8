/*
 * Serializable state of a stream written to Azure as numbered blocks. It holds the blocks keyed by
 * int, the position, the length, the next block id and the chunk size.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.AzureStorage
{
    [DataContract]
    public class AzureStreamInfo
    {
        [DataMember]
        public IDictionary<int, AzureStreamBlock> Blocks { get; set; }

        [DataMember]
        public long Position { get; set; }

        [DataMember]
        public long Length { get; set; }

        [DataMember]
        public int NextBlockId { get; set; }

        [DataMember]
        public long ChunkSize { get; set; }
    }
}
