/*
 * Serializable contact details for one group: its GUID, owner list and phone number.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.PowerBI
{
	[DataContract]
	public class GroupsContactResponse
	{
		[DataMember]
		public Guid GroupGuid { get; set; }

		[DataMember]
		public ICollection<GroupOwnerInfo> Owners { get; set; }

		[DataMember]
		public string Phone { get; set; }
	}
}
