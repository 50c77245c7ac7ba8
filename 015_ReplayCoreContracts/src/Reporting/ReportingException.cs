/*
 * Reporting exception derived directly from Exception, not from ReplayException, so handlers that
 * catch ReplayException do not catch it. It has the standard constructor set, including
 * deserialization.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    public class ReportingException : Exception
    {
        public ReportingException()
        {
        }

        public ReportingException(string message) : base(message)
        {
        }

        public ReportingException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ReportingException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
