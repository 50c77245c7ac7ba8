/*
 * Declares the client contract for protecting Hyper-V virtual machines at volume and file level.
 * Volumes are protected and unprotected through request objects, and single files through a path.
 * Groups of volume files can be paused, resumed, unprotected or verified. The interface also
 * carries power control by machine id: shutdown, with a cached variant, and power-on. As in the
 * other agent clients here, each call has a Start-prefixed Task twin.
 */
namespace Replay.Agent.Client
{
    using System.Threading.Tasks;
    using WCFClientBase;

    public interface IHyperVProtectionManagementAgentClient
    {
        void ResetConnection();

        /// <summary>
        /// Takes a VolumesProtectionRequest and returns a ProtectedVolumesCollection. Undoing this
        /// uses a separate request type, VolumesUnprotectRequest, not the same request.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection ProtectVirtualMachineVolumes(
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        Task<Replay.Agent.Contracts.HyperV.Protection.ProtectedVolumesCollection> StartProtectVirtualMachineVolumes(
            Replay.Agent.Contracts.HyperV.Protection.VolumesProtectionRequest request);

        /// <summary>
        /// Volume information is requested through its own VolumesInformationRequest and returned
        /// as a VirtualMachineVolumesCollection, separately from the protection call above.
        /// </summary>
        Replay.Agent.Contracts.HyperV.Protection.VolumeInfo.VirtualMachineVolumesCollection
            GetVirtualMachineVolumesInformation(
                Replay.Agent.Contracts.HyperV.Protection.VolumeInfo.VolumesInformationRequest request);

        Task<Replay.Agent.Contracts.HyperV.Protection.VolumeInfo.VirtualMachineVolumesCollection>
            StartGetVirtualMachineVolumesInformation(
                Replay.Agent.Contracts.HyperV.Protection.VolumeInfo.VolumesInformationRequest request);

        /// <summary>
        /// ProtectFile and UpdateProtectedFile both take a plain path and return a FileIdInfo. This
        /// makes them the only calls here that address a single file rather than a collection.
        /// </summary>
        Replay.Common.Contracts.Virtualization.HyperV.FileIdInfo ProtectFile(
            string path);

        Task<Replay.Common.Contracts.Virtualization.HyperV.FileIdInfo> StartProtectFile(
            string path);

        Replay.Common.Contracts.Virtualization.HyperV.FileIdInfo UpdateProtectedFile(
            string path);

        Task<Replay.Common.Contracts.Virtualization.HyperV.FileIdInfo> StartUpdateProtectedFile(
            string path);

        void UnprotectVirtualMachineVolumes(
            Replay.Agent.Contracts.HyperV.Protection.VolumesUnprotectRequest request);

        Task StartUnprotectVirtualMachineVolumes(
            Replay.Agent.Contracts.HyperV.Protection.VolumesUnprotectRequest request);

        /// <summary>
        /// Pause and Resume take the same VolumeFilesCollection type, so the collection passed to
        /// pause can be handed back unchanged to resume.
        /// </summary>
        void PauseVolumesFilesProtection(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task StartPauseVolumesFilesProtection(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        void ResumeVolumesFilesProtection(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task StartResumeVolumesFilesProtection(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);
        /// <summary>
        /// Shutdown returns a response object, while PowerOnVirtualMachine returns nothing. Only
        /// shutdown therefore has an outcome to read and a cached form.
        /// </summary>
        Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineShutdownResponse 
            ShutdownVirtualMachine(
                string machineId);
        Task<Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineShutdownResponse> 
            StartShutdownVirtualMachine(
                string machineId);
        /// <summary>
        /// Takes the machine id plus the ETag the caller already holds, and wraps the shutdown
        /// response in CachedResponse.
        /// </summary>
        CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineShutdownResponse>
            CachedShutdownVirtualMachine(
                string machineId,
                string knownETag);
        Task<CachedResponse<Replay.Common.Contracts.Virtualization.HyperV.HyperVVirtualMachineShutdownResponse>> 
            StartCachedShutdownVirtualMachine(
                string machineId,
                string knownETag);
        void PowerOnVirtualMachine(
            string machineId);
        Task StartPowerOnVirtualMachine(
            string machineId);

        /// <summary>
        /// Unprotects by VolumeFilesCollection, whereas UnprotectVirtualMachineVolumes above works
        /// from a VolumesUnprotectRequest.
        /// </summary>
        void UnprotectVolumeFiles(Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task StartUnprotectVolumeFiles(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Returns no value, so the caller learns nothing beyond completion or an exception.
        /// </summary>
        void VerifyVolumeFilesProtected(Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);

        Task StartVerifyVolumeFilesProtected(
            Replay.Common.Contracts.Virtualization.HyperV.VolumeFilesCollection volumeFiles);
        
    }
}
