using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// Class NicTeamingConfiguration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "nicTeamingConfiguration", Namespace = Constants.XmlNamespace)]
	public class NicTeamingConfiguration
	{
		/// <summary>
		/// Gets or sets the name of the team.
		/// </summary>
		/// <value>The name of the team.</value>
		[DataMember(Name = "teamName")]
		public string TeamName { get; set; }
		/// <summary>
		/// Gets or sets the switch independence mode.
		/// </summary>
		/// <value>The switch independence mode.</value>
		[DataMember(Name = "teamingMode")]
		public TeamingMode TeamingMode { get; set; }
		/// <summary>
		/// Gets or sets the load balancing argorithm
		/// </summary>
		/// <value>The load balancing argorithm.</value>
		[DataMember(Name = "loadBalancingArgorithm")]
		public LoadBalancingAlgorithm LoadBalancingArgorithm { get; set; }
		/// <summary>
		/// Gets or sets the network adapter setting.
		/// </summary>
		/// <value>The network adapter setting.</value>
		[DataMember(Name = "networkAdapterSettings")]
		public NetworkAdapterSettings NetworkAdapterSettings { get; set; }
	}
}
