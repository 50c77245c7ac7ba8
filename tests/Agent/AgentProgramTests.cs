using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Replay.Agent.Client;
using WCFClientBase;
using Xunit;

namespace Replay.Tests.Agent
{
    // The agents that these tests start write to one log beside the program, and each waits there for its start.
    [Collection(nameof(AgentProgramTests))]
    public class AgentProgramTests
    {
        internal const int SigInt = 2;
        private const int SigUsr1 = 10;

        private const string StartedLine = "Replay.Agent.Service.Agent Agent started";
        private const string StoppedLine = "Replay.Agent.Service.Agent Agent stopped";

        // A first start makes the agent's certificates, which takes a while.
        private static readonly TimeSpan StartTimeout = TimeSpan.FromMinutes(3);
        private static readonly TimeSpan StopTimeout = TimeSpan.FromMinutes(1);

        [Fact]
        public void StartsAnswersItsClientAndStopsOnSigint()
        {
            RunAgent(SigInt, (address, registry) =>
            {
                var client = new AgentClient(address);
                client.TimeoutSettings = new ClientTimeoutSettings { ConnectionTimeout = TimeSpan.FromSeconds(30), ReadWriteTimeout = TimeSpan.FromSeconds(30) };
                var id = client.ApplicationIdManagement.GetId();

                // The id that the agent made and keeps in its registry key.
                Assert.NotEqual(Guid.Empty, id);
                var stored = Path.Combine(registry, "LocalMachine", "software", "ralridor", "agent", "applicationid", "values.xml");
                Assert.Contains(id.ToString(), File.ReadAllText(stored));
            });
        }

        [Fact]
        public void StopsOnSigusr1WhenNoWorkIsRunning()
        {
            RunAgent(SigUsr1, (address, registry) => { });
        }

        [DllImport("libc", EntryPoint = "kill", SetLastError = true)]
        private static extern int Kill(int pid, int signal);

        /// <summary>
        /// Starts the agent from the build output beside the tests, with its own configuration, a
        /// fresh home (certificates) and registry, and a free port; sends the signal once it runs.
        /// </summary>
        internal static void RunAgent(int signal, Action<Uri, string> whileRunning)
        {
            var directory = AgentJobs.AgentDomain.Folder;
            var home = Path.Combine(Path.GetTempPath(), "agent-test-" + Guid.NewGuid().ToString("N"));
            var registry = Path.Combine(home, "registry");
            var port = FreePort();
            var log = Path.Combine(directory, "logs", "AppRecovery.log");
            var logStart = File.Exists(log) ? new FileInfo(log).Length : 0;

            // The port as the installer leaves it: a parameter under the agent's key in Mono's registry.
            var parameters = Path.Combine(registry, "LocalMachine", "software", "ralridor", "agent", "installerparameters");
            Directory.CreateDirectory(parameters);
            File.WriteAllText(Path.Combine(parameters, "values.xml"), "<values><value name=\"Port\" type=\"int\">" + port + "</value></values>");

            var startInfo = new ProcessStartInfo("mono", "ReplayAgentService.exe /debug") { WorkingDirectory = directory, UseShellExecute = false };
            startInfo.EnvironmentVariables["HOME"] = home;
            startInfo.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(home, ".config");
            startInfo.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;

            var agent = Process.Start(startInfo);
            try
            {
                var deadline = DateTime.UtcNow + StartTimeout;
                while (!ReadLog(log, logStart).Contains(StartedLine))
                {
                    Assert.False(agent.HasExited || DateTime.UtcNow > deadline, "The agent did not start:\n" + ReadLog(log, logStart));
                    Thread.Sleep(500);
                }

                whileRunning(new Uri("https://127.0.0.1:" + port + "/ralridor/api/agent/"), registry);

                // The agent takes the signals over only after it has logged that it started.
                while (!Catches(agent, signal))
                {
                    Assert.False(agent.HasExited || DateTime.UtcNow > deadline, "The agent does not catch signal " + signal + ".");
                    Thread.Sleep(100);
                }

                Assert.Equal(0, Kill(agent.Id, signal));
                Assert.True(agent.WaitForExit((int)StopTimeout.TotalMilliseconds), "The agent did not stop.");
                Assert.Equal(0, agent.ExitCode);
                Assert.Contains(StoppedLine, ReadLog(log, logStart));
            }
            finally
            {
                if (!agent.HasExited)
                {
                    agent.Kill();
                    agent.WaitForExit();
                }

                agent.Dispose();
                Directory.Delete(home, true);
                // The listener's certificate for this port, made beside the library.
                File.Delete(Path.Combine(directory, port + ".cer"));
                File.Delete(Path.Combine(directory, port + ".key"));
            }
        }

        private static bool Catches(Process process, int signal)
        {
            foreach (var line in File.ReadAllLines("/proc/" + process.Id + "/status"))
            {
                if (line.StartsWith("SigCgt:", StringComparison.Ordinal))
                {
                    return (Convert.ToUInt64(line.Substring("SigCgt:".Length).Trim(), 16) & (1UL << (signal - 1))) != 0;
                }
            }

            return false;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// The log beside the programs is shared with earlier runs: only what was written after
        /// <paramref name="start"/> is read.
        /// </summary>
        private static string ReadLog(string log, long start)
        {
            if (!File.Exists(log))
            {
                return string.Empty;
            }

            using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var reader = new StreamReader(stream))
            {
                stream.Seek(Math.Min(start, stream.Length), SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }
    }
}
