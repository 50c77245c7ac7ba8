using System.Threading;

namespace Replay.Agent.Implementation.Utilities
{
    /// <summary>
    /// A class that defines the internal state of the agent.
    /// </summary>
    public static class AgentState
    {
        #region Private fields

        /// <summary>
        /// Polling interval in milliseconds for WaitUntilNotBusy.
        /// </summary>
        private const int TimeToWaitUntilNotBusy = 500;

        /// <summary>
        /// Plain static flags with no lock or volatile, so a thread may see a change late; the
        /// state is shared by the whole process.
        /// </summary>
        private static bool _isInTransfer;
        private static bool _isInRollback;

        #endregion

        #region Public methods

        /// <summary>
        /// Gets value that indicates whether agent currently in transfer or in rollback.
        /// </summary>
        public static bool IsBusy => _isInRollback || _isInTransfer;

        /// <summary>
        /// Reset agent state.
        /// </summary>
        public static void Reset()
        {
            _isInRollback = false;
            _isInTransfer = false;
        }

        /// <summary>
        /// Marks agent as in-rollback mode.
        /// </summary>
        public static void StartRollback()
        {
            _isInRollback = true;
        }

        /// <summary>
        /// Marks agent as not in-rollback mode.
        /// </summary>
        public static void EndRollback()
        {
            _isInRollback = false;
        }

        /// <summary>
        /// Marks agent as in-transfer mode.
        /// </summary>
        public static void StartTransfer()
        {
            _isInTransfer = true;
        }

        /// <summary>
        /// Marks agent as not in-transfer mode.
        /// </summary>
        public static void EndTransfer()
        {
            _isInTransfer = false;
        }

        /// <summary>
        /// Makes thread to sleep until agent state becomes not-busy.
        /// </summary>
        public static void WaitUntilNotBusy()
        {
            // Has no timeout: if the end call for a started transfer or rollback never runs, this
            // loops forever.
            while ( IsBusy )
            {
                Thread.Sleep( TimeToWaitUntilNotBusy );
            }
        }

        #endregion
    }
}
