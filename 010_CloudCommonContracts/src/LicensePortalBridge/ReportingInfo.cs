using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Group, account and time range used when reporting is requested for a group.
	/// </summary>
	[DataContract]
	public class ReportingInfo
	{
		/// <summary>
		/// GUID of group for which agent should look for information
		/// </summary>
		[DataMember]
		public Guid GroupIdentifier { get; set; }
		
		/// <summary>
		/// GUID of account
		/// </summary>
		[DataMember]
		public Guid AccountId { get; set; }
		
		/// <summary>
		/// Start date
		/// </summary>
		[DataMember]
		public DateTimeOffset StartDate { get; set; }
		
		/// <summary>
		/// End date
		/// </summary>
		[DataMember]
		public DateTimeOffset EndDate { get; set; }
	}
}
