namespace Replay.Agent.Contracts.HyperV.Transfer
{
    using System;

    using Replay.Agent.Contracts.Transfer;

    /// <summary>
    /// Service which responds to requests for transferring HyperV virtual machines.
    /// </summary>
    public interface IHyperVTransferService : ITransferService
    {
        /// <summary>
        /// Determines if a transfer is running by the virtual machine id.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine id.</param>
        /// <returns>True if transfer is running.</returns>
        bool IsTransferRunning(Guid virtualMachineId);

        /// <summary>
        /// Keeps the session alive.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        void KeepSessionAlive(Guid snapshotSetId);

        /// <summary>
        /// Cancels the VSS snapshot creation.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine id.</param>
        void CancelSnapshot(Guid virtualMachineId);
    }
}
