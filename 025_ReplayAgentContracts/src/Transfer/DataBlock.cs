/*
 * Describes a run of data by an offset and a length, where the offset is 64-bit and one length is
 * limited to 32 bits. The collection serializes as blocks holding elements named block.
 */
namespace Replay.Agent.Contracts.Transfer
{
    using System.Runtime.Serialization;
    using System.Collections.ObjectModel;

    [DataContract (Name = "block", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DataBlock
    {
        [DataMember (Name = "offset")]
        public ulong Offset { get; set; }

        [DataMember (Name = "length")]
        public uint Length { get; set; }
    }

    [CollectionDataContract (Name = "blocks", ItemName = "block", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DataBlocksCollection : Collection<DataBlock> { }
}
