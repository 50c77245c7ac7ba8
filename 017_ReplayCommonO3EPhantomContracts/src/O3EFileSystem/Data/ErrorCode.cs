namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// From O3EFileSystem/Data/Client/ErrorCode.h<br/>
    /// The ErrorCode enumeration lists all the explicit error values the filesystem
    /// can return. The codes are derived from the equivalent POSIX error codes. These
    /// codes are returned by the Error method.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Values are implicit and sequential from zero, so inserting a member shifts every later
        /// code; the order must match the native error list exactly.
        /// </summary>
        Ok,
        NoMemory,
        NotImplemented,
        Access,
        Argument,
        Permission,
        Generic,
        NoSuchFile,
        InProgress,
        Busy,
        NowUnavailable,
        NotDirectory,
        NoSpace,
        NoData,
        Exists,
        ReadOnly,
        IsDirectory,
        FileNumber,
        TooManyOpen,
        PluginVersion,
        ServerVersion,
        NoSuchDevice,
        BadFileHandle,
        IOError,
        DirNotEmpty,
        DeviceDisabledOrDown,
        BrokenPipe,
        ConnectionRefused,
        HostIsDown,
        OpTimeout,
        ConnectionResetByPeer,
        ConnectionAborted,
        HostUnreachable,
        NetworkDown,
        NetworkUnreachable,
        NetworkDroppedConnection,
        OpCancelled,
        OpAborted,
        NoBufferSpace,
        ServiceDown,
        InvalidIPAddress,
        ConnectionLimit,
        ScidNotSpecified,
        FileIsInUse,
        ExistDeletePending,
        TooManyContainers,
        ExistNonRDAContainer,
        LoginFailed,
        /// <summary>
        /// Max is a count sentinel, not an error; keep it last so it equals the number of real
        /// codes.
        /// </summary>
        Max,

        // The names below are the same codes under the engine's own names.
        OK = Ok,
        Cancelled = OpCancelled,
        NotFound = NoSuchFile,
        NoSuchFileOrDirectory = NoSuchFile,
        IO = IOError,
        Stopped = OpAborted,
        P_ACCESS_DENIED = Access,
        API_LOGIN_FAILED = LoginFailed,
        API_DEVICE_EXISTS = Exists,
        API_DEVICE_NOT_EXIST = NoSuchDevice,
        SecondaryNotAvailable = NowUnavailable,
    }
}
