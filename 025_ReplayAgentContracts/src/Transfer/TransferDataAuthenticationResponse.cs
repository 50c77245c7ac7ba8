/*
 * Carries realm, nonce and opaque values, the same three fields that the data authentication
 * request type also sends.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "transferDataAuthResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferDataAuthenticationResponse
    {
        [DataMember(Name = "realm")]
        public string Realm { get; set; }

        [DataMember(Name = "nonce")]
        public string Nonce { get; set; }

        [DataMember(Name = "opaque")]
        public string Opaque { get; set; }
    }
}
