namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// User friendly description of status after calling check repository service state.
    /// </summary>
    public enum TargetMachineState
    {
        /// <summary>
        /// Initial state
        /// </summary>
        Unknown,

        /// <summary>
        /// Default service present but given credentials are invalid.
        /// </summary>
        ServicePresentCredentialsInvalid,

        /// <summary>
        /// Default service present and valid credentials.
        /// </summary>
        ServicePresentDefaultCredentialsValid,

        /// <summary>
        /// Admin credentials present (*\administrator)
        /// </summary>
        ServicePresentAdminCredentialsValid,

        /// <summary>
        /// Non-privileged user credentials present, requires verification of membership in administrator group.
        /// </summary>
        ServicePresentCustomCredentialsValid,

        /// <summary>
        /// Service not installed on the remote machine
        /// </summary>
        ServiceAbsent,

        /// <summary>
        /// Service is running but repository is corrupted.
        /// </summary>
        ServiceCorrupted,

        /// <summary>
        /// Service installation on target machine is in progress.
        /// </summary>
        ServiceInstallationRunning
    }
}
