namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Collections.Generic;

    using DvmCompatibility;

    /// <summary>
    /// Records read from a repository failed their integrity check; the results say which and how.
    /// </summary>
    [Serializable]
    public class O3EIntegrityCheckException : Exception
    {
        public O3EIntegrityCheckException(string message, IList<RecordCheckResult> checkResults)
            : base(message)
        {
            CheckResults = checkResults;
        }

        public IList<RecordCheckResult> CheckResults { get; private set; }
    }
}
