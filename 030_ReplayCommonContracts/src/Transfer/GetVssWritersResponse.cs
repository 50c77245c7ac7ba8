namespace Replay.Common.Contracts.Transfer
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// The message format in response to GetVssWriters() query.
    /// </summary>
    [DataContract(Name = "getVssWritersResponse", Namespace = ContractNamespace.V_2010_05)]
    public class GetVssWritersResponse
    {
        /// <summary>
        /// Gets or sets the VSS writers.
        /// </summary>
        /// <value>
        /// The VSS writers.
        /// </value>
        [DataMember(Name = "writers")]
        public Collection<VssWriter> Writers { get; set; }
    }
}
