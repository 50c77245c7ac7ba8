/*
 * Lists O3E error kinds as fixed negative integers, with zero as no error; the E-prefixed members
 * are aliases.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// From O3EFileSystem/Data/Client/ErrorCode.h<br/>
    /// O3E specific error types
    /// </summary>
    public enum ErrorType
    {
        None = 0,
        UnknownException = -1,
        ArgumentException = -5,
        DllNotFoundException = -3,
        InvalidOperationException = -7,
        NotSupportedException = -9,
        ETimeout = -11,
        ERuntimeError = -13,
        /// <summary>
        /// Each alias shares its target's value, so ESystemError == UnknownException holds.
        /// </summary>
        ESystemError = UnknownException,
        EInvalidParameters = ArgumentException,
        EDllNotFound = DllNotFoundException,
        EInvalidOperation = InvalidOperationException,
        ENotSupported = NotSupportedException
    }
}
