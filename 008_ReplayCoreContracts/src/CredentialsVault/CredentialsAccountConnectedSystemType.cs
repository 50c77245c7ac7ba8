/*
 * Kinds of system that a credentials account can connect to, each with a localized display name.
 * Every DisplayAttribute names a resource key on CoreContractsEnumLocalization, and
 * DisplayAttribute.GetName reads that key as a static property of the type, so each key must exist
 * there. Only Protected and Cluster carry explicit numbers, and later members count up from 1.
 */
namespace Replay.Core.Contracts.CredentialsVault
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	/// <summary>
	/// This is not a Flags enum, so OR-ing values yields numbers that mean other members: Cluster |
	/// ClusterNode is 3, which reads as EsxServer.
	/// </summary>
	public enum CredentialsAccountConnectedSystemType
    {
        /// <summary>
        /// Protected is pinned to 0, so default(CredentialsAccountConnectedSystemType) is
        /// Protected.
        /// </summary>
        [Display(Name = "CredentialsAccountConnectedSystemType_Protected", ResourceType = typeof(CoreContractsEnumLocalization))]
        Protected = 0,

        [Display(Name = "CredentialsAccountConnectedSystemType_Cluster", ResourceType = typeof(CoreContractsEnumLocalization))]
        Cluster = 1,

        /// <summary>
        /// ClusterNode has no explicit value and becomes 2, and each following member adds one.
        /// Inserting a member here renumbers everything after it, for example moving O3ERepository
        /// from 20 to 21.
        /// </summary>
        [Display(Name = "CredentialsAccountConnectedSystemType_ClusterNode", ResourceType = typeof(CoreContractsEnumLocalization))]
        ClusterNode,

        [Display(Name = "CredentialsAccountConnectedSystemType_EsxServer", ResourceType = typeof(CoreContractsEnumLocalization))]
        EsxServer,

        [Display(Name = "CredentialsAccountConnectedSystemType_EsxVirtualMachine", ResourceType = typeof(CoreContractsEnumLocalization))]
        EsxVirtualMachine,

        [Display(Name = "CredentialsAccountConnectedSystemType_HyperVServer", ResourceType = typeof(CoreContractsEnumLocalization))]
        HyperVServer,

        [Display(Name = "CredentialsAccountConnectedSystemType_HyperVCluster", ResourceType = typeof(CoreContractsEnumLocalization))]
        HyperVCluster,

        [Display(Name = "CredentialsAccountConnectedSystemType_HyperVClusterNode", ResourceType = typeof(CoreContractsEnumLocalization))]
        HyperVClusterNode,

        [Display(Name = "CredentialsAccountConnectedSystemType_HyperVVirtualMachine", ResourceType = typeof(CoreContractsEnumLocalization))]
        HyperVVirtualMachine,

        [Display(Name = "CredentialsAccountConnectedSystemType_Shareowner", ResourceType = typeof(CoreContractsEnumLocalization))]
        Shareowner,

        [Display(Name = "CredentialsAccountConnectedSystemType_DefaultMetadataCredentials", ResourceType = typeof(CoreContractsEnumLocalization))]
        DefaultMetadataCredentials,

        [Display(Name = "CredentialsAccountConnectedSystemType_ExchangeCredentials", ResourceType = typeof(CoreContractsEnumLocalization))]
        ExchangeCredentials,

        [Display(Name = "CredentialsAccountConnectedSystemType_SqlCredentials", ResourceType = typeof(CoreContractsEnumLocalization))]
        SqlCredentials,

        [Display(Name = "CredentialsAccountConnectedSystemType_OracleCredentials", ResourceType = typeof(CoreContractsEnumLocalization))]
        OracleCredentials,

        /// <summary>
        /// By implicit counting, Export is 14.
        /// </summary>
        [Display(Name = "CredentialsAccountConnectedSystemType_Export", ResourceType = typeof(CoreContractsEnumLocalization))]
        Export,

        [Display(Name = "CredentialsAccountConnectedSystemType_BackupNetworkLocation", ResourceType = typeof(CoreContractsEnumLocalization))]
        BackupNetworkLocation,

        [Display(Name = "CredentialsAccountConnectedSystemType_RestoreNetworkLocation", ResourceType = typeof(CoreContractsEnumLocalization))]
        RestoreNetworkLocation,

        /// <summary>
        /// NetworkRepository is 17 and BackupNetworkRepository is 18. Each display key is the enum
        /// name, an underscore and the member name.
        /// </summary>
        [Display(Name = "CredentialsAccountConnectedSystemType_NetworkRepository", ResourceType = typeof(CoreContractsEnumLocalization))]
        NetworkRepository,

        [Display(Name = "CredentialsAccountConnectedSystemType_BackupNetworkRepository", ResourceType = typeof(CoreContractsEnumLocalization))]
        BackupNetworkRepository,

        [Display(Name = "CredentialsAccountConnectedSystemType_SqlAttachabilitySettings", ResourceType = typeof(CoreContractsEnumLocalization))]
        SqlAttachabilitySettings,

        /// <summary>
        /// O3ERepository is the last member, with value 20. Members appended after it leave every
        /// existing value unchanged.
        /// </summary>
        [Display(Name = "CredentialsAccountConnectedSystemType_O3ERepository", ResourceType = typeof(CoreContractsEnumLocalization))]
        O3ERepository
    }
}
