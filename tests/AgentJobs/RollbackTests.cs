using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.Utilities;
using Replay.Agent.Management.Rollback;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Ioc;
using Replay.Core.Server;
using Replay.VirtualDiskDriver;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    /// <summary>
    /// A rollback detaches from the snapshot module the devices whose names begin its target's
    /// ("/dev/loop1" for "/dev/loop12"), so it runs apart from the snapshot of a loop volume.
    /// </summary>
    [Collection(SnapshotTests.LoopVolumes)]
    public class RollbackTests
    {
        /// <summary>
        /// The agent restores a volume image that the backup server serves, mounted through the
        /// virtual disk driver, onto a loop volume, whose file then reads back as in the image.
        /// </summary>
        [Fact]
        public void ANormalRollbackWritesTheVolumeImageOntoTheTargetVolume()
        {
            RollBackOntoALoopVolume(false);
        }

        /// <summary>
        /// With instant rollback on, the agent hands the blocks that its first pass leaves to the
        /// snapshot module, which restores them in the background, and ends once the module has
        /// restored them all: the module then reports its instant rollback of the target.
        /// </summary>
        [Fact]
        public void AnInstantRollbackWritesTheVolumeImageThroughTheSnapshotModule()
        {
            RollBackOntoALoopVolume(true);
        }

        /// <summary>
        /// When a mount of the restored system's tree fails, the mounts made before it are undone.
        /// </summary>
        [Fact]
        public void AFailedMountOfTheTreeLeavesNoEarlierMount()
        {
            var source = "rrc-test-" + Guid.NewGuid().ToString("N");
            try
            {
                var mounter = new Replay.Agent.Implementation.Rollback.RrcFileSystemMounter(Fake.Of<IBlockSnap>(invocation => invocation.Method.ReturnType == typeof(bool) ? (object)true : null));
                mounter.AddPair(source, "/", "-t tmpfs");
                // The empty root has no /proc to mount on.
                mounter.AddPair("proc", "/proc", "-t proc");

                Assert.ThrowsAny<Exception>(() => mounter.MountFsTree());
                mounter.Dispose();

                Assert.DoesNotContain(source, File.ReadAllText("/proc/self/mounts"));
            }
            finally
            {
                SnapshotTests.Shell("grep '^" + source + " ' /proc/self/mounts | cut -d' ' -f2 | xargs -r umount");
            }
        }

        /// <summary>
        /// A failed update of the snapshot module's storage after a rollback only warns: the
        /// restored volume's name is still returned.
        /// </summary>
        [Fact]
        public void AFailedUpdateOfTheSnapshotStorageAfterARollbackOnlyWarns()
        {
            var folder = Path.Combine(Path.GetTempPath(), "post-rollback-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "mount"));
            SnapshotTests.Shell("truncate -s 8M " + folder + "/volume.img && mkfs.ext4 -q " + folder + "/volume.img");
            var device = SnapshotTests.Shell("losetup -f --show " + folder + "/volume.img");
            SnapshotTests.Shell("mount " + device + " " + folder + "/mount");
            try
            {
                using (var agent = new AgentDomain(SnapshotTests.LoopVolumesSupported))
                {
                    agent.SetData("device", device);
                    agent.Run(() =>
                    {
                        // The mounted device reads as attached to the snapshot module, whose storage update fails.
                        var blksnap = Fake.Of<IBlockSnap>(invocation =>
                        {
                            if (invocation.Method.Name == "UpdateMetadataStorage")
                            {
                                throw new InvalidOperationException("no storage");
                            }
                            return invocation.Method.ReturnType == typeof(bool) ? (object)true : null;
                        });
                        var hardware = Container.Current.Resolve<LinuxHardware>();
                        hardware.RefreshDevices();
                        var manager = new Replay.Common.Implementation.Rollback.VolumeRollbackManager(blksnap, Fake.Of<IDriverMetadataManager>(),
                            hardware, (string)AppDomain.CurrentDomain.GetData("device"), false) { FsType = FileSystemType.Ext4 };

                        Assert.NotNull(manager.PerformPostRollbackOperations("volume", new VolumeInformation()));
                    });
                }
            }
            finally
            {
                SnapshotTests.Shell("umount " + folder + "/mount; losetup -d " + device);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Each rollback the service starts relays its finish once, however many were started.
        /// </summary>
        [Fact]
        public void ASecondRollbackStartRelaysOneFinishOnce()
        {
            EventHandler finished = null;
            var service = Fake.Of<IRollbackService>(invocation =>
            {
                if (invocation.Method.Name == "add_RollbackFinished")
                {
                    finished += (EventHandler)invocation.Arguments[0];
                }
                return invocation.Method.Name == "GetRollbackStatus" ? new RollbackStatus() : null;
            });
            var remount = Fake.Of<IRemountDatabaseService>(invocation => invocation.Method.Name == "GetRemountStatus" ? new MountDismountStatus() : null);
            var management = new RollbackManagement(null, service, remount, Fake.Of<ITransferService>());
            var relayed = 0;
            management.RollbackFinished += (sender, args) => relayed++;
            try
            {
                management.StartRollback(new StartRollbackRequest { ReplayEngineIpv4Address = 1 });
                management.StartRollback(new StartRollbackRequest { ReplayEngineIpv4Address = 1 });
                finished(null, EventArgs.Empty);

                Assert.Equal(1, relayed);
            }
            finally
            {
                management.CancelRollback();
            }
        }

        /// <summary>
        /// A rollback refused for want of the backup server's address leaves the agent not busy.
        /// </summary>
        [Fact]
        public void ARollbackWithNoServerAddressLeavesTheAgentNotBusy()
        {
            var service = Fake.Of<IRollbackService>(invocation => invocation.Method.Name == "GetRollbackStatus" ? new RollbackStatus() : null);
            var remount = Fake.Of<IRemountDatabaseService>(invocation => invocation.Method.Name == "GetRemountStatus" ? new MountDismountStatus() : null);
            var management = new RollbackManagement(null, service, remount, Fake.Of<ITransferService>());
            try
            {
                Assert.Throws<InvalidOperationException>(() => management.StartRollback(new StartRollbackRequest()));

                Assert.False(AgentState.IsBusy);
            }
            finally
            {
                management.CancelRollback();
            }
        }

        private static void RollBackOntoALoopVolume(bool instant)
        {
            var folder = Path.Combine(Path.GetTempPath(), "rollback-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "files"));
            File.WriteAllText(Path.Combine(folder, "files", "hello.txt"), "the image's bytes");
            SnapshotTests.Shell("mkfs.ext4 -q -d " + folder + "/files " + folder + "/volume.img 8M && truncate -s 8M " + folder + "/target.img");
            var machine = Guid.NewGuid();
            var image = machine + "#" + Guid.NewGuid() + ":1";
            File.WriteAllText(Path.Combine(folder, "data.txt"), string.Join("\n",
                "machine " + machine + " source", "point p1 " + machine + " 2020-01-03T00:00:00Z", "image p1 " + image + " ext4 / volume.img"));
            File.WriteAllText(Path.Combine(folder, "aavdisk.conf"), "sockets_path = " + Path.Combine(folder, "sockets"));
            var target = SnapshotTests.Shell("losetup -f --show " + folder + "/target.img");
            Environment.SetEnvironmentVariable("BSCTL_STATE_DIR", Path.Combine(folder, "bsctl"));
            try
            {
                using (var server = new BackupServer("bob", "secret"))
                using (var dispatcher = new VirtualDiskDispatcher(Path.Combine(folder, "sockets")))
                {
                    server.Load(Path.Combine(folder, "data.txt"));
                    server.Start();
                    dispatcher.Start();
                    // Loop devices are hidden by the shipped configuration.
                    var settings = new Dictionary<string, string> { { "unsupportedDevices", "ram, zram, sr, fd, nbd, sbd" }, { "enableInstantRollback", instant.ToString() } };
                    using (var agent = new AgentDomain(settings, new Dictionary<string, string> { { "inipath", Path.Combine(folder, "aavdisk.conf") } }))
                    {
                        agent.SetData("target", target);
                        agent.SetData("image", image);
                        agent.SetData("port", server.DaemonPort);
                        agent.SetData("instant", instant);
                        agent.Run(() =>
                        {
                            var container = Container.Current;
                            container.RegisterComponentInstance("storageService", typeof(IStorageService), container.Resolve<IStorageServiceFactory>().Create(true));
                            var request = new StartRollbackRequest
                            {
                                ReplayEngineIpv4Address = BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0),
                                ReplayEnginePort = (uint)(int)AppDomain.CurrentDomain.GetData("port"),
                                UserName = "bob",
                                Password = "secret",
                            };
                            var volume = container.Resolve<LinuxHardware>().GetPartitionForDevice((string)AppDomain.CurrentDomain.GetData("target"));
                            request.Volumes.Add(new VolumeRollbackSpecification { VolumeName = new VolumeName(volume.GuidName), ImageFile = (string)AppDomain.CurrentDomain.GetData("image"), EnableInstant = (bool)AppDomain.CurrentDomain.GetData("instant") });
                            var rollback = container.Resolve<IRollbackManagement>();

                            rollback.StartRollback(request);

                            var deadline = DateTime.UtcNow.AddMinutes(2);
                            RollbackStatus status;
                            do
                            {
                                Thread.Sleep(500);
                                status = rollback.GetRollbackMountDismountStatus().RollbackStatus;
                            }
                            while (!status.IsFinished && status.FailureReason == null && DateTime.UtcNow < deadline);

                            Assert.True(status.FailureReason == null, status.FailureReason?.Message);
                            Assert.True(status.IsFinished);
                            if ((bool)AppDomain.CurrentDomain.GetData("instant"))
                            {
                                ulong restoredBytes;
                                container.Resolve<IBlockSnap>().GetInstantRollbackStatus((string)AppDomain.CurrentDomain.GetData("target"), out restoredBytes);
                            }
                        });
                    }
                }

                Assert.Equal("the image's bytes", SnapshotTests.Shell("debugfs -R 'cat /hello.txt' " + target + " 2>/dev/null"));
            }
            finally
            {
                SnapshotTests.Shell("losetup -d " + target);
                Directory.Delete(folder, true);
            }
        }
    }
}
