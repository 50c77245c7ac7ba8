namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// The license information.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "licenseInfo")]
    public class LicenseInfo
    {
        /// <summary>
        /// Gets or sets the core license information.
        /// </summary>
        [DataMember(Name = "coreLicenseInfo")]
        public CoreLicenseInfo CoreLicenseInfo { get; set; }

        /// <summary>
        /// Gets or sets the agent license information.
        /// </summary>
        [DataMember(Name = "agentLicenseInfos")]
        public AgentLicenseInfosCollection AgentLicenseInfos { get; set; }
    }
}
