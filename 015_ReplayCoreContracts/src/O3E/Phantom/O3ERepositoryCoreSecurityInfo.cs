using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
    /// <summary>
    /// The contract name repeats "Info" and must stay as written for wire compatibility.
    /// </summary>
    [DataContract(Name = "o3ePhantomRepositoryCoreSecurityInfoInfo", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryCoreSecurityInfo
    {
        /// <summary>
        /// The IT Environment unique id
        /// </summary>
        [DataMember(Name = "uniqueLicensePortalCoreId", Order = 1)]
        public string UniqueLicensePortalCoreId { get; set; }

        /// <summary>
        /// Security key that is used to protect the repository
        /// </summary>
        [DataMember(Name = "securityKeyData", Order = 2)]
        public string SecurityKeyData { get; set; }

        /// <summary>
        /// The protection method used for the Repository.
        /// </summary>
        [DataMember(Name = "coreProtectionMethod", Order = 3)]
        public CoreProtectionMethod CoreProtectionMethod { get; set; }
    }
}
