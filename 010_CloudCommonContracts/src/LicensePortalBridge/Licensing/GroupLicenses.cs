using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents all group licences information
	/// </summary>
	[DataContract]
	public class GroupLicenses
	{
		/// <summary>
		/// List of Software licenses
		/// </summary>
		/// <value>
		/// The software licenses.
		/// </value>
		[DataMember]
		public IEnumerable<LicenseNumber> SoftwareLicenses { get; set; }

		/// <summary>
		/// List of Foglight licenses
		/// </summary>
		/// <value>
		/// The Foglight licenses.
		/// </value>
		[DataMember]
		public IEnumerable<FoglightLicense> FoglightLicenses { get; set; }

		/// <summary>
		/// List of NPH licenses
		/// </summary>
		/// <value>
		/// The NPH keys.
		/// </value>
		[DataMember]
		public IEnumerable<LicenseNumber> NPHKeys { get; set; }

		/// <summary>
		/// List of Appliance licenses
		/// </summary>
		/// <value>
		/// The appliance license numbers.
		/// </value>
		[DataMember]
		public IEnumerable<ApplianceLicense> ApplianceLicenseNumbers { get; set; }
	}
}
