using System.Runtime.Serialization;


namespace Replay.Core.Contracts.Events.EventDefinitions.Clouds
{
	/// <summary> 
	/// Detailed information for cloud account related events
	/// </summary>
	[DataContract(Name = "cloudEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class CloudEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Carries no data beyond the base details; the empty constructor keeps the type creatable
		/// without arguments.
		/// </summary>
		public CloudEventDetailsInfo()
		{
		}
	}

	/// <summary> 
	/// Detailed information for deploy cloud virtual machine related events
	/// </summary>
	[DataContract(Name = "deployCloudVirtualMachineEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class DeployCloudVirtualMachineEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DeployCloudVirtualMachineEventDetailsInfo"/> class.
		/// </summary>
		public DeployCloudVirtualMachineEventDetailsInfo()
		{
			// Starts with an empty agent list so callers can add the deployed agent without a null
			// check.
			this.AgentIds = new Contracts.Agents.AgentIdsCollection();
		}

		/// <summary>
		/// Display name of the agent, kept as text so the event reads without a lookup.
		/// </summary>
		[DataMember(Name = "agentDisplayName")]
		public string AgentDisplayName { get; set; }

		/// <summary>
		/// A single summary string rather than a list of names.
		/// </summary>
		[DataMember(Name = "virtualMachineNamesSummary")]
		public string VirtualMachineNamesSummary { get; set; }
		
		/// <summary>
		/// Cloud type is stored as free text, not as an enumeration.
		/// </summary>
		[DataMember(Name = "cloudType")]
		public string CloudType { get; set; }
	}
}
