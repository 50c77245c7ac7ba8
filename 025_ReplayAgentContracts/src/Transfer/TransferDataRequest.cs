/*
 * Envelope pairing an operation with authentication data and an optional block I/O request.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "transferDataRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferDataRequest
    {
        [DataMember(Name = "operation")]
        public TransferDataOperation Operation { get; set; }

        [DataMember(Name = "auth")]
        public TransferDataAuthenticationRequest Authentication { get; set; }

        /// <summary>
        /// With EmitDefaultValue set to false, a null IO is left out of the payload entirely.
        /// </summary>
        [DataMember(Name = "io", EmitDefaultValue = false)]
        public TransferDataIORequest IO { get; set; }
    }
}
