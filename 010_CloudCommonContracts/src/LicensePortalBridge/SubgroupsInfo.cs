using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information about subgroup name and identifier
	/// </summary>
	[DataContract]
	public class SubgroupsInfo
	{
		/// <summary>
		/// Name of group
		/// </summary>
		[DataMember]
		public string GroupName { get; set; }
		
		/// <summary>
		/// GUID of group
		/// </summary>
		[DataMember]
		public Guid GroupIdentifier { get; set; }
		
		/// <summary>
		/// Recursively represents group subgroup's structure which can be used as a tree
		/// </summary>
		[DataMember]
		public IEnumerable<SubgroupsInfo> Subgroups { get; set; }
	}
}
