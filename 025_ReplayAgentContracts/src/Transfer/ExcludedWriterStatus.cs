/*
 * Pairs an excluded VSS writer with the VSS error and state text reported for it. All three
 * members are optional and may be null.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    using Replay.Common.Contracts.Transfer;

    [DataContract(Name = "excludedWriterStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExcludedWriterStatus
    {
        [DataMember(Name = "excludedWriter", IsRequired = false)]
        public ExcludedWriter Writer { get; set; }
        [DataMember(Name = "vssError", IsRequired = false)]
        public string VssError { get; set; }
        [DataMember(Name = "vssState", IsRequired = false)]
        public string VssState { get; set; }
    }
}
