using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// Where a repository stands on its O3E server: a storage group and a device in it.
	/// </summary>
	[DataContract(Name = "o3eRepositoryPath", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class O3ERepositoryPath
	{
		[DataMember(Name = "storageGroupName")]
		public string StorageGroupName { get; set; }

		[DataMember(Name = "deviceName")]
		public string DeviceName { get; set; }
	}
}
