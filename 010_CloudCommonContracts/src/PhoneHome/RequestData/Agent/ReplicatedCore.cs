namespace Cloud.Common.Contracts.PhoneHome.RequestData.Agent
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Identifies the core that data was replicated from.
    /// </summary>
    [DataContract]
    public class ReplicatedCore
    {
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets the source core guid.
        /// </summary>
        [DataMember]
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets the source core LastStatus.
        /// </summary>
        [DataMember]
        public string LastStatus { get; set; }
    }
}
