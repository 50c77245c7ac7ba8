using System;

namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// A call of the platform's disk, volume or file API failed.
    /// </summary>
    public class Win32ApiFailedException : ReplayException
    {
        public Win32ApiFailedException(string message)
            : base(message)
        {
        }

        public Win32ApiFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
