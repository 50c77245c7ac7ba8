namespace Replay.Common.Contracts.Storage
{
	/// <summary>
	/// Specifies known file system types.
	/// </summary>
	public enum FileSystemType
	{
		/// <summary>
		/// File system is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Windows NTFS.
		/// </summary>
		Ntfs,

		/// <summary>
		/// Windows FAT32.
		/// </summary>
		Fat32,

		/// <summary>
		/// Windows Extended FAT.
		/// </summary>
		Exfat,

		/// <summary>
		/// Windows FS.
		/// </summary>
		ReFs,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Ext2,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Ext3,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Ext4,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Xfs,

		/// <summary>
		/// Xen virtual disk.
		/// </summary>
		Xvd,

		/// <summary>
		/// Disk formatted as FAT16.
		/// </summary>
		Fat16,

		/// <summary>
		/// Linux virtual file system.
		/// </summary>
		Vfat,

		/// <summary>
		/// Linux swap file system.
		/// </summary>
		Swap,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Btrfs,

		/// <summary>
		/// MAFS file system.
		/// </summary>
		Mafs,

		/// <summary>
		/// Cluster Shared Volume file system for Hyper-V.
		/// </summary>
		Csvfs,

		/// <summary>
		/// FileSystem type with is not detected and partition use as raw device in Linux.
		/// </summary>
		Raw,

		/// <summary>
		/// Unix file system.
		/// </summary>
		UFS,

		/// <summary>
		/// Linux file system.
		/// </summary>
		Rise,

		/// <summary>
		/// Linux compressed read-only file system.
		/// </summary>
		SquashFs,

		/// <summary>
		/// Linux Logical Volume Manager (LVM) physical volume.
		/// </summary>
		LVM,

		/// <summary>
		/// Linux flash file system.
		/// </summary>
		F2fs
	}
}
