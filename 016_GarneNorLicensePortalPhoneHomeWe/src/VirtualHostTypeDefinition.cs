using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using GarneNor.LicensePortal.Translations;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the definition of virtual host type.
	/// </summary>
	[DataContract]
	public enum VirtualHostTypeDefinition
	{
		/// <summary>
		/// Represents the undefined type.
		/// </summary>
		[Display(Name = "Undefined", ResourceType = typeof(i18n))]
		[EnumMember]
		Undefined = 0,

		/// <summary>
		/// Represents the xen server.
		/// </summary>
		[EnumMember]
		XenServer = 1,

		/// <summary>
		/// Represents the vmware.
		/// </summary>
		[EnumMember]
		VMWare = 2,

		/// <summary>
		/// Represents the hyper-v.
		/// </summary>
		[EnumMember]
		HyperV = 3,

		/// <summary>
		/// Represents the EC2.
		/// </summary>
		[EnumMember]
		EC2 = 4,

		/// <summary>
		/// Represents the virtual box.
		/// </summary>
		[EnumMember]
		VirtualBox = 5,
	}
}
