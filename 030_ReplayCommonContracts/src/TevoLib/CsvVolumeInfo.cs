using System;
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.TevoLib
{
	/// <summary>
	/// Defines CSV volume information.
	/// </summary>
	public class CsvVolumeInfo
	{
		/// <summary>
		/// Resource name.
		/// </summary> 
		public string ResourceName 
		{
			get; set;
		}

		/// <summary>
		/// Disk number.
		/// </summary>
		public uint DiskNumber 
		{
			get; set;
		}

		/// <summary>
		/// Partition number.
		/// </summary>
		public uint PartitionNumber 
		{
			get; set;
		}

		/// <summary>
		/// Partition offset from the disk beginning.
		/// </summary>
		public long Offset 
		{
			// The offset is counted from the start of the disk; DiskNumber and PartitionNumber
			// identify the same partition by number.
			get; set;
		}

		/// <summary>
		/// owner node.
		/// </summary>
		public string Owner
		{
			get; set;
		}

		/// <summary>
		/// Group name.
		/// </summary>
		public string GroupName 
		{
			get; set;
		}

		/// <summary>
		/// Volume name.
		/// <para>Can be: <see cref="Guid"/> volume name (with curly braces) or mount point (with backslash or colon at the end).</para>
		/// </summary>
		public VolumeName VolumeName 
		{
			// This can be a GUID volume name with braces or a mount point ending in a backslash or
			// a colon.
			get; set;
		}

		/// <summary>
		/// Disk fault state.
		/// </summary>
		public CsvFaultState FaultState 
		{
			get; set;
		}

		/// <summary>
		/// Backup state.
		/// </summary>
		public CsvBackupState BackupState 
		{
			get; set;
		}
	}
}
