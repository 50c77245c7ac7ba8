using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Authorization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information about group and its subgroups
	/// </summary>
	[DataContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	public class GroupInfoDetailed : GroupAccessInfo
	{
		/// <summary>
		/// Billing plan fields; the plan id is null when the group has none.
		/// </summary>
		[DataMember]
		public Guid? BillingPlanId { get; set; }
		[DataMember]
		public string BillingPlanName { get; set; }
		/// <summary>
		/// License pool totals are decimal, so fractional amounts are carried as they are.
		/// </summary>
		[DataMember]
		public decimal LicensePoolTotal { get; set; }
		[DataMember]
		public decimal LicensePoolAvailable { get; set; }
		[DataMember]
		public decimal LicensePoolUsed { get; set; }
		[DataMember]
		public bool LicensePoolIsEnabled { get; set; }
		/// <summary>
		/// When the pool is unlimited, the total and available values may not describe a real
		/// capacity limit.
		/// </summary>
		[DataMember]
		public bool LicensePoolIsUnlimited { get; set; }
		/// <summary>
		/// Recursively represents group subgroup's structure which can be used as a tree
		/// </summary>
		[DataMember]
		public IEnumerable<GroupInfoDetailed> SubgroupsInfoDetailed { get; set; }
	}
}
