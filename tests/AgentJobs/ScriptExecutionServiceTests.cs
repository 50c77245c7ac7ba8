using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Replay.Common.Contracts.Agents;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class ScriptExecutionServiceTests
    {
        [Fact]
        public void AScriptInTheScriptsFolderRunsWithItsParametersExported()
        {
            var scripts = CreateScriptsFolder();
            try
            {
                File.WriteAllText(
                    Path.Combine(scripts, "PreTransferScript.sh"),
                    "printf '%s|%s|%s' \"$TransferPrescriptParameter_Key\" \"$TransferPrescriptParameter_ForceBaseImage\" \"$Note\" > '" + scripts + "/out'\n");

                using (var agent = new AgentDomain(new Dictionary<string, string> { { "garnenorScriptsPath", scripts } }))
                {
                    agent.Run(() =>
                    {
                        var transfer = new TransferPrescriptParameter
                        {
                            Key = "it's",
                            ForceBaseImage = true,
                            VolumeNames = new VolumeNameCollection(),
                            TransferConfiguration = new AgentTransferConfigurationParameter(),
                            StorageConfiguration = new AgentProtectionStorageConfigurationCommon(),
                        };
                        var parameters = new Dictionary<string, object> { { "TransferPrescriptParameter", transfer }, { "Note", "$HOME `date`" } };

                        Container.Current.Resolve<IPowerShellExecutionService>().RunPowerShellScriptFromFile(ScriptName.PreTransferScript, parameters, CancellationToken.None);
                    });
                }

                Assert.Equal("it's|True|$HOME `date`", File.ReadAllText(Path.Combine(scripts, "out")));
            }
            finally
            {
                Directory.Delete(scripts, true);
            }
        }

        [Fact]
        public void AMissingScriptIsSkippedAndAFailingOneRaisesAnErrorWithItsOutput()
        {
            var scripts = CreateScriptsFolder();
            try
            {
                File.WriteAllText(Path.Combine(scripts, "PostTransferScript.sh"), "echo 'no space left' >&2\nexit 3\n");

                using (var agent = new AgentDomain(new Dictionary<string, string> { { "garnenorScriptsPath", scripts } }))
                {
                    agent.Run(() =>
                    {
                        var service = Container.Current.Resolve<IPowerShellExecutionService>();

                        service.RunPowerShellScriptFromFile(ScriptName.PreTransferScript, null, CancellationToken.None);
                        var error = Assert.Throws<PowerShellExecutionException>(
                            () => service.RunPowerShellScriptFromFile(ScriptName.PostTransferScript, null, CancellationToken.None));
                        Assert.Contains("ExitCode = 3", error.Message);
                        Assert.Contains("no space left", error.Message);
                    });
                }
            }
            finally
            {
                Directory.Delete(scripts, true);
            }
        }

        [Fact]
        public void CancellingTheTokenStopsARunningScript()
        {
            var scripts = CreateScriptsFolder();
            try
            {
                File.WriteAllText(Path.Combine(scripts, "PreTransferScript.sh"), "for i in $(seq 300); do sleep 0.1; done\n");

                using (var agent = new AgentDomain(new Dictionary<string, string> { { "garnenorScriptsPath", scripts } }))
                {
                    agent.Run(() =>
                    {
                        using (var cancellation = new CancellationTokenSource(1000))
                        {
                            var watch = Stopwatch.StartNew();
                            Assert.Throws<PowerShellExecutionException>(() => Container.Current.Resolve<IPowerShellExecutionService>()
                                .RunPowerShellScriptFromFile(ScriptName.PreTransferScript, null, cancellation.Token));
                            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), watch.Elapsed.ToString());
                        }
                    });
                }
            }
            finally
            {
                Directory.Delete(scripts, true);
            }
        }

        private static string CreateScriptsFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "scripts-" + Guid.NewGuid().ToString("N"))).FullName;
        }
    }
}
