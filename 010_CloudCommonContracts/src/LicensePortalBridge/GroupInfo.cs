using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about LP group
	/// </summary>
	[DataContract]
	[DebuggerDisplay("{GroupName} {GroupIdentifier}")]
	public class GroupInfo
	{
		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		/// <value>
		/// The name of the group.
		/// </value>
		[DataMember]
		public string GroupName { get; set; }
		
		/// <summary>
		/// Gets or sets the group identifier.
		/// </summary>
		/// <value>
		/// The group identifier.
		/// </value>
		[DataMember]
		public Guid GroupIdentifier { get; set; }
		
		/// <summary>
		/// Gets or sets the account identifier.
		/// </summary>
		/// <value>
		/// The account identifier.
		/// </value>
		[DataMember]
		public Guid AccountId { get; set; }
		
		/// <summary>
		/// The root and parent fields place the group in its tree; a null ParentIdentifier means
		/// the group has no parent.
		/// </summary>
		[DataMember]
		public Guid RootGroupIdentifier { get; set; }
		
		[DataMember]
		public string RootGroupName { get; set; }
		/// <summary>
		/// Nullable because a top-level group has no parent group.
		/// </summary>
		[DataMember]
		public Guid? ParentIdentifier { get; set; }
		
		/// <summary>
		/// Gets or sets the type of the group.
		/// </summary>
		/// <value>
		/// The type of the group.
		/// </value>
		[DataMember]
		public GroupTypeDefinition GroupType { get; set; }
	}
}
