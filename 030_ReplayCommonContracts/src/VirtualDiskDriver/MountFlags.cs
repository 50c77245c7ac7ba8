using System;


namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// Flags for volume mount.
    /// </summary>
    [Flags]
    public enum MountFlags
    {
        /// <summary>
        /// Normal read-only mount.
        /// </summary>
        None = 0,

        /// <summary>
        /// Writable mount.
        /// </summary>
        Writable = 1,

        /// <summary>
        /// Unwritten mount.
        /// </summary>
        Unwritten = 2,

        /// <summary>
        /// Assume the volume is behind the target.
        /// </summary>
        DeltaRecovery = 4,

        /// <summary>
        /// Apply pending pro-forma writes instead of filling with zeroes.
        /// </summary>
        RollForward = 8,

        /// <summary>
        /// Retrieve data written to the virtual drive during mount instead of ignoring it. Cannot combine this flag with the unwritten flag.
        /// </summary>
        RetrieveWrittenTo = 16,

        /// <summary>
        /// Forces v-Stor mount if it is defined in Config.
        /// Intended for internal usage, in particular, for Persist/Preview.
        /// cannot be used outside Driver/Replay context, and cannot be combined with the unwritten and retrieve re-write flags.
        /// </summary>
        ForceVStor = 32768,

        /// <summary>
        /// This mount is local to drive machine and should be avoided in remote mount operations.
        /// Intended for internal usage, in particular, for Recover as vSphere/vHost VM.
        /// cannot be used outside Driver/Replay context, and cannot be combined, or used together with No-CBT flag.
        /// </summary>
        LocalMount = 32,

        /// <summary>
        /// Mount as a Virtual Machine Export, relevant only on Server, and is used by webapi applications.
        /// </summary>
        VirtualMachineExportMount = 64,

        /// <summary>
        /// Mount for fast rollback.
        /// </summary>
        RollbackMount = 128,

        /// <summary>
        /// Mount for preliminary validation if recovery point is attachable.
        /// </summary>
        AttachabilityCheckMount = 256,

        /// <summary>
        /// Mount for preliminary validation if recovery point is mountable.
        /// </summary>
        MountabilityCheckMount = 512,

        /// <summary>
        /// Mount for checking agent recovery points.
        /// </summary>
        CheckAgentRecoveryPointsMount = 1024,

        /// <summary>
        /// Mount without any assigned drive letter or mount location.
        /// </summary>
        DoNotMountToSystem = 2048,

        /// <summary>
        /// Flag to mount the cloud snapshot volume(Read Only)
        /// </summary>
        ReadOnlyCloud = 4096,

        /// <summary>
        /// Flag to mount the cloud snapshot volume(Writable)
        /// </summary>
        WritableCloud = 8192,

        /// <summary>
        /// Flag to mount the cloud snapshot volume(Retrieve written to)
        /// </summary>
        RetrieveWrittenToCloud = 16384,

        // The flags below are those of the Linux virtual disk service, which takes them in 16
        // bits; they share bit values with the flags above, which only the Windows driver reads.

        /// <summary>
        /// Read-only mount.
        /// </summary>
        ReadOnly = 2,

        /// <summary>
        /// Mount of the whole volume image as a volume.
        /// </summary>
        Volume = 4,

        /// <summary>
        /// Writable mount over the image's differential data.
        /// </summary>
        DifferentialRw = 8,

        /// <summary>
        /// Read-only mount over the image's differential data.
        /// </summary>
        DifferentialRo = 16,

        /// <summary>
        /// Writable volume mount over the image's differential data.
        /// </summary>
        VolumeDifferentialRw = 32,

        /// <summary>
        /// Mount made for a virtual machine.
        /// </summary>
        VmMounting = 64,

        /// <summary>
        /// Keep the volume group of an LVM volume as it is.
        /// </summary>
        PreserveVolumeGroup = 128,

        /// <summary>
        /// Attach the image as a network block device.
        /// </summary>
        NbdDevice = 256,

        /// <summary>
        /// Export the image as raw data.
        /// </summary>
        ExportRaw = 512,

        /// <summary>
        /// Attach the image without mounting its file system.
        /// </summary>
        DryMount = 1024,

        /// <summary>
        /// Keep a persistent cache of the read data.
        /// </summary>
        EnablePersistantCache = 2048,

        /// <summary>
        /// Keep a persistent cache that is seeded lazily (WAN-optimized).
        /// </summary>
        EnablePersistantCacheLazySeeding = 4096,

        /// <summary>
        /// Seed the cache lazily.
        /// </summary>
        LazySeedingEnabled = 8192,

        /// <summary>
        /// Update the cache lazily.
        /// </summary>
        LazyUpdateEnabled = 16384,

        /// <summary>
        /// Keep a failover file.
        /// </summary>
        EnableFailoverFile = 32768
    }
}
