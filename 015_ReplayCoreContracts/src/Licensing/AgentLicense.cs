namespace Replay.Core.Contracts.Licensing
{
    using System;

    using Replay.ServiceHost.Contracts.Configuration;

    /// <summary>
    /// <para>
    /// AgentLicense class definition.
    /// </para>
    /// </summary>
    [Serializable]
    public class AgentLicense
    {
        /// <summary>
        /// Gets or sets AgentId. Contains the agentId that this license belongs to.
        /// </summary>
        [EncryptedConfigurationItem]
        public string AgentId { get; set; }

        /// <summary>
        /// Gets or sets LicenseType.
        /// </summary>
        [EncryptedConfigurationItem]
        public string LicenseType { get; set; }

        /// <summary>
        /// Gets or sets ExpirationDate.
        /// </summary>
        [EncryptedConfigurationItem]
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        [EncryptedConfigurationItem]
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets IsVirtual. Determines whether the license is a virtual license.
        /// </summary>
        [EncryptedConfigurationItem]
        public string IsVirtual { get; set; }

        /// <summary>
        /// Gets or sets ProcessorsCount.
        /// </summary>
        [EncryptedConfigurationItem]
        public string ProcessorsCount { get; set; }
    }
}
