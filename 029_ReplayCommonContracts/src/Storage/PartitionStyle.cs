using System;

namespace Replay.Common.Contracts.Storage
{
	/// <summary>
	/// Specifies partitioning style for dividing disks into partitions.
	/// </summary>
	public enum PartitionStyle
	{
		/// <summary>
		/// Type is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Master boot record (MBR).
		/// </summary>
		MBR,

		/// <summary>
		/// GUID partition table (GPT).
		/// </summary>
		GPT,

		/// <summary>
		/// Linux Logical Volume Manager (LVM) partition.
		/// </summary>
		LVM,

		/// <summary>
		/// Linux Logical Volume Manager (LVM) disk.
		/// </summary>
		LVMDISK,

		/// <summary>
		/// Linux Linux RAID partition.
		/// </summary>
		RAID,

		/// <summary>
		/// Linux RAID device partition.
		/// </summary>
		RAIDDISK,

		/// <summary>
		/// Linux filesystem data partition.
		/// </summary>
		FSDATA,

		/// <summary>
		/// BIOS RAID partition.
		/// </summary>
		BIOSRAID,

		/// <summary>
		/// BIOS RAID drive.
		/// </summary>
		BIOSRAIDDISK,

		/// <summary>
		/// Physical RAID partition.
		/// </summary>
		PHYSICALRAID,

		/// <summary>
		/// Dm-crypt partition.
		/// </summary>
		DMCRYPT,

		/// <summary>
		/// Whole disk is FS data.
		/// </summary>
		DISKDATA,

		/// <summary>
		/// Part of a volume manager's volume.
		/// </summary>
		VolumeManagerSlice,

		/// <summary>
		/// Device-mapper integrity mapping.
		/// </summary>
		DmIntegrityMapping,

		/// <summary>
		/// Device-mapper thin pool.
		/// </summary>
		DmThinPool,

		/// <summary>
		/// Linux device holding a file system.
		/// </summary>
		Linux
	}
}
