using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common.Query;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents a request for getting users by group identifiers
	/// </summary>
	[DataContract]
	public class UserByGroupsRequest
	{
		/// <summary>
		/// Gets or sets the group identifiers.
		/// </summary>
		/// <value>
		/// The group identifiers.
		/// </value>
		[DataMember]
		public IEnumerable<Guid> GroupIdentifiers { get; set; }

		/// <summary>
		/// Gets or sets the query parameters.
		/// </summary>
		/// <value>
		/// The query.
		/// </value>
		[DataMember]
		public QueryParameters Query { get; set; }
	}
}
