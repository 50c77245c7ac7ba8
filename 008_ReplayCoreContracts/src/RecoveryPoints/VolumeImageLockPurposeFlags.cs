/*
 * Lock purposes as bits, where a purpose bit combines with Read or Write; for example, BackupRead
 * is 0x0401 and RollupWrite is 0x0042. No member uses 0x0004.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;

	[Flags]
	public enum VolumeImageLockPurposeFlags
	{
		None = 0x0000,

		Read = 0x0001,
		Write = 0x0002,
		Mount = 0x0008,
		IndexReplacing = 0x0010,
		Metadata = 0x0020,
		Rollup = 0x0040,
		Replication = 0x0080,
		Relocating = 0x0100,
		Migration = 0x0200,
		Backup = 0x0400,
		Check = 0x0800,
		Export = 0x1000,
		Rollback = 0x2000,
		O3E = 0x4000,

		/// <summary>
		/// Each composite is one purpose bit plus one access bit, so HasFlag(Read) matches every
		/// read composite.
		/// </summary>
		BackupRead = Backup | Read,
		MigrationWrite = Migration | Write,
		RelocatingWrite = Relocating | Write,
		ReplicationRead = Replication | Read,
		RollupWrite = Rollup | Write,
		MountRead = Mount | Read,
		MountWrite = Mount | Write,
		IndexReplacingForWrite = IndexReplacing | Write,
		CheckRead = Check | Read,
		ExportWrite = Export | Write,
		ExportRead = Export | Read,
		RollbackWrite = Rollback | Write,
		RollbackRead = Rollback | Read,
		MetadataWrite = Write | Metadata,
		MetadataRead = Read | Metadata
	}
}
