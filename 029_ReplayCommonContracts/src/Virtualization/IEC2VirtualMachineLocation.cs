namespace Replay.Common.Contracts.Virtualization
{
	/// <summary>
	/// AWS virtual machine location.
	/// </summary>
	public interface IEC2VirtualMachineLocation : IVirtualMachineLocation
	{
		/// <summary>
		/// AWS virtual machine provider account ID.
		/// </summary>
		string CloudAccountId { get; set; }

		/// <summary>
		/// Copy user data from source instance to target instance.
		/// </summary>
		bool CopyUserData { get; set; }

		/// <summary>
		/// When set this flag protects the target machine against accidental termination.
		/// </summary>
		bool EnableTerminationProtection { get; set; }

		/// <summary>
		/// Shutdown target machine on guest OS shutdown.
		/// </summary>
		bool TerminateOnShutdown { get; set; }

		/// <summary>
		/// Include target machine metrics and data into AWS Cloudwatch. Also adds extra fee on AWS.
		/// </summary>
		bool EnableCloudwatch { get; set; }

		/// <summary>
		/// AWS Virtual Protected Cloud (VPC) id.
		/// </summary>
		string VirtualPrivateCloudId { get; set; }

		/// <summary>
		/// AWS Security groups (as GUIDs) the target machine belongs to.
		/// </summary>
		EC2SecurityGroupsCollection SecurityGroupIds { get; set; }
	}
}
