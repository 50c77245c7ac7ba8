using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about agent
	/// </summary>
	[DataContract]
	public class AgentInformation
	{
		/// <summary>
		/// Gets or sets the agent identifier.
		/// </summary>
		/// <value>
		/// The agent identifier.
		/// </value>
		[DataMember]
		public Guid AgentIdentifier { get; set; }
		
		/// <summary>
		/// Gets or sets the core identifier.
		/// </summary>
		/// <value>
		/// The core identifier.
		/// </value>
		[DataMember]
		public Guid CoreIdentifier { get; set; }

		/// <summary>
		/// Gets or sets the display name of the agent.
		/// </summary>
		/// <value>
		/// The display name of the agent.
		/// </value>
		[DataMember]
		public string AgentDisplayName { get; set; }

		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>
		/// The version.
		/// </value>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// Gets or sets the type of the license.
		/// </summary>
		/// <value>
		/// The type of the license.
		/// </value>
		[DataMember]
		public string LicenseType { get; set; }

		/// <summary>
		/// Gets or sets the registration date.
		/// </summary>
		/// <value>
		/// The registration date.
		/// </value>
		[DataMember]
		public DateTime RegistrationDate { get; set; }

		/// <summary>
		/// Gets or sets the expiration date.
		/// </summary>
		/// <value>
		/// The expiration date.
		/// </value>
		[DataMember]
		public DateTime? ExpirationDate { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AgentInformation"/> is virtual.
		/// </summary>
		/// <value>
		///   <c>true</c> if virtual; otherwise, <c>false</c>.
		/// </value>
		[DataMember]
		public bool IsVirtual { get; set; }

		/// <summary>
		/// Legacy agents could have null count, which is interpreted as 1
		/// </summary>
		/// <value>
		/// The prolongation count.
		/// </value>
		[DataMember]
		public int ProlongationCount { get; set; }
	}
}
