namespace Replay.Common.O3E.Phantom.Contracts.Internal
{
    using System;
    using System.Globalization;

    /// <summary>
    /// A call to the registry service of a repository server failed.
    /// </summary>
    [Serializable]
    public class O3ERegistryServiceException : Exception
    {
        public O3ERegistryServiceException(string functionName, int errorCode)
            : base(string.Format(CultureInfo.InvariantCulture, "'{0}' failed with error code {1}", functionName, errorCode))
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }
}
