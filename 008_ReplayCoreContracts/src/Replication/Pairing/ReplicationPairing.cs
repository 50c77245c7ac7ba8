/*
 * Abstract base for pairing requests and demands, holding the remote core summary and a client
 * certificate string. The summary starts non-null and is left out of the output only if someone
 * sets it to null.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
    [DataContract(Name = "replicationPairing", Namespace = "http://ralridor.com/management/api/2010/05")]
    public abstract class ReplicationPairing
    {
        [DataMember(Name = "masterCoreInfo", EmitDefaultValue = false)]
        public RemoteCoreSummaryInfo RemoteCoreSummaryInfo { get; set; }


        [DataMember(Name = "clientCertificate")]
        public string ClientCertificate { get; set; }

        protected ReplicationPairing()
        {
            this.RemoteCoreSummaryInfo = new RemoteCoreSummaryInfo();
        }
    }
}
