/*
 * Carries an NPH license's identifier, issue and expiry dates, license, group and product types,
 * and owning group as a serializable contract, together with its pools and constraints.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Describes NPH license details
	/// </summary>
	[DataContract]
	public class NPHKeyDetails
	{
		/// <summary>
		/// LicenseId
		/// </summary>
		[DataMember]
		public int LicenseId { get; set; }

		/// <summary>
		/// Nullable, unlike IssuedDate, so a key may carry no expiry date.
		/// </summary>
		[DataMember]
		public DateTimeOffset? ExpiryDate { get; set; }
		[DataMember]
		public DateTimeOffset IssuedDate { get; set; }
		[DataMember]
		public LicenseType LicenseType { get; set; }
		[DataMember]
		public GroupTypeDefinition GroupType { get; set; }
		[DataMember]
		public ProductType ProductType { get; set; }
		[DataMember]
		public string GroupName { get; set; }
		[DataMember]
		public Guid GroupGuid { get; set; }
		/// <summary>
		/// Each PoolInfo gives a pool's type, maximum size and whether it is enabled.
		/// </summary>
		[DataMember]
		public IEnumerable<PoolInfo> PoolsInfo { get; set; }
		[DataMember]
		public IEnumerable<LicenseConstraint> LicenseConstraints { get; set; }
	}
}
