using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Core details together with its owning group and its licensing status.
	/// </summary>
	[DataContract]
	public class CoreInformation
	{
		/// <summary>
		/// Gets or sets the core identifier.
		/// </summary>
		/// <value>
		/// The core identifier.
		/// </value>
		[DataMember]
		public Guid CoreIdentifier { get; set; }

		/// <summary>
		/// Gets or sets the name of the core.
		/// </summary>
		/// <value>
		/// The name of the core.
		/// </value>
		[DataMember]
		public string CoreName { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets the last contact.
		/// </summary>
		/// <value>
		/// The last contact.
		/// </value>
		[DataMember]
		public DateTime? LastContact { get; set; }

		/// <summary>
		/// Gets or sets the date created.
		/// </summary>
		/// <value>
		/// The date created.
		/// </value>
		[DataMember]
		public DateTime DateCreated { get; set; }

		/// <summary>
		/// Gets or sets the group identifier.
		/// </summary>
		/// <value>
		/// The group identifier.
		/// </value>
		[DataMember]
		public Guid GroupIdentifier { get; set; }

		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		/// <value>
		/// The name of the group.
		/// </value>
		[DataMember]
		public string GroupName { get; set; }

		/// <summary>
		/// Gets or sets the core status.
		/// </summary>
		/// <value>
		/// The core status.
		/// </value>
		[DataMember]
		public CoreLicensingStatus CoreStatus { get; set; }
	}
}
