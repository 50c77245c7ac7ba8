namespace Replay.Common.Contracts.Raid
{
	/// <summary>
	/// Format of the RAID superblock where the RAID metadata is stored.
	/// </summary>
	public enum RaidSuperblockFormat
	{
		/// <summary>
		/// Not specified.
		/// </summary>
		None = 0,

		/// <summary>
		/// RAID metadata is version 0.90.
		/// </summary>
		Version_0_9 = 1,

		/// <summary>
		/// RAID metadata is version 1.0.
		/// </summary>
		Version_1_0 = 2,

		/// <summary>
		/// RAID metadata is version 1.1.
		/// </summary>
		Version_1_1 = 3,

		/// <summary>
		/// RAID metadata is version 1.2.
		/// </summary>
		Version_1_2 = 4,

		/// <summary>
		/// RAID metadata is external.
		/// </summary>
		External = 5,

		/// <summary>
		/// RAID metadata is Disk Data Format (DDF).
		/// </summary>
		Ddf = 6
	}
}
