namespace Replay.Core.Contracts.Cores
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// Credentials for Core<see cref="BaseCredentials"/> taking into account possibility to use its service account.
    /// </summary>
    [Serializable]
    [DataContract(Name = "coreCredentials", Namespace = ManagementServiceSettings.ManagementServices)]
    public class CoreCredentials : BaseCredentials
    {
        /// <summary>
        /// Gets or sets a value indicating whether credentials used in job should be inherited from Core Service.
        /// </summary>
        /// <value>
        /// <c>true</c> if Core Service credentials should be used; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "useCoreServiceCredentials", EmitDefaultValue = false)]
        public bool UseCoreServiceCredentials { get; set; }
    }
}
