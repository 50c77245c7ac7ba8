using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.R3.PerformanceCheck
{
	/// <summary> 
	/// Detailed information for r3 performance check related events
	/// </summary>
	[DataContract(Name = "r3RepositoryPerformanceCheckDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class R3RepositoryPerformanceCheckDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Gets or sets the identifier of the deployment session.
		/// </summary>
		[DataMember(Name = "deploymentSessionId")]
		public string DeploymentSessionId { get; set; }

		/// <summary>
		/// Outcome of the repository performance check, carried alongside the deployment session
		/// identifier.
		/// </summary>
		[DataMember(Name = "result")]
		public bool Result { get; set; }

		/// <summary>
		/// Text of the failure, if any; read together with Result.
		/// </summary>
		[DataMember(Name = "errorMessage")]
		public string ErrorMessage { get; set; }

	}
}
