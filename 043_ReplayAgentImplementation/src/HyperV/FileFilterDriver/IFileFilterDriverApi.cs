/*
 * Declares the file filter driver operations used to protect single files. These cover starting
 * and ending protection, pausing and resuming it, and reading a file's driver metadata, flags and
 * id information. They also cover per-agent changed-block bitmaps, which can be fetched, replaced,
 * cloned, merged across a volume's files or deleted. The contract further handles a new
 * differencing disk for a virtual machine, marks a volume's protected files dirty, and exposes
 * FileProtectedEvent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.HyperV.AAFFDriverMetadata;
using Replay.Agent.Implementation.HyperV.Protection;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Agent.Implementation.HyperV.FileFilterDriver
{
	public interface IFileFilterDriverApi
	{
		event EventHandler<FileProtectedEventArgs> FileProtectedEvent;

		String AgentServiceCoreId { get; }
        DriverMetadata GetDriverMetadata(ProtectedFileInternal protectedFile);
		void PauseProtection(ProtectedFileInternal protectedFile);
		void ResumeProtection(ProtectedFileInternal protectedFile);
		String GetMetadataFilePath(String pathRoot, String agentId, Int32 driverFileId);
		FileIdInfo ProtectFile(String path, Boolean initialProtectRequested);
        /// <summary>
        /// forAgentIds defaults to null here and in DeleteAllBitmaps.
        /// </summary>
        void UnprotectFile(ProtectedFileInternal file, IEnumerable<string> forAgentIds = null);
        IBitmap GetProtectedFileChangedBlocks(ProtectedFileInternal protectedFile, String agentId);
        void DeleteAllBitmaps(ProtectedFileInternal protectedFile, IEnumerable<string> forAgentIds = null);
		void UpdateBitmap(ProtectedFileInternal protectedFile, IBitmap newBitmap);
		void ProcessNewDifferencingDisk(IVirtualHardDiskInfo currentState, IVirtualMachineState virtualMachineState, String agentId, UInt64 diskCapacityInTevoBlocks);
		void MergeBitmaps(VolumeFilesCollection volumeFiles);
		/// <summary>
		/// driverFileIdRequired defaults to true, so callers that can do without the driver file id
		/// must pass false.
		/// </summary>
		FileIdInfo GetFileIdInfo(String path, Boolean driverFileIdRequired = true);
		void CloneBitmaps(ProtectedFileInternal protectedFile);
		AAFFFileFlags GetProtectedFileFlags(FileIdInfo fileIdInfo);
		void MarkProtectedFilesDirty(VolumeName volumeName);
	}
}
