/*
 * Serializable request listing the GUIDs of the groups whose contacts are wanted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.PowerBI
{
	[DataContract]
	public class GroupsContactRequest
	{
		[DataMember]
		public ICollection<Guid> GroupGuids { get; set; }
	}
}
