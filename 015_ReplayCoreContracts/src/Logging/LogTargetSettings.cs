/*
 * Archive limits for a log target, with range checks. The size threshold must lie between 25 MiB
 * and 1 GiB and the file count between 3 and 100, with both bounds inclusive. IsValid requires
 * both checks to pass.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Logging
{
	[Serializable]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "logTargetSettings")]
	public class LogTargetSettings
	{
		/// <summary>
		/// 25 * 1024 * 1024 = 26,214,400 bytes and 1024 * 1024 * 1024 = 1,073,741,824 bytes. Both
		/// still fit the int arithmetic that runs before conversion to long.
		/// </summary>
		public const long MinArchiveSize = 25 * 1024 * 1024;
		public const long MaxArchiveSize = 1024 * 1024 * 1024;

		public const int MinArchiveCount = 3;
		public const int MaxArchiveCount = 100;

		[DataMember(Name = "archiveAboveSize")]
		public long ArchiveAboveSize { get; set; }

		[DataMember(Name = "maxArchiveFiles")]
		public int MaxArchiveFiles { get; set; }

		public bool IsArchiveSizeValid()
		{
			return ArchiveAboveSize <= MaxArchiveSize && ArchiveAboveSize >= MinArchiveSize;
		}

		public bool IsArchiveFilesCountValid()
		{
			return MaxArchiveFiles <= MaxArchiveCount && MaxArchiveFiles >= MinArchiveCount;
		}

		/// <summary>
		/// A new instance has both values at 0, so it fails this check until both are set.
		/// </summary>
		public bool IsValid()
		{
			return IsArchiveSizeValid() && IsArchiveFilesCountValid();
		}
	}
}
