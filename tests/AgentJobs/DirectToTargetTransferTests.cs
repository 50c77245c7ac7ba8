using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.Transfer;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Ioc;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Diagnostic;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.O3E.Phantom.Implementation.Internal;
using Replay.Common.O3E.Phantom.Implementation.Storage;
using Replay.ServiceHost.Contracts.Configuration;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    [Collection(SnapshotTests.LoopVolumes)]
    public class DirectToTargetTransferTests
    {
        /// <summary>
        /// A direct-to-target backup of a loop volume, asked of the agent's transfer session as the
        /// backup server asks it, writes the volume's blocks into a snapshot file of the repository
        /// (the native client's stand-in beside the tests), which reads back with the volume's files.
        /// </summary>
        [Fact]
        public void AFullBackupOfALoopVolumeLandsInTheRepository()
        {
            var second = Enumerable.Range(0, 100000).Select(i => (byte)(i % 251)).ToArray();
            SnapshotTests.OnLoopVolume((folder, mount) =>
            {
                var repository = Path.Combine(folder, "repository");
                Directory.CreateDirectory(Path.Combine(repository, "group", "device", "AppRecoveryRoot", "machine"));
                Environment.SetEnvironmentVariable("O3E_REPOSITORY", repository);
                File.WriteAllText(Path.Combine(mount, "first.txt"), "the first file");
                File.WriteAllBytes(Path.Combine(mount, "second.bin"), second);
                SnapshotTests.Shell("sync");
                using (var agent = new AgentDomain(SnapshotTests.LoopVolumesSupported))
                {
                    agent.SetData("mount", mount);
                    agent.Run(() =>
                    {
                        var container = Container.Current;
                        try
                        {
                            var volume = SnapshotTests.ProtectedVolume((string)AppDomain.CurrentDomain.GetData("mount"));
                            var transferService = container.Resolve<ITransferService>();
                            var session = (ITransferSessionDirectToTarget)transferService.TakeSnapshot("agent", IPAddress.Loopback, new TakeSnapshotRequest
                            {
                                Id = Guid.NewGuid(),
                                Key = "key",
                                Volumes = new VolumeNameCollection { volume },
                                ShadowCopyType = ShadowCopyType.Full,
                                TransferTimeout = TimeSpan.FromMinutes(5),
                                PerformDirectToTargetTransfer = true,
                            });
                            var succeeded = false;
                            try
                            {
                                var blocks = session.GetVolumeAllocatedBlocks(volume);
                                session.ConnectToO3EDevice(new O3EConnectionParameters
                                {
                                    Credentials = new O3ECredentials { Host = "127.0.0.1", User = "backup", Password = "secret" },
                                    StorageGroupName = "group",
                                    DeviceName = "device",
                                });
                                var transfer = new O3EVolumeTransferParameters
                                {
                                    SnapshotFileName = "/AppRecoveryRoot/machine/volume.snapshot",
                                    VolumeId = Guid.NewGuid(),
                                    CapacityBytes = 16 << 20,
                                    LowLevelConfiguration = new O3ELowLevelConfiguration { WriteBufferSize = 1 << 20 },
                                    BitmapBlocksCapacity = blocks.Count,
                                };
                                transfer.SetBitmap(blocks);
                                session.StartDataTransfer(volume, transfer);
                                TransferProgressInfo progress;
                                do
                                {
                                    Thread.Sleep(100);
                                    progress = session.GetDataTransferProgress();
                                }
                                while (progress.Error == null && progress.TransferStage != O3EDirectToTargetTransferStage.Finished);

                                Assert.True(progress.Error == null, progress.Error == null ? null : progress.Error.ToString());
                                succeeded = true;
                            }
                            finally
                            {
                                transferService.Delete(session.SnapshotSetId, succeeded);
                            }
                        }
                        finally
                        {
                            TransferServiceTests.ForgetServerCertificate(container.Resolve<IConfigurationService>());
                        }
                    });
                }

                var snapshotFile = Path.Combine(repository, "group", "device", "AppRecoveryRoot", "machine", "volume.snapshot");
                Assert.Equal("the first file", SnapshotTests.Shell("debugfs -R 'cat /first.txt' " + snapshotFile));
                SnapshotTests.Shell("debugfs -R 'dump /second.bin " + Path.Combine(folder, "second.bin") + "' " + snapshotFile);
                Assert.Equal(second, File.ReadAllBytes(Path.Combine(folder, "second.bin")));
            });
        }

        /// <summary>
        /// A volume that the reader cannot read, as one that is no Linux volume, ends the transfer
        /// with an error instead of leaving the writers waiting.
        /// </summary>
        [Fact]
        public void AVolumeThatIsNoLinuxVolumeEndsTheTransferWithAnError()
        {
            var volume = new VolumeName(Guid.NewGuid().ToString());
            var volumes = new Dictionary<VolumeName, VolumeInfo> { { volume, new VolumeInfo(volume, Fake.Of<IVolume>(), null) } };
            var session = new Session(volumes);
            try
            {
                session.ConnectToO3EDevice(new O3EConnectionParameters { Credentials = new O3ECredentials { Host = "127.0.0.1" } });
                var transfer = new O3EVolumeTransferParameters { LowLevelConfiguration = new O3ELowLevelConfiguration { WriteBufferSize = 1 << 20 } };
                transfer.SetBitmap(new SparseBitmap(0));
                session.StartDataTransfer(volume, transfer);
                TransferProgressInfo progress;
                var deadline = DateTime.UtcNow.AddSeconds(10);
                do
                {
                    Thread.Sleep(100);
                    progress = session.GetDataTransferProgress();
                }
                while (progress.Error == null && DateTime.UtcNow < deadline);

                Assert.NotNull(progress.Error);
            }
            finally
            {
                session.Cancel();
                session.Dispose();
            }
        }

        /// <summary>
        /// A repository file opened as a replication source opens for sharing only, and opened as
        /// a replication target opens as a fragment emptied first, so the source keeps its data.
        /// </summary>
        [Fact]
        public void ReplicationSourceAndTargetOpenWithTheirOwnModes()
        {
            var modes = new List<OpenModes>();
            var underlying = Fake.Of<IDevice>(invocation =>
            {
                if (invocation.Method.Name == "Open")
                {
                    modes.Add((OpenModes)invocation.Arguments[1]);
                }
                return invocation.Method.Name == "GetPathEntry" ? new DirectoryEntry { EntryType = DirectoryEntryType.File } : null;
            });
            using (var device = new O3EDevice(underlying, Fake.Of<IO3EStorageGroupInternal>(), Fake.Of<IO3EDiagnosticsMessageProcessor>(), Fake.Of<IFileReplicatorFactory>()))
            {
                ((IO3EDeviceInternal)device).OpenFileAsReplicationSource("/AppRecoveryRoot/file").Dispose();
                ((IO3EDeviceInternal)device).OpenFileAsReplicationTarget("/AppRecoveryRoot/file").Dispose();
            }

            Assert.Equal(new List<OpenModes> { OpenModes.Sharing, OpenModes.Fragment | OpenModes.Truncate }, modes);
        }

        private sealed class Session : TransferSessionDirectToTarget
        {
            public Session(Dictionary<VolumeName, VolumeInfo> volumes)
                : base("agent", new TakeSnapshotRequest(), CancellationToken.None, null, Fake.Of<IShadowCopy>(), volumes, null, null, null, null,
                       Fake.Of<IO3EConnectionFactory>(), Fake.Of<IO3EServerCredentialsHolder>(), null)
            {
            }
        }
    }
}
