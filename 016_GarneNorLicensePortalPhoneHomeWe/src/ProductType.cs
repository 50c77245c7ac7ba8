using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
	/// <summary>
	/// Represents the product type.
	/// </summary>
	[DataContract]
	public enum ProductType
	{
		/// <summary>
		/// Kind of License Type for License that can't be used
		/// </summary>
		[EnumMember]
		Unknown = 0,

		/// <summary>
		/// Represents the software.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "Software")]
		[EnumMember]
		Software = 1,

		/// <summary>
		/// Represents the Hardware DL4000.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "DL4000")]
		[MinimumSupportedCoreVersion("5.3")]
		[EnumMember]
		Javelin = 2,

		/// <summary>
		/// Represents the Hardware DL1000.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "DL1000")]
		[MinimumSupportedCoreVersion("5.4.1")]
		[EnumMember]
		Brimstone = 3,

		/// <summary>
		/// Represents the essentials.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "Essentials")]
		[MinimumSupportedCoreVersion("6.0.0")]
		[EnumMember]
		Essentials = 4,

		/// <summary>
		/// Represents the Capcity Based Software
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "SoftwareCapacity")]
		[MinimumSupportedCoreVersion("5.4.2")]
		[EnumMember]
		[LicenseModel(LicenseModelDefinition.CapacityBased)]
		SoftwareCapacity = 5,

		/// <summary>
		/// Represents the Vertex Hardware.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "DLVRTX", Description = "DLVRTX")]
		[MinimumSupportedCoreVersion("5.4.1")]
		[EnumMember]
		DLVRTX = 6,

		/// <summary>
		/// Represents DL1300 as the new name for BRIMSTONE.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "DL1300")]
		[MinimumSupportedCoreVersion("5.4.3")]
		[EnumMember]
		DL1300 = 7,

		/// <summary>
		/// Represents the Software MSP
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "SoftwareMSP")]
		[EnumMember]
		SoftwareMSP = 8,

		/// <summary>
		/// Represents the Remote Replication Virtual Appliance.
		/// </summary>
		[Display(Name = "RRVA")]
		[MinimumSupportedCoreVersion("7.0.0")]
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RRVA", Justification = "it`s ok")]
		[EnumMember]
		RRVA = 9,

		/// <summary>
		/// Represents Foglight.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Foglight", Justification = "Spelled correctly.")]
		[Display(ResourceType = typeof(Translations.i18n), Name = "Foglight")]
		[EnumMember]
		Foglight = 10,
	
		/// <summary>
		/// Represents the device as a Software only.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "VMOnly")]
		[MinimumSupportedCoreVersion("6.4.0")]
		[EnumMember]
		VMOnly = 11,

		/// <summary>
		/// Represents the product for FrontEndMSPCapacity.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "FrontEndMSPCapacity")]
		[MinimumSupportedCoreVersion("6.2.0")]
		[EnumMember]
		[LicenseModel(LicenseModelDefinition.CapacityBased)]
		FrontEndMSPCapacity = 12,

		/// <summary>
		/// Represents the VM Only device with MSP license.
		/// </summary>
		[Display(ResourceType = typeof(Translations.i18n), Name = "VMOnlyMSP")]
		[MinimumSupportedCoreVersion("6.4.0")]
		[EnumMember]
		VMOnlyMSP = 13,
	}
}
