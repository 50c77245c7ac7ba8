/*
 * Defines the shared vocabulary of the phone-home license service: enums that name license
 * constraints, group, pool and key types, core states and machine kinds, plus the IPhoneHome
 * service contract that exchanges them. Most enum members carry attribute metadata, such as a
 * valid range, a default with per-product defaults, a minimum core version and a display key
 * resolved through i18n, so one member holds both an identifier and its rules. The DataContract
 * enums and the IPhoneHome operations are what cross the wire, so member names, numbers and
 * parameter names are part of the exchanged format. ConstraintValue holds the integer sentinels
 * that the numeric ranges below are built around.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.ServiceModel;
	using System.Xml.Schema;
	using System.Linq.Expressions;
	using System.ServiceModel.Web;
	using System.Runtime.Serialization.Json;
	using System.Xml.Serialization;
	using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
	using System.Xml;
	using System.Reflection;
	using System.ServiceModel.Channels;
	using System.ComponentModel.DataAnnotations.Schema;
	using GarneNor.LicensePortal.Business.Exceptions;
	using GarneNor.LicensePortal.Helpers;
	using i18n = GarneNor.LicensePortal.Translations.i18n;
	using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.DataAnnotations;
	using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Feature;
	using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor;

	/// <summary>
	/// Each member names one limit a license can impose: numeric members are bounded by Range, and
	/// restriction members take a RestrictionType as EnumDataType states. DataContractSerializer
	/// writes enum values by member name, so renaming a member changes what is sent, and a new
	/// member needs EnumMember or it cannot be serialized.
	/// </summary>
	[DataContract()]
	public enum ConstraintTypeDefinition
	{
		[EnumMember()]
		Unknown = 0,

		/// <summary>
		/// Range starts at 0, so ConstraintValue.Disabled (-1) is not a valid value here. The
		/// default 0 equals ConstraintValue.Unlimited, and the upper bound equals
		/// ConstraintValue.MaxValue.
		/// </summary>
		[EnumMember()]
		[Range(0, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.1")]
		[Display(Name = "TotalRepositorySizeOnTheCore", ResourceType = typeof(i18n))]
		MaxRepoCapacityTB = 1,

		/// <summary>
		/// Range starts at -1 to admit ConstraintValue.Disabled. For example, Essentials declares
		/// -1 (Disabled) while Brimstone and DL1300 declare 1, and a product with no override takes
		/// the DefaultValue 0, which equals Unlimited.
		/// </summary>
		[EnumMember()]
		[Range(-1, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, 1)]
		[DefaultValueForProductType(ProductType.DL1300, 1)]
		[DefaultValueForProductType(ProductType.Essentials, -1)]
		[Display(Name = "ReplicationMasterCores", ResourceType = typeof(i18n))]
		MaxMasterReplicationCores = 2,

		/// <summary>
		/// Declares the same range and per-product values as MaxMasterReplicationCores, with the
		/// overrides listed in another order.
		/// </summary>
		[EnumMember()]
		[Range(-1, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Essentials, -1)]
		[DefaultValueForProductType(ProductType.Brimstone, 1)]
		[DefaultValueForProductType(ProductType.DL1300, 1)]
		[Display(Name = "ReplicationSlaveCores", ResourceType = typeof(i18n))]
		MaxSlaveReplicationCores = 3,

		/// <summary>
		/// Range starts at 0, so this limit cannot be set to Disabled; Brimstone and DL1300 declare
		/// 1.
		/// </summary>
		[EnumMember()]
		[Range(0, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, 1)]
		[DefaultValueForProductType(ProductType.DL1300, 1)]
		[Display(Name = "SimultaneousRollups", ResourceType = typeof(i18n))]
		MaxNumberOfSimultaneousRollups = 4,

		/// <summary>
		/// Unlike the replication members, Essentials declares 1 here rather than -1, so all three
		/// listed products carry the same value.
		/// </summary>
		[EnumMember()]
		[Range(-1, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, 1)]
		[DefaultValueForProductType(ProductType.DL1300, 1)]
		[DefaultValueForProductType(ProductType.Essentials, 1)]
		[Display(Name = "EncryptionKeys", ResourceType = typeof(i18n))]
		MaxNumberOfEncryptionKeys = 5,

		/// <summary>
		/// All three listed products declare -1, which is ConstraintValue.Disabled; products with
		/// no override get the 0 default.
		/// </summary>
		[EnumMember()]
		[Range(-1, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Essentials, -1)]
		[DefaultValueForProductType(ProductType.Brimstone, -1)]
		[DefaultValueForProductType(ProductType.DL1300, -1)]
		[Display(Name = "NumberOfMachinesAllowedForVMStandbyExport", ResourceType = typeof(i18n))]
		MaxNumberOfAgentsForVMStandbyExport = 6,

		/// <summary>
		/// The value is a RestrictionType rather than a count. The default is Enabled, and the
		/// three listed products declare Disabled.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.Essentials, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.DL1300, RestrictionType.Disabled)]
		[Display(Name = "MountabilityCheck", ResourceType = typeof(i18n))]
		MountabilityCheckRestriction = 7,

		/// <summary>
		/// Brimstone and DL1300 declare ManualDisabled here rather than Disabled, while Essentials
		/// declares Disabled.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Essentials, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.ManualDisabled)]
		[DefaultValueForProductType(ProductType.DL1300, RestrictionType.ManualDisabled)]
		[Display(Name = "ExchangeLogTruncation", ResourceType = typeof(i18n))]
		ExchangeLogTruncationRestriction = 8,

		/// <summary>
		/// DL1300 has no override here, so it falls under the Enabled default.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.Essentials, RestrictionType.Disabled)]
		[Display(Name = "SQLLogTruncation", ResourceType = typeof(i18n))]
		SQLLogTruncationRestriction = 9,

		/// <summary>
		/// Only Brimstone and Essentials are overridden; DL1300 keeps the Enabled default.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.Essentials, RestrictionType.Disabled)]
		[Display(Name = "AttachabilityCheck", ResourceType = typeof(i18n))]
		AttachabilityCheckRestriction = 10,

		/// <summary>
		/// Brimstone and DL1300 declare 60. The default 0 sits at the bottom of a Range that
		/// excludes -1.
		/// </summary>
		[EnumMember()]
		[Range(0, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("5.4.2")]
		[DefaultValueForProductType(ProductType.Brimstone, 60)]
		[DefaultValueForProductType(ProductType.DL1300, 60)]
		[Display(Name = "MinimumSnapshotInterval", ResourceType = typeof(i18n))]
		MinSnapshotIntervalMinutes = 11,

		/// <summary>
		/// This is the first member in the enum that needs core 6.0.0. Essentials declares 2, and
		/// every other product keeps the default 0.
		/// </summary>
		[EnumMember()]
		[Range(0, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("6.0.0")]
		[DefaultValueForProductType(ProductType.Essentials, 2)]
		[Display(Name = "MaxSnapshotsPerDay", ResourceType = typeof(i18n))]
		MaxSnapshotsPerDay = 12,

		/// <summary>
		/// Brimstone and DL1300 declare Disabled, and Essentials keeps the Enabled default.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("6.0.0")]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.DL1300, RestrictionType.Disabled)]
		[Display(Name = "RepositoryOnNetworkShare", ResourceType = typeof(i18n))]
		CanCreateRepoOnNetworkShare = 13,

		/// <summary>
		/// Same overrides as CanCreateRepoOnNetworkShare: Brimstone and DL1300 are Disabled and the
		/// rest are Enabled.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("6.0.0")]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[DefaultValueForProductType(ProductType.DL1300, RestrictionType.Disabled)]
		[Display(Name = "RollupRetentionPolicy", ResourceType = typeof(i18n))]
		CanUseCustomRetentionPolicy = 14,

		/// <summary>
		/// Essentials is the sole override, so Brimstone and DL1300 keep Enabled here.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[MinimumSupportedCoreVersion("6.0.0")]
		[DefaultValueForProductType(ProductType.Essentials, RestrictionType.Disabled)]
		[Display(Name = "ArchiveToCloud", ResourceType = typeof(i18n))]
		CanArchiveToCloud = 15,

		/// <summary>
		/// Range 0 to MaxValue; Brimstone and DL1300 declare 1.
		/// </summary>
		[EnumMember()]
		[Range(0, 2147483647)]
		[DefaultValue(0)]
		[MinimumSupportedCoreVersion("6.0.0")]
		[DefaultValueForProductType(ProductType.Brimstone, 1)]
		[DefaultValueForProductType(ProductType.DL1300, 1)]
		[Display(Name = "RepositoriesCount", ResourceType = typeof(i18n))]
		MaxRepositoriesNumber = 16,

		/// <summary>
		/// The value is a RepositoryType with default DVM and no per-product overrides. It is the
		/// first member that needs core 7.0.0.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RepositoryType))]
		[DefaultValue(RepositoryType.DVM)]
		[MinimumSupportedCoreVersion("7.0.0")]
		[Display(Name = "DefaultRepositoryType", ResourceType = typeof(i18n))]
		DefaultRepositoryType = 17,

		/// <summary>
		/// It is the one member here with a FeatureName attribute, and the attribute's string
		/// differs from the member name; use both as written.
		/// </summary>
		[EnumMember()]
		[global::System.ComponentModel.DataAnnotations.EnumDataType(typeof(RestrictionType))]
		[DefaultValue(RestrictionType.Enabled)]
		[DefaultValueForProductType(ProductType.Brimstone, RestrictionType.Disabled)]
		[MinimumSupportedCoreVersion("7.0.0")]
		[Display(Name = "CanUseRemoteO3ERepo", ResourceType = typeof(i18n))]
		[FeatureName("RemoteR3repository")]
		CanUseRemoteO3ERepo = 18,
	}

	/// <summary>
	/// Integer sentinels that match the Range bounds in ConstraintTypeDefinition: 0 is the usual
	/// numeric DefaultValue, -1 is the lower bound of ranges that allow disabling, and MaxValue is
	/// the upper bound of every numeric range.
	/// </summary>
	public static class ConstraintValue
	{
		/// <summary>
		/// A numeric constraint of 0 means no limit. Because 0 is also the DefaultValue of the
		/// numeric constraints, a product with no override starts out unlimited.
		/// </summary>
		public const int Unlimited = 0;

		/// <summary>
		/// Valid only where a constraint's Range starts at -1; members whose Range starts at 0
		/// reject it.
		/// </summary>
		public const int Disabled = -1;

		/// <summary>
		/// Equals int.MaxValue, so no limit can exceed what an Int32 holds.
		/// </summary>
		public const int MaxValue = 2147483647;
	}

	/// <summary>
	/// Numbers must stay fixed. Value 3 keeps its place so that Lance and Brimstone keep 4 and 5.
	/// </summary>
	[DataContract()]
	public enum CoreFeature
	{
		[EnumMember()]
		Unknown = 0,

		[EnumMember()]
		None = 1,

		[EnumMember()]
		Javelin = 2,

		[EnumMember()]
		[SuppressMessage("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Must be same as in core")]
		Invalid_OnlyForBackwardCompatibility = 3,

		[EnumMember()]
		Lance = 4,

		[EnumMember()]
		Brimstone = 5,
	}

	/// <summary>
	/// Names are serialized, and the Display keys resolve localized labels through i18n. Undefined
	/// (0) is what an unset field holds.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "I Like it to be Enum. Not to confuse with Entity object")]
	[DataContract()]
	public enum CoreStatusEnum
	{
		[EnumMember()]
		[Display(Name = "Undefined", ResourceType = typeof(i18n))]
		Undefined = 0,

		[EnumMember()]
		[Display(Name = "Active", ResourceType = typeof(i18n))]
		Active = 1,

		[EnumMember()]
		[Display(Name = "Blocked", ResourceType = typeof(i18n))]
		Blocked = 2,
	}

	/// <summary>
	/// Each member is one bit, so several can be combined. For example, SQL | Exchange gives 3,
	/// adding Encryption gives 7, and None (0) means nothing is selected; the next free bit after
	/// Replication is 512.
	/// </summary>
	[Flags()]
	[DataContract()]
	public enum ExtendedMetadataTypes
	{
		[EnumMember()]
		None = 0,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.0.0")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_SQL")]
		SQL = 1,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.0.0")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_Exchange")]
		Exchange = 2,
		
		[EnumMember()]
		[MinimumSupportedCoreVersion("6.0.0")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_Encryption")]
		Encryption = 4,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.0.0")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_Virtualization")]
		Virtualization = 8,

		/// <summary>
		/// The bits from 16 up need core 6.1, while the four lower bits need 6.0.0.
		/// </summary>
		[EnumMember()]
		[MinimumSupportedCoreVersion("6.1")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_FileIntegrityCheck")]
		FileIntegrityCheck = 16,

		/// <summary>
		/// The display text comes from the ExtendedMetadataType_AttachibilityCheck key, not a key
		/// named after the member; the next member likewise uses
		/// ExtendedMetadataType_MountabilityCheck.
		/// </summary>
		[EnumMember()]
		[MinimumSupportedCoreVersion("6.1")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_AttachibilityCheck")]
		SqlIntegrityCheck = 32,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.1")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_MountabilityCheck")]
		ExchangeIntegrityCheck = 64,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.1")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_BackupExecution")]
		BackupExecution = 128,

		[EnumMember()]
		[MinimumSupportedCoreVersion("6.1")]
		[Display(ResourceType = typeof(i18n), Name = "ExtendedMetadataType_Replication")]
		Replication = 256,
	}

	/// <summary>
	/// Not a DataContract, unlike most enums here. The numbers skip 2, 4 and 7, so every member
	/// keeps an explicit value, since dropping one assignment would renumber the members after it.
	/// LicenseModel ties a group to agent-based or capacity-based licensing, and Mixed and Foglight
	/// declare none.
	/// </summary>
	public enum GroupTypeDefinition
	{
		[Display(ResourceType = typeof(i18n), Name = "Unknown")]
		Unknown = 0,

		/// <summary>
		/// Declares no minimum core version and uses the Software display key.
		/// </summary>
		[Display(ResourceType = typeof(i18n), Name = "Software", Description = "SoftwareGroupDescription")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		GarneNor = 1,

		[Display(ResourceType = typeof(i18n), Name = "Mixed", Description = "MixedGroupDescription")]
		[MinimumSupportedCoreVersion("5.2")]
		Mixed = 3,

		[Display(ResourceType = typeof(i18n), Name = "Essentials", Description = "EssentialsGroupDescription")]
		[MinimumSupportedCoreVersion("6.0.0")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		Essentials = 5,

		/// <summary>
		/// Capacity-based, as is FrontEndMSPCapacity and PoolTypeDefinition.Capacity.
		/// </summary>
		[Display(ResourceType = typeof(i18n), Name = "SoftwareCapacity", Description = "SoftwareCapacityGroupDescription")]
		[MinimumSupportedCoreVersion("5.4.2")]
		[LicenseModel(LicenseModelDefinition.CapacityBased)]
		SoftwareCapacity = 6,

		[Display(ResourceType = typeof(i18n), Name = "Appliance", Description = "ApplianceGroupDescription")]
		[MinimumSupportedCoreVersion("5.3")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		Appliance = 8,

		[Display(ResourceType = typeof(i18n), Name = "SoftwareMSP", Description = "SoftwareMSPGroupDescription")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		SoftwareMSP = 9,

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Foglight", Justification = "Spelled correctly.")]
		[Display(ResourceType = typeof(i18n), Name = "Foglight", Description = "FoglightGroupDescription")]
		Foglight = 10,

		/// <summary>
		/// VMOnly and VMOnlyMSP need 6.4.0, the highest minimum version in this enum.
		/// </summary>
		[Display(ResourceType = typeof(i18n), Name = "VMOnly", Description = "VMOnlyDescription")]
		[MinimumSupportedCoreVersion("6.4.0")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		VMOnly = 11,

		[Display(ResourceType = typeof(i18n), Name = "FrontEndMSPCapacity", Description = "FrontEndMSPCapacityDescription")]
		[MinimumSupportedCoreVersion("6.2.0")]
		[LicenseModel(LicenseModelDefinition.CapacityBased)]
		FrontEndMSPCapacity = 12,

		[Display(ResourceType = typeof(i18n), Name = "VMOnlyMSP", Description = "VMOnlyMSPDescription")]
		[MinimumSupportedCoreVersion("6.4.0")]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		VMOnlyMSP = 13
	}

	/// <summary>
	/// A WCF service exposed as POST endpoints with XML bodies. With WrappedRequest, the request
	/// wraps each parameter in an element named after it, so renaming a parameter changes what
	/// callers must send, while the response stays bare. Operations marked with FaultContract
	/// declare FaultMessage as their typed fault.
	/// </summary>
	[ServiceContract(Namespace = "http://services.example")]
	[Description("This page describes how to work with PhoneHome service.")]
	public interface IPhoneHome
	{
		/// <summary>
		/// Takes a group key, the core's data and one entry per agent, and answers with a
		/// HeartBeatResult.
		/// </summary>
		[OperationContract(Name = "HeartBeat")]
		[WebInvoke(Method = "POST", UriTemplate = "HeartBeat", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		HeartBeatResult Heartbeat(string groupKey, CorePhoneHomeData coreData, AgentPhoneHomeData[] agentsData);

		/// <summary>
		/// Exchanges a token for a key string and declares no typed fault.
		/// </summary>
		[OperationContract(Name = "GetFullKeyByToken")]
		[WebInvoke(Method = "POST", UriTemplate = "GetFullKeyByToken", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		string GetFullKeyByToken(string token);

		/// <summary>
		/// Takes an email and a license number and reports the outcome in AddLicenseNumbersResult,
		/// with FaultMessage for failures.
		/// </summary>
		[OperationContract(Name = "AddApplianceLicenseNumber")]
		[WebInvoke(Method = "POST", UriTemplate = "AddApplianceLicenseNumber", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		[FaultContract(typeof(FaultMessage))]
		AddLicenseNumbersResult AddApplianceLicenseNumber(string email, string licenseNumber);

		/// <summary>
		/// Attaches license numbers to the given key and reports the outcome through the same
		/// result type as AddApplianceLicenseNumber.
		/// </summary>
		[OperationContract(Name = "AttachAdditionalLicense")]
		[WebInvoke(Method = "POST", UriTemplate = "AttachAdditionalLicense", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		[FaultContract(typeof(FaultMessage))]
		AddLicenseNumbersResult AttachAdditionalLicense(string key, LicenseNumbersData licenseNumbersData);

		/// <summary>
		/// Returns nothing, so success is the absence of a fault, and a failure comes back as a
		/// FaultMessage.
		/// </summary>
		[WebInvoke(Method = "POST", UriTemplate = "ValidateGroupKey", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		[FaultContract(typeof(FaultMessage))]
		void ValidateGroupKey(string key, CorePhoneHomeData coreData);

		// this method was added because we can't expose hypervisor phone home data within ordinary heartbear 
		// because it will break everything what works perfectly for now.
		[OperationContract(Name = "HeartbeatV7")]
		[WebInvoke(Method = "POST", UriTemplate = "HeartbeatV7", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Xml, RequestFormat = WebMessageFormat.Xml)]
		HeartBeatResult HeartbeatV7(string groupKey, CorePhoneHomeData coreData, AgentPhoneHomeData[] agentsData, HypervisorPhoneHomeData[] hypervisorsData);
	}

	/// <summary>
	/// Display Order puts the members at positions 1 to 3. VMBased and HostBased declare
	/// LicensePoolValue(Mixed), linking them to PoolTypeDefinition.Mixed, and Default declares
	/// none.
	/// </summary>
	[DataContract()]
	public enum KeyUsageMode
	{
		[Display(ResourceType = typeof(i18n), Name = "DefaultKeyUsageMode", Order = 1)]
		[EnumMember]
		Default = 0,

		[Display(ResourceType = typeof(i18n), Name = "VMBased", Order = 2)]
		[EnumMember]
		[LicensePoolValue(PoolTypeDefinition.Mixed)]
		VMBased = 1,

		[Display(ResourceType = typeof(i18n), Name = "HostBased", Order = 3)]
		[EnumMember]
		[LicensePoolValue(PoolTypeDefinition.Mixed)]
		HostBased = 2
	}

	/// <summary>
	/// Separates group keys from core keys. Unknown (0) is what an unset field holds.
	/// </summary>
	[DataContract()]
	public enum LicenseKeyType
	{
		[EnumMember()]
		Unknown = 0,

		[EnumMember()]
		Group = 1,

		[EnumMember()]
		Core = 2,
	}

	/// <summary>
	/// No explicit numbers, so AgentBased is 0 and CapacityBased is 1; inserting a member before
	/// CapacityBased would shift its value.
	/// </summary>
	public enum LicenseModelDefinition
	{
		AgentBased,

		CapacityBased
	}

	/// <summary>
	/// Values run 0 to 3, with Undefined as the zero default. DataContractSerializer writes the
	/// member names, so renaming one changes the serialized form.
	/// </summary>
	[DataContract()]
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Backward Compatibility")]
	public enum LicenseTypeEnum
	{
		[EnumMember()]
		[Display(Name = "LicenseTypeEnum_Undefined", ResourceType = typeof(i18n))]
		Undefined = 0,

		[EnumMember()]
		[Display(Name = "LicenseTypeEnum_Subscription", ResourceType = typeof(i18n))]
		Subscription = 1,

		[EnumMember()]
		[Display(Name = "LicenseTypeEnum_Enterprise", ResourceType = typeof(i18n))]
		Enterprise = 2,

		[EnumMember()]
		[Display(Name = "LicenseTypeEnum_Trial", ResourceType = typeof(i18n))]
		Trial = 3
	}

	/// <summary>
	/// Backed by long and not a DataContract. Each member is one bit, so a machine that is both an
	/// agent and a cluster node is Agent | ClusterNode = 5, and a bitwise AND or HasFlag tests a
	/// single role.
	/// </summary>
	[Flags()]
	public enum MachineFlags : long
	{
		None = 0,

		Agent = 1,

		Cluster = 2,

		ClusterNode = 4,

		EsxServer = 8,

		EsxVirtualMachine = 16,

		HyperVServer = 32,

		HyperVVirtualMachine = 64,

		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Smb", Justification = "It's always been ok")]
		SmbServer = 128,
	}

	/// <summary>
	/// Display Order does not follow the numbers: Mixed 1, Physical 2, Virtual 3, Capacity 4,
	/// VirtualMachine 5. Listings sorted by Order therefore show Physical before Virtual.
	/// </summary>
	[DataContract()]
	public enum PoolTypeDefinition
	{
		[EnumMember()]
		Unknown = 0,

		[EnumMember()]
		[Display(ResourceType = typeof(i18n), Name = "LicensePool", Order = 1)]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		Mixed = 1,

		[EnumMember()]
		[MinimumSupportedCoreVersion("5.4.1")]
		[Display(ResourceType = typeof(i18n), Name = "VirtualLicensePool", Order = 3)]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		Virtual = 2,

		[EnumMember()]
		[MinimumSupportedCoreVersion("5.4.1")]
		[Display(ResourceType = typeof(i18n), Name = "PhysicalLicensePool", Order = 2)]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		Physical = 3,

		/// <summary>
		/// The one pool with a MeasureUnit (TeraByte) and the one that is capacity-based. Mixed,
		/// Virtual, Physical and VirtualMachine are agent-based.
		/// </summary>
		[EnumMember()]
		[MinimumSupportedCoreVersion("5.4.2")]
		[Display(ResourceType = typeof(i18n), Name = "CapacityLicensePool", Order = 4)]
		[MeasureUnit("TeraByte", typeof(i18n))]
		[LicenseModel(LicenseModelDefinition.CapacityBased)]
		Capacity = 4,

		/// <summary>
		/// Needs core 6.2, the highest minimum among the pools, and is listed last by Order.
		/// </summary>
		[EnumMember()]
		[MinimumSupportedCoreVersion("6.2")]
		[Display(ResourceType = typeof(i18n), Name = "VirtualMachineLicensePool", Order = 5)]
		[LicenseModel(LicenseModelDefinition.AgentBased)]
		VirtualMachine = 5,
	}

	/// <summary>
	/// Not a DataContract. The Display names give upper-case labels for the lower-case members, and
	/// Unknown has no Display attribute.
	/// </summary>
	public enum ProcessorArchitecture
	{
		Unknown = 0,

		[Display(Name = "I386")]
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "i", Justification = "It's not my fault that's what it's called")]
		i386 = 1,

		[Display(Name = "AMD64")]
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "amd", Justification = "It's not my fault that's what it's called")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "amd", Justification = "it`s ok")]
		amd64 = 2
	}
}
