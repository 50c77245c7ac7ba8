/*
 * Lists the kinds of downloadable item as a WCF data contract. Undefined holds 0, the value an
 * unset field takes, and the other members run from 1 to 10.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Downloads
{
	[DataContract]
	public enum DownloadType
	{
		[EnumMember]
		Undefined = 0,
		[EnumMember]
		Core = 1,
		[EnumMember]
		Agent = 2,
		[EnumMember]
		OfflineLinuxAgent = 3,
		[EnumMember]
		LocalMountUtility = 4,
		[EnumMember]
		DocRetrieverForSharePoint = 5,
		[EnumMember]
		LinuxLiveDVD = 6,
		[EnumMember]
		ApplianceRUU = 7,
		[EnumMember]
		AddOnForKaseya = 8,
		[EnumMember]
		DataProtectionPlugin = 9,
		[EnumMember]
		AzureReplicationTargetUpdater = 10
	}
}
