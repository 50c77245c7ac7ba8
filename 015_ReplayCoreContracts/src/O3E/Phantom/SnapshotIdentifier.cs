using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// Identifies a volume snapshot in an O3E repository by its name.
	/// </summary>
	[DataContract(Name = "snapshotIdentifier", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class SnapshotIdentifier
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }
	}
}
