using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents details about appliance license
	/// </summary>
	[DataContract]
	public class ApplianceLicenseDetails
	{
		/// <summary>
		/// License
		/// </summary>
		[DataMember]
		public ApplianceLicense License { get; set; }

		/// <summary>
		/// Used repostory size
		/// </summary>
		[DataMember]
		public int UsedRepositorySize { get; set; }

		/// <summary>
		/// Total repository size
		/// </summary>
		[DataMember]
		public int TotalRepositorySize { get; set; }

		/// <summary>
		/// Constraints
		/// </summary>
		[DataMember]
		public IEnumerable<LicenseConstraint> LicenseConstraints { get; set; }

		/// <summary>
		/// Details about each license in Additional Licenses Agen tInstalled list
		/// </summary>
		[DataMember]
		public IEnumerable<AdditionalLicenseNumber> AdditionalLicenses { get; set; }
	}
}
