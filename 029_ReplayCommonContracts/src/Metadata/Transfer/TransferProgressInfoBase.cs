using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Transfer
{
    /// <summary>
    /// Base of the transfer progress contracts.
    /// </summary>
    [DataContract(Name = "transferProgressInfoBase", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferProgressInfoBase
    {
    }
}
