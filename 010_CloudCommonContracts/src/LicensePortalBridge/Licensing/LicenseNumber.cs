using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents license number and basic license information
	/// </summary>
	[DataContract]
	[KnownType(typeof(ApplianceLicense))]
	[KnownType(typeof(FoglightLicense))]
	public class LicenseNumber
	{
		/// <summary>
		/// LicenseId
		/// </summary>
		[DataMember]
		public int LicenseId { get; set; }

		/// <summary>
		/// License number
		/// </summary>
		[DataMember]
		public string Number { get; set; }

		/// <summary>
		/// Indicator whether provided license number is invalid
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is invalid; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsInvalid { get; set; }

		/// <summary>
		/// Message explaining license invalidation reason
		/// </summary>
		/// <value>
		/// The license validation error.
		/// </value>
		[DataMember]
		public string LicenseValidationError { get; set; }
		/// <summary>
		/// Null when the license has no expiry date.
		/// </summary>
		[DataMember]
		public DateTimeOffset? ExpiryDate { get; set; }
		/// <summary>
		/// Pool counts given by the license.
		/// </summary>
		[DataMember]
		public DateTimeOffset IssuedDate { get; set; }
		[DataMember]
		public int AvailablePools { get; set; }
		[DataMember]
		public int ProtectedPools { get; set; }
		/// <summary>
		/// License type - Temporary, NPH or regular license for selected group
		/// </summary>
		/// <value>
		/// The license type.
		/// </value>
		[DataMember]
		public LicenseType LicenseType { get; set; }

		/// <summary>
		/// Describes group commercial type
		/// </summary>
		/// <value>
		/// The group type.
		/// </value>
		[DataMember]
		public GroupTypeDefinition GroupType { get; set; }

		/// <summary>
		/// Group commercial owner
		/// </summary>
		/// <value>
		/// The group owners.
		/// </value>
		[DataMember]
		public IEnumerable<LicenseUserInfo> GroupOwners { get; set; }

		/// <summary>
		/// TIMS license owner
		/// </summary>
		/// <value>
		/// The tims license owner.
		/// </value>
		[DataMember]
		public LicenseUserInfo TimsLicenseOwner { get; set; }

		/// <summary>
		/// Owners of TIMS license
		/// </summary>
		/// <value>
		/// All tims license users.
		/// </value>
		[DataMember]
		public IEnumerable<LicenseUserInfo> AllTimsLicenseUsers { get; set; }

		/// <summary>
		/// Group name
		/// </summary>
		/// <value>
		/// The name of the group.
		/// </value>
		[DataMember]
		public string GroupName { get; set; }

		/// <summary>
		/// Group GUID
		/// </summary>
		/// <value>
		/// The group unique identifier.
		/// </value>
		[DataMember]
		public Guid GroupGuid { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is NPH.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is NPH; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsNPH { get; set; }

		/// <summary>
		/// Whether pool licensing is enabled for this license's group.
		/// </summary>
		[DataMember]
		public bool IsPoolEnabled { get; set; }
	}
}
