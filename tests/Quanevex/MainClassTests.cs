using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Server;
using Xunit;

namespace Replay.Tests.Quanevex
{
    /// <summary>
    /// Runs the mount tool as its own program, from the folder it is copied to, against a backup
    /// server on 127.0.0.1.
    /// </summary>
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
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "Quanevex.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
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
    }
}
