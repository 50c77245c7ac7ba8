using Replay.Common.Contracts.Virtualization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Interface for exchanging information between a master core and a virtualized slave core
    /// during configuration export.
    /// </summary>
    public interface IConfigurationExportJob : IChildBackgroundJob
    {
        /// <summary>
        /// Sets the setup status on the remote host to match the specified status.
        /// </summary>
        void UpdateStatus(ConfigurationSetupStatus configurationSetupStatus);
    }
}
