/*
 * Data contract of three flags that record which neighbouring snapshots are absent, plus two
 * computed properties. Those two are not data members, so they are not serialized.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[DataContract(
		Name = "o3ePhantomVolumeSnapshotIncompleteInfo",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EVolumeSnapshotIncompleteInfo
	{
		[DataMember(Name = "absentPreviousSnapshotO3E", Order = 1)]
		public bool AbsentPreviousSnapshotO3E { get; set; }

		[DataMember(Name = "absentRolledBackSnapshotO3E", Order = 2)]
		public bool AbsentRolledBackSnapshotO3E { get; set; }

		[DataMember(Name = "absentPreviousSnapshotReplay", Order = 4)]
		public bool AbsentPreviousSnapshotReplay { get; set; }

		/// <summary>
		/// True when any flag is set. For example, with only AbsentPreviousSnapshotReplay set this
		/// returns true.
		/// </summary>
		public bool Incomplete
		{
			get
			{
				return
					AbsentPreviousSnapshotO3E ||
					AbsentRolledBackSnapshotO3E ||
					AbsentPreviousSnapshotReplay
				;
			}
		}

		/// <summary>
		/// Reflects AbsentRolledBackSnapshotO3E alone, so the example above gives false here.
		/// </summary>
		public bool IncompleteCreatedAfterRollback
		{
			get
			{
				return
					AbsentRolledBackSnapshotO3E
				;
			}
		}
	}
}
