using System;

namespace Cloud.Common.Communication.Wcf.ErrorHandling
{
    /// <summary>
    /// A <see cref="IWcfExceptionWrappingStrategy"/> that returns the actual exception because we want to catch it on the client side
    /// </summary>
    public class TransparentWcfExceptionWrappingStrategy : IWcfExceptionWrappingStrategy
    {
        /// <summary>
        /// Returns the same exception that we have got as a parameter
        /// </summary>
        /// <param name="exception">
        /// The <see cref="Exception"/>.
        /// </param>
        /// <returns>
        /// The <see cref="Exception"/>.
        /// </returns>
        public Exception Wrap(Exception exception)
        {
            // The exception is passed unchanged, so the client gets the same exception type that
            // the service threw.
            return exception;
        }
    }
}
