using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Agent.Implementation.Transfer;
using Replay.Agent.Implementation.Transfer.SelfBackup;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Win32Api;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class SelfBackupTransferTests
    {
        /// <summary>
        /// A self-backup of a volume whose agent metadata cannot be saved ends with an error, is
        /// never reported finished, and leaves no snapshot file behind.
        /// </summary>
        [Fact]
        public void AFailedSaveOfTheAgentMetadataFailsTheVolume()
        {
            var folder = Path.Combine(Path.GetTempPath(), "self-backup-" + Guid.NewGuid().ToString("N"));
            var volume = new VolumeName(Guid.NewGuid().ToString());
            // A volume that is no swap, with nothing to read, so the writes are done at once.
            var partition = (LinuxPartition)Activator.CreateInstance(typeof(LinuxPartition), true);
            var volumes = new Dictionary<VolumeName, VolumeInfo> { { volume, new VolumeInfo(volume, new VolumeLinux(partition, null, Guid.Empty), null) } };
            var session = new Session(volumes, Fake.Of<IAgentMetadataService>(invocation => { throw new IOException("no metadata"); }));
            try
            {
                var transfer = new VolumeTransferParametersSelfBackup
                {
                    SnapshotDirectoryPath = folder,
                    WriteBufferSize = 1 << 20,
                    VolumeMetadata = new Volume { Name = volume, Label = "volume" },
                    VolumeDriverMetadata = new DriverMetadata { EpochNumber = 1 },
                    VolumeStorageMetadata = Fake.Of<IVolumeMetadata>(invocation =>
                        invocation.Method.ReturnType == typeof(ICollection<IDiskMetadata>) ? new List<IDiskMetadata> { Fake.Of<IDiskMetadata>() } :
                        invocation.Method.ReturnType == typeof(ICollection<IDiskExtent>) ? (object)new List<IDiskExtent> { Fake.Of<IDiskExtent>() } : null),
                };
                transfer.SetBitmap(new SparseBitmap(0));
                var snapshotFile = SelfBackupPathHelper.BuildSnapshotFilePath(folder, "volume", 1);
                session.StartDataTransfer(volume, transfer);
                TransferProgressInfoSelfBackup progress;
                var deadline = DateTime.UtcNow.AddSeconds(10);
                do
                {
                    Thread.Sleep(100);
                    progress = session.GetDataTransferProgress();
                }
                while ((progress.Error == null || File.Exists(snapshotFile)) && DateTime.UtcNow < deadline);

                Assert.NotNull(progress.Error);
                Assert.NotEqual(TransferStageSelfBackup.Finished, progress.TransferStage);
                Assert.False(File.Exists(snapshotFile));
            }
            finally
            {
                session.Dispose();
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        private sealed class Session : TransferSessionSelfBackup
        {
            public Session(Dictionary<VolumeName, VolumeInfo> volumes, IAgentMetadataService agentMetadataService)
                : base("agent", new TakeSnapshotRequest(), CancellationToken.None, null, Fake.Of<IShadowCopy>(), volumes, null, null, null, null,
                       null, agentMetadataService)
            {
            }
        }
    }
}
