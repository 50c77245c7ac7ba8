namespace Replay.Common.Contracts.NetVaultClient
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines a set of media to use with a NetVault backup session.
    /// </summary>
    [DataContract(Name = "targetMedia", Namespace = ContractNamespace.V_2010_05)]
    public class TargetMedia
    {
        /// <summary>
        /// Gets or sets a set of device ids to use when opening a virtual tape set.
        /// </summary>
        [DataMember(Name = "targetDeviceIds")]
        public IEnumerable<string> TargetDeviceIds { get; set; }

        /// <summary>
        /// Indicates whether to open local drives only.
        /// </summary>
        [DataMember(Name = "localDrivesOnly")]
        public bool LocalDrivesOnly { get; set; }
    }
}
