using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Server;
using Replay.VirtualDiskDriver;
using Xunit;

namespace Replay.Tests.Quanevex
{
    /// <summary>
    /// Runs the mount tool as its own program, from the folder it is copied to, against a backup
    /// server on 127.0.0.1.
    /// </summary>
    [Collection(AgentJobs.SnapshotTests.LoopVolumes)]
    public class MainClassTests
    {
        private static readonly Guid Alpha = Guid.NewGuid();
        private static readonly Guid Beta = Guid.NewGuid();

        [Fact]
        public void ListMachinesPrintsTheServersMachinesSortedByName()
        {
            using (var server = Serve())
            {
                var output = Run(null, "bob:secret@127.0.0.1:" + server.Port, "lm");

                Assert.Contains("Found 2 machine(s):", output);
                var alpha = output.IndexOf(Alpha.ToString(), StringComparison.Ordinal);
                var beta = output.IndexOf(Beta.ToString(), StringComparison.Ordinal);
                Assert.True(alpha > 0 && beta > alpha, output);
            }
        }

        [Fact]
        public void ListRecoveryPointsShowsTheNewestPointsOfTheNumberedMachine()
        {
            using (var server = Serve())
            {
                // Machine 2 is beta, the second by name.
                var output = Run(null, "bob:secret@127.0.0.1:" + server.Port, "lr", "-n", "2", "2");

                Assert.Contains("Found 2 recovery points:", output);
                Assert.Contains("beta-new-volume", output);
                Assert.Contains("beta-mid-volume", output);
                Assert.DoesNotContain("beta-old-volume", output);
                Assert.DoesNotContain("alpha-volume", output);
            }
        }

        [Fact]
        public void AWrongPasswordEndsTheCommandAsAnUnauthorizedRequest()
        {
            using (var server = Serve())
            {
                var output = Run(null, "bob:wrong@127.0.0.1:" + server.Port, "lm");

                // The command line catches nothing, so the failed call ends the program.
                Assert.Contains("WCFClientBase.HttpUnauthorizedRequestException", output);
                Assert.DoesNotContain(Alpha.ToString(), output);
            }
        }

        [Fact]
        public void MountAttachesAVolumeImageReadOnlyAndItsFilesReadBack()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var files = Path.Combine(folder, "files");
            var mountPath = Path.Combine(folder, "mount");
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(mountPath);
            File.WriteAllText(Path.Combine(files, "hello.txt"), "the image's bytes");
            Assert.Equal(string.Empty, Execute("mkfs.ext4", "-q", "-d", files, Path.Combine(folder, "volume.img"), "8M"));
            var imageId = Alpha + "#" + Guid.NewGuid() + ":7";
            File.WriteAllText(Path.Combine(folder, "data.txt"), string.Join("\n",
                "machine " + Alpha + " alpha", "point p1 " + Alpha + " 2020-01-03T00:00:00Z", "image p1 " + imageId + " ext4 / volume.img"));
            // The tool's driver configuration in its working folder names this dispatcher's sockets.
            File.WriteAllText(Path.Combine(folder, "aavdisk.conf"), "sockets_path = " + Path.Combine(folder, "sockets"));
            // The command line always names daemon port 8007: an address of its own keeps it free.
            var random = new Random();
            var address = string.Format("127.{0}.{1}.{2}", random.Next(1, 255), random.Next(1, 255), random.Next(1, 255));

