/*
 * Status codes returned by IBsCtl operations. The low values share their numbers with standard
 * Linux errno codes, for example 12 with ENOMEM and 22 with EINVAL. Values 188 to 199 are
 * driver-specific results.
 */
namespace Replay.Common.Implementation.Drivers
{
    public enum BlockSnapCodes
    {
        Success = 0,
        NoPermissons = 1,
        NoEntry = 2,
        NotSuitable = 6,
        MultiplyRequest = 7,
        NoMemory = 12,
        DeviceBusy = 16,
        AlreadyExist = 17,
        NoDevice = 19,
        InvalidArgument = 22,
        OutOfSpace = 28,
        // Blocksnap application specific errors
        VersionMismatch = 188,
        SnapshotInProgress = 189,
        NoSnapshot = 190,
        Dirty = 191,
        HasMappedDataStore = 192,
        NotAllocated = 193,
        ChangeLogNotMaped = 194,
        DatastoreLogNotMaped = 195,
        ChangeLogFull = 196,
        MetadataNotMaped = 197,
        EndOfBitmapReached = 198,
        DatastoreWrongSize = 199,
    }
}
