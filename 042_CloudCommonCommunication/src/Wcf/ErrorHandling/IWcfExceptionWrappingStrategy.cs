namespace Cloud.Common.Communication.Wcf.ErrorHandling
{
    using System;

    /// <summary>
    /// WCF exception wrapping strategy 
    /// </summary>
    public interface IWcfExceptionWrappingStrategy
    {
        /// <summary>
        /// Wraps an exception so that it can be serialized and sent over the wire.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <returns>The wrapping exception</returns>
        Exception Wrap(Exception exception);
    }
}
