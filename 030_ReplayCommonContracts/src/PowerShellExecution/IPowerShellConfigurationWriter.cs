/*
 * Writes a PowerShell configuration object under basePath for the given operating system family,
 * processor architecture and operating system path.
 */
namespace Replay.Common.Contracts.PowerShellExecution
{
    using Replay.Common.Contracts.Metadata.System;

    public interface IPowerShellConfigurationWriter
    {
        void WriteConfiguration(
            string basePath,
            object powerShellConfiguration,
            OperatingSystemFamily operatingSystemFamily,
            ProcessorArchitecture processorArchitecture,
            string operatingSystemPath);
    }
}