            using (var server = new BackupServer("bob", "secret"))
            using (var dispatcher = new VirtualDiskDispatcher(Path.Combine(folder, "sockets")))
            {
                try
                {
                    server.Load(Path.Combine(folder, "data.txt"));
                    server.Start(address, 0, 8007);
                    dispatcher.Start();

                    var output = RunIn(folder, null, "bob:secret@" + address + ":" + server.Port, "m", imageId, mountPath);

                    Assert.Contains("as readonly... success.", output);
                    Assert.Equal("the image's bytes", File.ReadAllText(Path.Combine(mountPath, "hello.txt")));
                }
                finally
                {
                    Execute("umount", mountPath);
                }
            }

            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A rollback that fails after the volume image is attached detaches it again.
        /// </summary>
        [Fact]
        public void ARollbackThatFailsAfterTheAttachLeavesNoVolumeAttached()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Execute("mkfs.ext3", "-q", Path.Combine(folder, "volume.img"), "8M");
            var target = AgentJobs.SnapshotTests.Shell("truncate -s 8M " + folder + "/target.img && losetup -f --show " + folder + "/target.img");
            var imageId = Alpha + "#" + Guid.NewGuid() + ":7";
            // No machine line: the recovery points of the image's machine cannot be listed.
            File.WriteAllText(Path.Combine(folder, "data.txt"), string.Join("\n",
                "point p1 " + Alpha + " 2020-01-03T00:00:00Z", "image p1 " + imageId + " ext3 / volume.img"));
            File.WriteAllText(Path.Combine(folder, "aavdisk.conf"), "sockets_path = " + Path.Combine(folder, "sockets"));
            var random = new Random();
            var address = string.Format("127.{0}.{1}.{2}", random.Next(1, 255), random.Next(1, 255), random.Next(1, 255));
            try
            {
                using (var server = new BackupServer("bob", "secret"))
                using (var dispatcher = new VirtualDiskDispatcher(Path.Combine(folder, "sockets")))
                {
                    server.Load(Path.Combine(folder, "data.txt"));
                    server.Start(address, 0, 8007);
                    dispatcher.Start();

                    RunIn(folder, null, "bob:secret@" + address + ":" + server.Port, "rollback", imageId, target);

                    Assert.Contains("No remote volumes are currently mounted", RunIn(folder, null, "l"));
                }
            }
            finally
            {
                AgentJobs.SnapshotTests.Shell("losetup -d " + target);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BadCommandLinePrintsTheUsage()
        {
            var output = Run(null, "no-such-command");

            Assert.StartsWith("Usage: mono Quanevex.exe", output);
        }

        [Fact]
        public void DeviceCommandsRefuseAMissingDevice()
        {
            var missing = "/dev/" + Guid.NewGuid().ToString("N");
            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            var snapshot = Run(null, "s", missing, target);
            var interactive = Run("w " + missing + " / /dev/null\nu\nexit\n");

            Assert.Contains("The source device does not exist.", snapshot);
            Assert.False(File.Exists(target));
            Assert.Contains(string.Format("The block device '{0}' does not exist or is invalid.", missing), interactive);
            Assert.Contains("Invalid arguments for unmount command.", interactive);
        }

        private static BackupServer Serve()
        {
            var server = new BackupServer("bob", "secret");
            server.Agents.Add(new AgentInfo { Id = Beta, DisplayName = "beta" });
            server.Agents.Add(new AgentInfo { Id = Alpha, DisplayName = "alpha" });
            server.RecoveryPoints.Add(Point(Alpha, new DateTime(2020, 1, 3), "alpha-volume"));
            server.RecoveryPoints.Add(Point(Beta, new DateTime(2020, 1, 1), "beta-old-volume"));
            server.RecoveryPoints.Add(Point(Beta, new DateTime(2020, 1, 3), "beta-new-volume"));
            server.RecoveryPoints.Add(Point(Beta, new DateTime(2020, 1, 2), "beta-mid-volume"));
            server.Start();
            return server;
        }

        private static RecoveryPointSummaryInfo Point(Guid agent, DateTime time, string volume)
        {
            var point = new RecoveryPointSummaryInfo { Id = Guid.NewGuid().ToString(), AgentId = agent, DateTimestamp = time };
            point.VolumeImageSummaries.Add(new VolumeImageSummaryInfo { Id = Guid.NewGuid().ToString(), VolumeDisplayName = volume, Size = 1048576 });
            return point;
        }

        /// <summary>
        /// Starts the tool with the given arguments, types the input (if any) and returns what it
        /// printed.
        /// </summary>
        private static string Run(string input, params string[] args)
        {
            return RunIn(AgentJobs.AgentDomain.Folder, input, args);
        }

        private static string RunIn(string folder, string input, params string[] args)
        {
            var tool = Path.Combine(AgentJobs.AgentDomain.Folder, "Quanevex.exe");
            var start = new ProcessStartInfo("mono", "\"" + tool + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                process.StandardInput.Write(input ?? string.Empty);
                process.StandardInput.Close();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("Quanevex did not end: " + output.Result);
                }

                return output.Result + error.Result;
            }
        }

        /// <summary>
        /// Runs a system tool and returns what it printed on its error output.
        /// </summary>
        private static string Execute(string tool, params string[] args)
        {
            var start = new ProcessStartInfo(tool, string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false, RedirectStandardError = true };
            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                return error;
            }
        }
    }
}
