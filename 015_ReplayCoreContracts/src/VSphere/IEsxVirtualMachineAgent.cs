namespace Replay.Core.Contracts.VSphere
{
    using Replay.Core.Contracts.Agents;
    using Replay.Common.Contracts.Metadata.Storage;

    /// <summary>
    /// ESX virtual machine agent interface.
    /// </summary>
    public interface IEsxVirtualMachineAgent : IProtectedAgent
    {
        /// <summary>
        /// Gets the virtual machine ID.
        /// </summary>
        /// <value>The virtual machine ID.</value>
        string VirtualMachineId { get; }

        /// <summary>
        /// Gets or sets the ESX server.
        /// </summary>
        /// <value>The ESX server.</value>
        IEsxServerAgent EsxServerAgent { get; set; }

        /// <summary>
        /// Gets the IP.
        /// </summary>
        /// <value>The ip.</value>
        string Ip { get; }

        /// <summary>
        /// Gets a value indicating whether is log truncation supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is log truncation supported; otherwise, <c>false</c>.
        /// </value>
        bool IsLogTruncationSupported { get; }

        /// <summary>
        /// Gets the volumes metadata with invalid used capacity.
        /// </summary>
        /// <returns>The list of the volumes with invalid used capacity</returns>
        VolumeNameCollection GetVolumesWithInvalidUsedCapacity();

        /// <summary>
        /// Gets the volumes residing on nfs device.
        /// </summary>
        /// <returns>Volumes residing on nfs device.</returns>
        VolumeNameCollection GetVolumesResidingOnNfs();
    }
}
