using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using Replay.Agent.Contracts.DriverChangeLogs;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage;
using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Configuration;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    // The tests on loop volumes run one at a time: they point the snapshot module at their own
    // state in the environment, which the process shares.
    [Collection(LoopVolumes)]
    public class SnapshotTests
    {
        internal const string LoopVolumes = "Loop volumes";

        private const int Record = 8192;

        /// <summary>
        /// The agent takes a snapshot of a loop volume through the snapshot module's tool beside it:
        /// the records it reads hold a file written before the snapshot, not one written after.
        /// </summary>
        [Fact]
        public void TheSnapshotOfALoopVolumeHoldsItsDataAsItWasTaken()
        {
            OnLoopVolume((folder, mount) =>
            {
                WriteRecords(Path.Combine(mount, "before"), 0x5A);
                using (var agent = new AgentDomain(LoopVolumesSupported))
                {
                    agent.SetData("mount", mount);
                    agent.Run(() =>
                    {
                        var container = Container.Current;
                        var mountPath = (string)AppDomain.CurrentDomain.GetData("mount");
                        try
                        {
                            var volume = ProtectedVolume(mountPath);
                            var transfer = container.Resolve<ITransferService>();
                            var snapshot = transfer.TakeSnapshot("agent", IPAddress.Loopback, new TakeSnapshotRequest
                            {
                                Id = Guid.NewGuid(),
                                Key = "key",
                                Volumes = new VolumeNameCollection { volume },
                                ShadowCopyType = ShadowCopyType.Full,
                                TransferTimeout = TimeSpan.FromMinutes(5),
                            });
                            try
                            {
                                WriteRecords(Path.Combine(mountPath, "after"), 0xA5);
                                var checksums = Checksums(snapshot, volume, 16 << 20);
                                Assert.Contains(Md5Of(0x5A), checksums);
                                Assert.DoesNotContain(Md5Of(0xA5), checksums);
                            }
                            finally
                            {
                                transfer.Delete(snapshot.SnapshotSetId, true);
                            }
                        }
                        finally
                        {
                            TransferServiceTests.ForgetServerCertificate(container.Resolve<IConfigurationService>());
                        }
                    });
                }
            });
        }

        /// <summary>
        /// The agent's setting that hides no loop device.
        /// </summary>
        internal static readonly Dictionary<string, string> LoopVolumesSupported = new Dictionary<string, string> { { "unsupportedDevices", "ram, zram, sr, fd, nbd, sbd" } };

        /// <summary>
        /// Runs the body on a loop volume of 16 MiB with an ext4 file system, mounted in a folder of
        /// its own (the body gets the folder and the mount point), where the snapshot module keeps
        /// its state for this test alone; the volume and the folder go afterwards.
        /// </summary>
        internal static void OnLoopVolume(Action<string, string> body)
        {
            var folder = Path.Combine(Path.GetTempPath(), "loop-volume-test-" + Guid.NewGuid().ToString("N"));
            var mount = Path.Combine(folder, "volume");
            var image = Path.Combine(folder, "volume.img");
            Directory.CreateDirectory(mount);
            Shell("truncate -s 16M " + image + " && mkfs.ext4 -q -E lazy_itable_init=0,lazy_journal_init=0 " + image);
            var device = Shell("losetup -f --show " + image);
            try
            {
                Shell("mount " + device + " " + mount);
                Environment.SetEnvironmentVariable("BSCTL_STATE_DIR", Path.Combine(folder, "bsctl"));
                body(folder, mount);
            }
            finally
            {
                Shell("umount " + mount + "; losetup -d " + device);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// In the agent's domain: registers the storage service as the agent does when it starts,
        /// and protects the volume mounted at the path as the backup server does (its change logs
        /// enabled).
        /// </summary>
        internal static VolumeName ProtectedVolume(string mountPath)
        {
            var container = Container.Current;
            container.RegisterComponentInstance("storageService", typeof(IStorageService), container.Resolve<IStorageServiceFactory>().Create(true));
            VolumeName volume;
            using (var metadata = container.Resolve<IStorageService>().GetMetadata())
            {
                volume = metadata.Volumes.Single(v => v.PrimaryMountPoint == mountPath).Name;
            }

            container.Resolve<IDriverChangeLogsManagement>().EnableVolumeLogging(volume.GuidName);
            return volume;
        }

        /// <summary>
        /// The checksums of every record of the snapshot, as the backup server asks for them.
        /// </summary>
        private static List<string> Checksums(ITransferSessionBase snapshot, VolumeName volume, int size)
        {
            var records = new SparseBitmap((ulong)(size / Record));
            records.SetRange(0, records.Count, true);
            using (var offsets = new MemoryStream())
            using (var checksums = new MemoryStream())
            {
                records.Save(offsets);
                offsets.Position = 0;
                snapshot.TransferRecordsHash(volume, offsets, checksums);
                var bytes = checksums.ToArray();
                return Enumerable.Range(0, BitConverter.ToInt32(bytes, 0)).Select(i => BitConverter.ToString(bytes, 4 + 16 * i, 16)).ToList();
            }
        }

        /// <summary>
        /// A file of 64 KiB of one byte, on the volume's disk: it fills whole records.
        /// </summary>
        private static void WriteRecords(string path, byte value)
        {
            File.WriteAllBytes(path, Enumerable.Repeat(value, 8 * Record).ToArray());
            Shell("sync");
        }

        private static string Md5Of(byte value)
        {
            using (var md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Enumerable.Repeat(value, Record).ToArray()));
            }
        }

        internal static string Shell(string command)
        {
            using (var process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                var output = process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, command + ": " + error);
                return output.Trim();
            }
        }
    }
}
