using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents details about each license in Additional Licenses Agent Installed list
	/// </summary>
	[DataContract]
	public class AdditionalLicenseNumber
	{
		/// <summary>
		/// License Number
		/// </summary>
		[DataMember]
		public string LicenseNumber { get; set; }

		/// <summary>
		/// License objectives
		/// </summary>
		[DataMember]
		public IEnumerable<LicenseObjective> LicenseObjectives { get; set; }
	}
}
