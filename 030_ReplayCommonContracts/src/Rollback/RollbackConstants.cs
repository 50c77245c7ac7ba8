namespace Replay.Common.Contracts.Rollback
{
    /// <summary>
    /// HRESULT-style codes returned by the rollback library; unchecked casts keep values with the
    /// high bit set as negative ints.
    /// </summary>
    public static class RollbackConstants
    {
        /// <summary>
        /// Zero means success.
        /// </summary>
        public const int ResultOk = 0;

        public const int ResultAbort = unchecked((int)0x80000007);

        /// <summary>
        /// Corresponds to error code 112, as returned from Windows.
        /// </summary>
        public const int TevoLibErrorNotEnoughSpace = unchecked((int)0x80070070);

        /// <summary>
        /// Returned when the volume being rolled back is in use.
        /// </summary>
        public const int TevoLibErrorVolumeInUse = unchecked((int)0xCAA1242F);

        /// <summary>
        /// Corresponds to error code 1236, as returned from Windows.
        /// </summary>
        public const int TevoLibErrorNetworkConnectionWasAborted = unchecked((int)0x800704D4);

        /// <summary>
        /// Corresponds to error code 121, as returned from Windows.
        /// </summary>
        public const int TevoLibErrorSemaphoreTimeout = unchecked((int)0x80070079);

        /// <summary>
        /// There was a network error in the underlying Read call.
        /// </summary>
        public const int TheDeviceDoesNotRecognizeTheCommand = unchecked((int)0x80070016);

        /// <summary>
        /// There was a network error in the NBD layer.
        /// </summary>
        public const int TheNetworkConnectionWasGracefullyClosed = unchecked((int)0x800704CA);
    }
}
