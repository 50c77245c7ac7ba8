using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about group license which can be used for calculating maintenance expiration date
	/// </summary>
	[DataContract]
	public class MaintenanceExpirationInfo
	{
		/// <summary>
		/// Maintenance expiration independent of actual state of related group.
		/// </summary>
		[DataMember]
		public DateTime? ExpirationDate { get; set; }
		
		/// <summary>
		/// Indicates presence of any valid license
		/// </summary>
		[DataMember]
		public bool HasLicenses { get; set; }
	}
}
