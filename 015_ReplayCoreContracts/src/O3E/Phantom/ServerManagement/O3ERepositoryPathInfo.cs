using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	/// <summary>
	/// The repository path on a server and the repository that stands there.
	/// </summary>
	[DataContract(Name = "o3eRepositoryPathInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class O3ERepositoryPathInfo
	{
		[DataMember(Name = "path")]
		public O3ERepositoryPath Path { get; set; }

		[DataMember(Name = "repositoryId")]
		public string RepositoryId { get; set; }
	}
}
