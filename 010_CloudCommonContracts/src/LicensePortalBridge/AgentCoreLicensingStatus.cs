using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Agent and core licensing status
	/// </summary>
	[DataContract]
	public class AgentCoreLicensingStatus
	{
		/// <summary>
		/// Agent guid
		/// </summary>
		[DataMember]
		public Guid AgentGuid { get; set; }

		/// <summary>
		/// Core guid
		/// </summary>
		[DataMember]
		public Guid CoreGuid { get; set; }

		/// <summary>
		/// Agent licensing status
		/// </summary>
		[DataMember]
		public AgentLicensingStatus AgentStatus { get; set; }

		/// <summary>
		/// Core licensing status
		/// </summary>
		[DataMember]
		public CoreLicensingStatus CoreStatus { get; set; }

		/// <summary>
		/// Guid of parent group
		/// </summary>
		[DataMember]
		public Guid GroupGuid { get; set; }
		/// <summary>
		/// Nullable, so an agent with no hypervisor status can be told apart from any real status
		/// value.
		/// </summary>
		[DataMember]
		public AgentLicensingStatus? HypervisorStatus { get; set; }
	}
}
