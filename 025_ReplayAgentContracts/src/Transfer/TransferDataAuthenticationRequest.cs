using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    /// <summary>
    /// The data authentication request.
    /// </summary>
    [DataContract(Name = "transferDataAuthRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferDataAuthenticationRequest
    {
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        [DataMember(Name = "username")]
        public string UserName { get; set; }
        /// <summary>
        /// Gets or sets the realm.
        /// </summary>
        [DataMember(Name = "realm")]
        public String Realm { get; set; }
        /// <summary>
        /// Gets or sets the nonce counter.
        /// </summary>
        [DataMember(Name = "nonceCounter")]
        public int NonceCounter { get; set; }
        /// <summary>
        /// Gets or sets the nonce.
        /// </summary>
        [DataMember(Name = "nonce")]
        public String Nonce { get; set; }
        /// <summary>
        /// Gets or sets the opaque.
        /// </summary>
        [DataMember(Name = "opaque")]
        public String Opaque { get; set; }
        /// <summary>
        /// Gets or sets the client nonce.
        /// </summary>
        [DataMember(Name = "clientNonce")]
        public String ClientNonce { get; set; }
        /// <summary>
        /// Gets or sets the response.
        /// </summary>
        [DataMember(Name = "response")]
        public String Response { get; set; }
    }
}
