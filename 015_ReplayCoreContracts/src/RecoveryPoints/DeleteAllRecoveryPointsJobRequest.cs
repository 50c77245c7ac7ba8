using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// Delete all recovery point job request
	/// </summary>
	[DataContract(Name = "deleteAllRecoveryPointsForAgentJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class DeleteAllRecoveryPointsJobRequest : BackgroundJobRequest
	{
		/// <summary>
		/// Gets or sets the repositories to delete recovery points from. Null or empty means all repositories.
		/// </summary>
		/// <value> The repositories to delete recovery points from.</value>
		[DataMember(Name = "repositoryIds")]
		public GuidCollection Repositories { get; set; }
	}
}
