/*
 * COM-visible service that takes a snapshot of the given volumes and gathers writer metadata. Its
 * Guid and member order form the COM contract, since an IUnknown interface is bound by vtable
 * position.
 */
namespace Replay.Agent.Contracts.ShadowCopy
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using Replay.Agent.Contracts.Transfer;
	using Replay.Common.Contracts.Metadata.Storage;
	using Replay.Common.Contracts.Storage;
	using Replay.Common.Contracts.Transfer;

	[Guid("6A11110E-B17F-47F1-9249-2912A5636F89")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
  public interface IShadowCopyService
  {
		/// <summary>
		/// Both out values are set by the callee: the snapshot files per volume and the statuses of
		/// excluded writers.
		/// </summary>
		IShadowCopy TakeSnapshot(
				TakeSnapshotRequest request,
				VolumeName[] volumesToSnap,
				IStorageMetadata storageMetadata,
				out Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
				out List<ExcludedWriterStatus> excludedWritersStatuses);

		ICollection<WriterMetadata> GatherWriterMetadata();
	}
}
