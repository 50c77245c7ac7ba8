namespace Replay.Common.Contracts.TevoLib
{
    /// <summary>
    /// An error reported by the virtual disk library or its service, with the library's own code
    /// and the name of that code.
    /// </summary>
    public class TevoLibraryErrorException : ReplayException
    {
        public TevoLibraryErrorException(string message, int errorCode, string errorCodeName)
            : base(message)
        {
            ErrorCode = errorCode;
            ErrorCodeName = errorCodeName;
        }

        public int ErrorCode { get; private set; }

        public string ErrorCodeName { get; private set; }
    }
}
