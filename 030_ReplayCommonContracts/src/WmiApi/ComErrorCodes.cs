namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Contains constants for some COM errors (HRESULT values). More details can be found here: 
    /// https://msdn.microsoft.com/en-us/library/cc231199.aspx
    /// </summary>
    /// <remarks>
    /// Note: the corresponding constants in the ComErrorCodes enumeration are well-known constants for HRESULT values 
    /// mentioned in https://msdn.microsoft.com/en-us/library/cc231198.aspx and
    /// https://msdn.microsoft.com/en-us/library/cc231199.aspx
    /// </remarks>
    public static class ComErrorCodes
    {
        /// <summary>
        /// HRESULTs are declared as uint because their high bit is set. COMException.ErrorCode is
        /// an int, so compare with an unchecked cast, e.g. unchecked((uint)ex.ErrorCode) ==
        /// RPCFailed.
        /// </summary>
        public const uint RPCServiceNotFound = 0x800706BA;
        public const uint RPCServiceNotStarted = 0x80070422;
        public const uint RPCFailed = 0x800706BE;
        public const uint RPCConnectionFailed = 0x800706D9;
        public const uint RPCDisconnected = 0x80010108;
        public const uint RPCExecutionFailed = 0x80080005;
        public const uint RPCNotEnoughStorageAvailable = 0x80070008;
    }
}
