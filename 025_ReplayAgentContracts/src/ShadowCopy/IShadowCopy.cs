/*
 * COM-visible handle to one snapshot: its Id, the backup result reported to it, and the snapshot
 * volume for an original volume.
 */
namespace Replay.Agent.Contracts.ShadowCopy
{
	using System;
	using System.Runtime.InteropServices;
	using Replay.Common.Contracts.Metadata.Storage;

	[Guid("880D88B6-986A-4188-BA80-ABE17C7DC81B")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IShadowCopy : IDisposable
	{
		Guid Id { get; }

		void SetBackupResult(bool success);

		VolumeName GetSnapshotVolumeForVolume(VolumeName volumeName);
	}
}
