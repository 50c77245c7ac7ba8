using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// Cache storage period for details
    /// </summary>
    [Serializable]
    [DataContract(Name = "updatePeriod", Namespace = Constants.XmlNamespace)]
    public class CacheUpdatePeriod
    {
        /// <summary>
        /// Cache storage period
        /// </summary>
        [DataMember(Name = "UpdatePeriod", EmitDefaultValue = false)]
        public TimeSpan UpdatePeriod { get; set; }
    }
}
