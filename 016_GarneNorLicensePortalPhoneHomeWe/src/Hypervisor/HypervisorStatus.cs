using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.Translations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor
{
	/// <summary>
	/// Represents hypervisor status.
	/// </summary>
	[DataContract]
	public enum HypervisorStatus
	{
		/// <summary>
		/// Undefined status
		/// </summary>
		[Display(Name = "Undefined", ResourceType = typeof(i18n))]
		[EnumMember]
		Undefined = 0,

		/// <summary>
		/// Active status
		/// </summary>
		[Display(Name = "Active", ResourceType = typeof(i18n))]
		[EnumMember]
		Active = 1,

		/// <summary>
		/// Manually paused status. 
		/// </summary>
		[Display(Name = "Paused", ResourceType = typeof(i18n))]
		[EnumMember]
		Inactive = 2,

		/// <summary>
		/// Automatically blocked status after Manually backup replication
		/// </summary>
		[Display(Name = "Blocked", ResourceType = typeof(i18n))]
		[EnumMember]
		Blocked = 3,

		/// <summary>
		/// Automatically blocked status after license expiration
		/// </summary>
		[Display(Name = "BlockedByGarneNor", ResourceType = typeof(i18n))]
		[EnumMember]
		BlockedByGarneNor = 4,
	}
}
