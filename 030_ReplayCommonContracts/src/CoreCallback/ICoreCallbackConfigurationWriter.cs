/*
 * Writes a core callback configuration under a base path for a given OS family, processor
 * architecture and OS path.
 */
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.CoreCallback
{
    public interface ICoreCallbackConfigurationWriter
    {
        void WriteConfiguration(string basePath, object coreCallbackServiceConfiguration, OperatingSystemFamily operatingSystemFamily, ProcessorArchitecture processorArchitecture, string operatingSystemPath);
    }
}
