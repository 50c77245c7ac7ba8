namespace Replay.Common.Implementation.CoreCallback
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    using Replay.Common.Contracts.CoreCallback;
    using Replay.Common.Contracts.Diagnostics;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.System;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Implementation.Utilities;
    using Replay.Logging;

    /// <summary>
    /// Writes the file of CoreCallback service configuration for the files extended on e2v/p2v/v2v etc.
    /// </summary>
    public class CoreCallbackConfigurationWriter : ICoreCallbackConfigurationWriter
    {
        /// <summary>
        /// The path of the REGHIVE of the SOFTWARE OS.
        /// </summary>
        private const string SoftwareRegistryHivePath = @"System32\config\SOFTWARE";

        /// <summary>
        /// The registry key path of the Agent.
        /// </summary>
        private const string AgentRegistrySettingsKeyPath = @"RalriDor\Agent";

        /// <summary>
        /// The name of the CoreCallback service in the configuration file.
        /// </summary>
        private const string CoreCallbackServiceConfigurationName = "CoreCallbackService";

        /// <summary>
        /// The post-processor of p2v/v2v.
        /// </summary>
        private readonly IP2VPostprocessor _postprocessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreCallbackConfigurationWriter"/> class.
        /// </summary>
        /// <param name="postprocessor">The postprocessor.</param>
        public CoreCallbackConfigurationWriter(IP2VPostprocessor postprocessor)
        {
            this._postprocessor = postprocessor;
        }

        /// <summary>
        /// Writes the CoreCallback configuration.
        /// </summary>
        /// <param name="basePath">The base path of restored operating system.</param>
        /// <param name="coreCallbackServiceConfiguration">The CoreCallback service configuration.</param>
        /// <param name="operatingSystemFamily">The family of operating system of the application's agent.</param>
        /// <param name="processorArchitecture">The processor architecture of  the application's agent.</param>
        /// <param name="operatingSystemPath">The operating system path of the application's agent.</param>
        public void WriteConfiguration(
            string basePath, 
            object coreCallbackServiceConfiguration, 
            OperatingSystemFamily operatingSystemFamily,
            ProcessorArchitecture processorArchitecture, 
            string operatingSystemPath)
        {
            // Path.GetFileName takes the last segment of the OS path, so "C:\Windows" gives
            // "Windows"; trailing separators are trimmed first, since they would give an empty
            // string. The fallback covers only a null path. The fallback is the enum member name "Windows", not a
            // resolved folder path.
            var windowsDirectoryName = Path.GetFileName(operatingSystemPath?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)) ?? Environment.SpecialFolder.Windows.ToString();
            // The hive path is built relative to the restored system, e.g.
            // "Windows\System32\config\SOFTWARE", and basePath is passed separately so the
            // postprocessor can root it under the mounted image rather than the running host.
            this._postprocessor.WriteRestoredAgentRegistrySettings(
                basePath,
                AgentRegistrySettingsKeyPath,
                Path.Combine(windowsDirectoryName, SoftwareRegistryHivePath),
                CoreCallbackServiceConfigurationName,
                coreCallbackServiceConfiguration,
                operatingSystemFamily,
                processorArchitecture);
        }
    }
}
