/*
 * Request for a block range on one volume, given as an offset and a length. The KnownType list
 * lets the synthetic and combine request subclasses be sent where this base type is declared.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Transfer
{
    [KnownType(typeof(TransferDataIOSyntheticRequest))]
    [KnownType(typeof(TransferCombineDataIORequest))]
    [DataContract(Name = "transferDataIoRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferDataIORequest
    {
        [DataMember(Name = "volumeName")]
        public VolumeName VolumeName { get; set; }

        [DataMember(Name = "blockOffset")]
        public ulong BlockOffset { get; set; }

        [DataMember(Name = "blockLength")]
        public uint BlockLength { get; set; }
    }
}
