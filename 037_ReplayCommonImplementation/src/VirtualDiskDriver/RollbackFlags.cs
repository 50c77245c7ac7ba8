namespace Replay.Common.Implementation.VirtualDiskDriver
{
    /// <summary>
    /// Represents the flags that can be given in the input to VhdmpRollback
    /// </summary>
    internal enum RollbackFlags
    {
        /// <summary>
        /// No flags specified
        /// </summary>
        None = 0,

        /// <summary>
        /// Forcibly dismounts the volume
        /// </summary>
        ForceDismount = 0x1,

        /// <summary>
        /// Does not reenable change tracking after rollback
        /// </summary>
        DoNotReenable = 0x2,

        /// <summary>
        /// Generates a new epoch ID
        /// </summary>
        SetNewEpoch = 0x4,

        /// <summary>
        /// Generates a new id for the volume
        /// </summary>
        SetNewGuid = 0x8,

        /// <summary>
        /// Forces a full rollback
        /// </summary>
        FullRecovery = 0x10,

        /// <summary>
        /// Forces an incremental rollback
        /// </summary>
        DeltaRecovery = 0x20,

        /// <summary>
        /// Takes the volume offline after rollback
        /// </summary>
        Offline = 0x40,

        /// <summary>
        /// Performs a test restore instead of actual recovery of the backup
        /// </summary>
        TestRestore = 0x80,

        /// <summary>
        /// Applies modified blocks of backup to restored VMs
        /// </summary>
        RollForward = 0x100,

        /// <summary>
        /// Unknown
        /// </summary>
        UseWritten = 0x200,

        /// <summary>
        /// Forces user mode rollback on Windows 7 and 2008R2
        /// </summary>
        ForceUserMode = 0x400,

        /// <summary>
        /// Forces kernel mode rollback
        /// </summary>
        ForceKernelMode = 0x800,

        /// <summary>
        /// Disables the filesystem drivers on the target volume
        /// </summary>
        NoFilterDrivers = 0x1000,

        /// <summary>
        /// Rolls back all blocks
        /// </summary>
        RestoreAllBlocks = 0x2000,

        /// <summary>
        /// Does not check file system
        /// </summary>
        DoNotCheckFileSystem = 0x4000
    }

}
