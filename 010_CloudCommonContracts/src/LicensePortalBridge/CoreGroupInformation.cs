using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents core information with group infotmation
	/// </summary>
	[DataContract]
	public class CoreGroupInformation
	{
		/// <summary>
		/// Gets or sets the core information.
		/// </summary>
		/// <value>
		/// The core information.
		/// </value>
		[DataMember]
		public CoreInformation CoreInformation { get; set; }

		/// <summary>
		/// Gets or sets the group information.
		/// </summary>
		/// <value>
		/// The group information.
		/// </value>
		[DataMember]
		public GroupInfo GroupInfo { get; set; }
	}
}
