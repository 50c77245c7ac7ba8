/*
 * Extends the data IO request with an optional byte array of data hashes, which is null unless
 * set.
 */
namespace Replay.Agent.Contracts.Transfer
{
    using System.Runtime.Serialization;

    [DataContract(Name = "transferDataIoSyntheticRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferDataIOSyntheticRequest : TransferDataIORequest
    {
        [DataMember(Name = "dataHashes", IsRequired = false)]
        public byte[] DataHashes { get; set; }
    }
}
