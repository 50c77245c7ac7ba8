using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Replay.Agent.Implementation.Transfer.SelfBackup;
using Replay.Common.Containers.Implementation.Collections;
using Xunit;

namespace Replay.Tests.Quanevex
{
    [Collection(AgentJobs.SnapshotTests.LoopVolumes)]
    public class RollbackSnapshotAgentTests
    {
        private const int BlockSize = 8192;

        [Theory]
        [InlineData(1536)]
        [InlineData(1000)]
        public void AnAgentBackupOfMoreThan1024BlocksIsWrittenOntoTheDeviceByteForByte(int deviceBlocks)
        {
            var folder = Path.Combine(Path.GetTempPath(), "rsa-" + Guid.NewGuid().ToString("N"));
            var snapshot = Path.Combine(folder, "backups", "vol", "3");
            Directory.CreateDirectory(snapshot);
            const int blocks = 1536;
            var data = new byte[blocks * BlockSize];
            new Random(7).NextBytes(data);

            // A base backup as the agent leaves it: the volume's bytes, its block bitmap and metadata.
            File.WriteAllBytes(Path.Combine(snapshot, "snapshot.bin"), data);
            var bitmap = new SparseBitmap(blocks, BlockSize);
            bitmap.SetRange(0, blocks, true);
            using (var stream = File.Create(Path.Combine(snapshot, "bitmap.bin")))
            {
                bitmap.Save(stream);
            }

            using (var stream = File.Create(Path.Combine(snapshot, "snapshot-metadata.bin")))
            {
                new SnapshotMetadata { Epoch = 3, LinuxDeviceNameOrWindowsLabel = "vol" }.Save(stream);
            }

            var disk = Path.Combine(folder, "disk.img");
            File.WriteAllBytes(disk, new byte[deviceBlocks * BlockSize]);
            var device = Run("losetup", "-f --show " + disk, null).Trim();
            string output;
            try
            {
                output = Run("mono", Tool(folder) + " rsa " + snapshot + " " + device, folder);
            }
            finally
            {
                Run("losetup", "-d " + device, null);
            }

            Assert.DoesNotContain("Failed", output);
            Assert.Equal(data.Take(deviceBlocks * BlockSize), File.ReadAllBytes(disk));
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The tool beside the tests, with its own copy of the configuration in which loop devices
        /// are supported.
        /// </summary>
        private static string Tool(string folder)
        {
            var directory = AgentJobs.AgentDomain.Folder;
            var configuration = XDocument.Load(Path.Combine(directory, "Quanevex.exe.config"));
            configuration.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", "unsupportedDevices"), new XAttribute("value", "ram, sr, nbd")));
            configuration.Save(Path.Combine(folder, "Quanevex.exe.config"));
            File.Copy(Path.Combine(directory, "Quanevex.exe"), Path.Combine(folder, "Quanevex.exe"));
            return Path.Combine(folder, "Quanevex.exe");
        }

        /// <summary>
        /// The tool copied to a folder finds its libraries beside the tests, and keeps the snapshot
        /// module's state in that folder.
        /// </summary>
        private static string Run(string program, string arguments, string toolFolder)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = AgentJobs.AgentDomain.Folder };
            if (toolFolder != null)
            {
                start.EnvironmentVariables["MONO_PATH"] = AgentJobs.AgentDomain.Folder;
                start.EnvironmentVariables["BSCTL_STATE_DIR"] = Path.Combine(toolFolder, "bsctl");
            }

            using (var process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(60000), program + " did not end");
                Assert.True(process.ExitCode == 0, program + " failed: " + output + error.Result);
                return output;
            }
        }
    }
}
