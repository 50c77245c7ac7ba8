using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information which is required for adding licenses to group
	/// </summary>
	[DataContract]
	public class AddLicensesRequest
	{
		/// <summary>
		/// GUID of target group where licenses should be added
		/// </summary>
		[DataMember]
		public Guid TargetGroupId { get; set; }

		/// <summary>
		/// License numbers which should be added to group.
		/// </summary>
		[DataMember]
		public IEnumerable<string> Licenses { get; set; }
	}
}
