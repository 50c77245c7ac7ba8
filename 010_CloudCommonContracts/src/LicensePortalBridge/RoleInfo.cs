/*
 * Role identifier and name, with the privileges the role grants as an enumerable of
 * PrivilegeDefinition values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Authorization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	public class RoleInfo
	{
		[DataMember]
		public Guid Id { get; set; }
		[DataMember]
		public string Name { get; set; }
		[DataMember]
		public IEnumerable<PrivilegeDefinition> RolePrivileges { get; set; }
	}
}
