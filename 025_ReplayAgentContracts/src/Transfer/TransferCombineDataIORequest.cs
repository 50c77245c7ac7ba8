/*
 * Extends the data IO request with a list of blocks, so one request can name several offset and
 * length runs. The list starts empty.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "transferCombineDataIORequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferCombineDataIORequest : TransferDataIORequest
    {
        public TransferCombineDataIORequest()
        {
            this.Blocks = new DataBlocksCollection();
        }

        [DataMember(Name = "blocks", IsRequired = false)]
        public DataBlocksCollection Blocks { get; set; }
    }
}
