/*
 * Extends the basic server info with the server state, collections of repository and storage group
 * info, repository path info, three size figures and a user name. TotalSize, FreeSpace and
 * UsedSpace are separate members, and nothing here ties UsedSpace to TotalSize minus FreeSpace.
 * The collection members stay null until they are set.
 */
using Replay.Common.O3E.Phantom.Contracts;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	[DataContract(	
		Name = "o3ePhantomServerSummaryInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EServerSummaryInfo : O3EServerBasicInfo
	{
		[DataMember(Name = "serverState")]
		public ServerState ServerState { get; set; }
		[DataMember(Name = "repositoriesInfo")]
		public O3ERepositoryInfoCollection RepositoriesInfo { get; set; }
		[DataMember(Name = "o3EStorageGroupDisplayInfoCollection")]
		public O3EStorageGroupDisplayInfoCollection O3EStorageGroupDisplayInfoCollection { get; set; }
		[DataMember(Name = "repositoryPathInfo")]
		public O3ERepositoryPathInfo RepositoryPathInfo { get; set; }
		[DataMember(Name = "totalSize")]
		public ulong TotalSize { get; set; }
		[DataMember(Name = "freeSpace")]
		public ulong FreeSpace { get; set; }
		[DataMember(Name = "usedSpace")]
		public ulong UsedSpace { get; set; }
		[DataMember(Name = "userName")]
		public string UserName { get; set; }
	}
}
