using System.Globalization;

namespace Replay.Agent.Management.Rollback
{
    /// <summary>
    /// Messages of the rollback management service; {0} is the name of the refused operation.
    /// </summary>
    public static class RollbackManagementLocalization
    {
        public static CultureInfo Culture { get; set; }

        public static string TransferAlreadyRunningMessage
        {
            get { return "Cannot start the {0} operation because a transfer is in progress."; }
        }

        public static string RollbackAlreadyRunningMessage
        {
            get { return "Cannot start the {0} operation because a rollback is in progress."; }
        }

        public static string RemountOperationAlreadyRunningMessage
        {
            get { return "Cannot start the {0} operation because a database remount is in progress."; }
        }

        public static string ReplayEngineAddressIsNotSpecified
        {
            get { return "The address of the replay engine is not specified."; }
        }
    }
}
