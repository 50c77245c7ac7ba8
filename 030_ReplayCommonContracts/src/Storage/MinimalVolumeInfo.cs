/*
 * Holds the few volume facts both platforms share (name, free space, capacity, file system); the
 * Linux form adds writability and user xattr mounting, the Windows form adds drive type.
 */
using Replay.Common.Contracts;

namespace Replay.Common.Contracts.Storage
{
	public class MinimalVolumeInfoBase
	{
		public string Name { get; set; }

		public ulong FreeSpace { get; set; }

		public ulong Capacity { get; set; }

		public FileSystemType FileSystem { get; set; }
	}

	public class MinimalVolumeInfoLinux : MinimalVolumeInfoBase
	{
		public bool IsWritable { get; set; }

		public bool IsMountedWithUserXattr { get; set; }
	}

	public class MinimalVolumeInfoWindows : MinimalVolumeInfoBase
	{
		public Contracts.Win32Api.NativeTypes.DriveType DriveType { get; set; }
	}
}
