namespace Replay.Common.Contracts.Raid
{
	/// <summary>
	/// Logical volume type for RAID list.
	/// </summary>
	public enum RaidLogicalVolumeType
	{
		/// <summary>
		/// Not specified logical volume type of RAID.
		/// </summary>
		None = 0,

		/// <summary>
		/// A single drive (linear or concatination) in which more than one discontiguous disk segment appears to the host as a single unit.
		/// </summary>
		Linear = 1,

		/// <summary>
		/// Data is written evenly across all drives in a set.
		/// </summary>
		Striped = 2,

		/// <summary>
		/// Duplicate copies of data on two or more disks.
		/// </summary>
		Mirror = 3,

		/// <summary>
		/// Data redundancy, where dedicated parity drive is used to recover if one of the regular drives fails
		/// but the parity drive data would be lost.
		/// </summary>
		Raid4 = 4,

		/// <summary>
		/// Data redundancy and parity data distributed across the set of drives.
		/// </summary>
		Raid5 = 5,

		/// <summary>
		/// Data redundancy and parity data distributed across the set of drives (double-parity data with two different parity schemes P and Q).
		/// </summary>
		Raid6 = 6,

		/// <summary>
		/// Provides data redundancy and high I/O rates - may not reflect actual implementation.
		/// </summary>
		Raid10 = 7,

		/// <summary>
		/// Provides fault tolerance and improved performance for mass storage I/O operations - may not reflect actual implementation.
		/// </summary>
		Multipath = 8,

		/// <summary>
		/// SNIA DDF (Disk Data Format) container.
		/// </summary>
		ContainerDdf = 9,
	}
}
