namespace Replay.Common.O3E.Phantom.Implementation.Diagnostics
{
    using System.Runtime.Serialization;

    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.Operations;

    /// <summary>
    /// The contract name, namespace, member names and orders fix the serialized form. Changing any
    /// of them changes what readers of this contract receive.
    /// </summary>
    [DataContract(Name = "o3ePhantomDiagnosticOperation", Namespace = "http://vendor.example/management/api/2010/05")]
    public class DiagnosticMessage : IDiagnosticMessage
    {
        /// <summary>
        /// Gets o3e operation.
        /// </summary>
        /// <value>O3e operation.</value>
        [DataMember(Name = "operation", Order = 1)]
        public BaseOperation Operation { get; set; }

        /// <summary>
        /// Gets type of the o3e operation.
        /// </summary>
        /// <value>Type of the o3e operation.</value>
        [DataMember(Name = "OperationType", Order = 2)]
        public OperationTypes OperationType { get; set; }
    }
}
