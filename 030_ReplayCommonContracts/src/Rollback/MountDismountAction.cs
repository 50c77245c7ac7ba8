/*
 * Members have explicit numbers and mostly form success/failure pairs with an odd success value
 * and the next even failure value, for example MountSucceeded 1 and MountFailed 2. The values 15
 * to 22 are the "Back" variants for mount, attach, SQL start and take-offline. UnspecifiedAction
 * 23 and MailStoreAlreadyDismounted 24 break the pattern, and Oracle pairs follow at 25 to 32.
 */
namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// Which process called into AppStorageRepository which caused
    /// a volume to be mounted or dismounted. 
    /// </summary>
    public enum MountDismountAction
    {
        Unknown = 0,

        MountSucceeded = 1,

        MountFailed = 2,

        DismountSucceeded = 3,

        DismountFailed = 4,

        AttachSucceeded = 5,

        AttachFailed = 6,

        DetachSucceeded = 7,

        DetachFailed = 8,

        SqlStartSucceeded = 9,

        SqlStartFailed = 10,

        SqlStopSucceeded = 11,

        SqlStopFailed = 12,

        TakeOfflineSucceeded = 13,

        TakeOfflineFailed = 14,

        MountBackSucceeded = 15,

        MountBackFailed = 16,

        AttachBackSucceeded = 17,

        AttachBackFailed = 18,

        SqlStartBackSucceeded = 19,

        SqlStartBackFailed = 20,

        TakeOfflineBackSucceeded = 21,

        TakeOfflineBackFailed = 22,

        UnspecifiedAction = 23,

        MailStoreAlreadyDismounted = 24,

        OracleServiceStartSucceeded = 25,

        OracleServiceStartFailed = 26,

        OracleServiceStopSucceeded = 27,

        OracleServiceStopFailed = 28,

        OracleDatabaseStartSucceeded = 29,

        OracleDatabaseStartFailed = 30,

        OracleDatabaseStopSucceeded = 31,

        OracleDatabaseStopFailed = 32
    }
}
