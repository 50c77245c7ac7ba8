using System;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Low bits hold state flags; IsCSV sits in the high word, so combined values keep it apart
    /// from the states.
    /// </summary>
    [Flags]
    public enum VolumeStateFlags: uint
    {
        None = 0,
        Enabled = 0x00000001,
        Clean = 0x00000002,
        Restoring = 0x00000004,
        RestoreInit = 0x00000008,
        DeltaPrepare = 0x00000010,
        IsCSV = 0x00010000
    }

    /// <summary>
    /// A bit mask selecting which fields a set operation applies; several may be combined.
    /// </summary>
    [Flags]
    public enum SetVolumeInformationFlags: uint
    {
        /// <summary>
        /// Seems like this one is used to set a new GUID for since the current volume is dirty.
        /// </summary>
        SetNewGuid = 0x00000001,

        /// <summary>
        /// Sets the new epoch number to a given value.
        /// </summary>
        SetEpochNumber = 0x00000002,
        
        /// <summary>
        /// Used to save the last epoch number from restored volume.
        /// </summary>
        SetRestoredEpoch = 0x00000004,

        /// <summary>
        /// Sets new clean flag and clear all previous flags. driverData->flags
        /// </summary>
        SetCleanVolume = 0x00000008,

        /// <summary>
        /// Does seem to set the "path" variable used to find the "changelog" by default.
        /// </summary>
        SetLogFile = 0x00000010,

        /// <summary>
        /// Set previous epoch. Cleans restoreInit, and restoring flags if restoring was completed.
        /// </summary>
        SetPreviousEpoch = 0x00000020,

        /// <summary>
        /// Sets the Dirty volume flag.
        /// </summary>
        SetDirtyVolume = 0x00000040
    }
}
