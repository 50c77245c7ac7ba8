namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The agent license info.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "agentLicenseInfo")]
    public class AgentLicenseInfo
    {
        /// <summary>
        /// Gets or sets the license states.
        /// </summary>
        [DataMember(Name = "licenseStates")]
        public AgentLicenseStates LicenseStates { get; set; }

        /// <summary>
        /// Gets or sets the license type.
        /// </summary>
        [DataMember(Name = "licenseType")]
        public AgentLicenseType LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the expiration period.
        /// </summary>
        [DataMember(Name = "expirationPeriod")]
        public TimeSpan? ExpirationPeriod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the system is virtual.
        /// </summary>
        [DataMember(Name = "isVirtual")]
        public bool IsVirtual { get; set; }

        /// <summary>
        /// Gets or sets the agent ID.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
