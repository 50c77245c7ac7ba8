namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A call to the native sparse write buffer failed.
    /// </summary>
    [Serializable]
    public class SparseWriteBufferException : Exception
    {
        public SparseWriteBufferException(string functionName, int errorCode)
            : base(string.Format(CultureInfo.InvariantCulture, "'{0}' failed with error code {1}", functionName, errorCode))
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
