using System;
using Replay.Core.Contracts.Appliance.Ftbu;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents;
using Replay.Reporting.Contracts;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Appliance
{
    /// <summary>
    /// Interface that is used for Ftbu setup.
    /// </summary>
    public interface IFtbuApplianceService : IConfigurableService<FtbuConfiguration>
    {
        /// <summary>
        /// Raised when first-time setup is marked configured.
        /// </summary>
        event EventHandler FtbuConfigured;

        /// <summary>
        /// Gets ftbu base service address.
        /// </summary>
        Uri FtbuBaseServiceAddress { get; }

        /// <summary>
        /// Gets or sets value that indicates whether reboot is required or not.
        /// </summary>
        bool IsHostRebootRequired { get; set; }

        /// <summary>
        /// Service side of the FTBU endpoints; configuration comes through IConfigurableService of
        /// FtbuConfiguration.
        /// </summary>
        void AcceptEula();

        void MarkFtbuConfigured();

        void ForceBasicFtbuSetup(BasicFtbuSetupRequest ftbuSetupRequest);

        void EnableFtbuWeb(string physicalPath);

        void DisableFtbuWeb();

        /// <summary>
        /// Reads ftbu setup job status.
        /// </summary>
        JobStatus ReadFtbuSetupJobStatus();

        /// <summary>
        /// Gets basic ftbu setyp job's state.
        /// </summary>
        BasicFtbuSetupJobState GetBasicFtbuSetupJobState();

        /// <summary>
        /// Gets value that indicates if FTBU should run in restore mode or no.
        /// </summary>
        FtbuExecutionModeDetails GetFtbuExecutionModeDetails();

        /// <summary>
        /// Returns default provisioning plan.
        /// </summary>
        ProvisioningPlan GetDefaultProvisioningPlan();

        /// <summary>
        /// Returns custom provisioning plan based on the provided request.
        /// </summary>
        ProvisioningPlan GetCustomProvisioningPlan(ProvisioningPlanRequest request);

        /// <summary>
        /// Marks FTBU configured in restore mode.
        /// </summary>
        void MarkFtbuConfiguredInRestoreMode();
    }
}
