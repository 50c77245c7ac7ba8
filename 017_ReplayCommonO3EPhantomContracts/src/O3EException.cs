namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using System.Globalization;

    using O3EFileSystem.Data;

    /// <summary>
    /// An error that the repository engine returned for a call.
    /// </summary>
    [Serializable]
    public class O3EException : Exception
    {
        public O3EException(ErrorCode errorCode, string methodName)
            : this(string.Format(CultureInfo.InvariantCulture, "'{0}' failed with error '{1}'", methodName, errorCode), errorCode, methodName)
        {
        }

        public O3EException(string message, ErrorCode errorCode, string methodName)
            : base(message)
        {
            ErrorCode = errorCode;
            FunctionName = methodName;
        }

        public ErrorCode ErrorCode { get; private set; }

        public string FunctionName { get; private set; }
    }
}
