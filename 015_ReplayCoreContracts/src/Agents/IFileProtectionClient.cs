using Replay.Agent.Contracts.HyperV.Protection;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the external controller which allows interaction with Agent agent used for file protection (Hyper-V).
    /// </summary>
    public interface IFileProtectionClient
    {
        /// <summary>
        /// Protects file.
        /// </summary>
        /// <param name="path">Path to the file to protect.</param>
        FileIdInfo ProtectFile(string path);

        /// <summary>
        /// Unprotects Volumes specified in <see cref="VolumesUnprotectRequest"/>
        /// </summary>
        /// <param name="request">Parameters of Volumes to unprotect</param>
        void UnprotectVirtualMachineVolumes(VolumesUnprotectRequest request);

        /// <summary>
        /// After a snapshot cycle, the support or recovery team may replace files on the core. When this happens, the
        /// associated volume cannot be rolled back using the snapshot feature. To work around this issue, use this method
        /// to update tracking of the file by Agent.
        /// </summary>
        /// <param name="path">Path to the file to update.</param>
        FileIdInfo UpdateProtectedFile(string path);

        /// <summary>
        /// Pauses protection for the specified <see cref="VolumeFilesCollection"/>.
        /// </summary>
        /// <param name="volumeFiles">The volume files.</param>
        void PauseProtection(VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Resumes protection for specified <see cref="VolumeFilesCollection"/>.
        /// </summary>
        /// <param name="volumeFiles">The volume files.</param>
        void ResumeProtection(VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Unprotects volume files specified in <see cref="VolumeFilesCollection"/>
        /// </summary>
        /// <param name="volumeFiles">The volume files.</param>
        void UnprotectVolumeFiles(VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Verifies specified <see cref="VolumeFilesCollection"/> are protected.
        /// </summary>
        /// <param name="volumeFiles">The volume files.</param>
        void VerifyVolumeFilesProtected(VolumeFilesCollection volumeFiles);
    }
}
