namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// The O3EServiceDeployMode enum.  Determines how to deploy the O3E service on remote server.
    /// </summary>
    public enum O3EServiceDeployMode
    {
        /// <summary>
        /// Clean installation, no existing O3E service present.
        /// </summary>
        CleanInstall,

        /// <summary>
        /// For upgrades, which can instead perform a reinstall procedure preserving all service chores. 
        /// </summary>
        ReinstallWithDataLoss,

        /// <summary>
        /// For upgrades, which perform a reinstall procedure preserving all service chores and application data.
        /// </summary>
        UpgradeWithDataSaving,
    }
}
