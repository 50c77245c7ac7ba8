using System;
using System.Globalization;

namespace WCFClientBase
{
    /// <summary>
    /// Thrown when a call to a service method got no answer in time.
    /// </summary>
    public class ServiceMethodCallTimedOutException : ServiceMethodCallFailedException
    {
        public ServiceMethodCallTimedOutException(Uri uri, string method, TimeSpan elapsedTime, Exception innerException)
            : base(uri, method, string.Format(CultureInfo.InvariantCulture, "timed out after {0}", elapsedTime), innerException)
        {
            ElapsedTime = elapsedTime;
        }

        /// <summary>
        /// Gets the time that passed before the call was given up.
        /// </summary>
        public TimeSpan ElapsedTime { get; private set; }
    }
}
