using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Serializable together with the protected serialization constructor, so the exception can
    /// cross serialization boundaries. The parameterless and inner-exception-only constructors fall
    /// back to the localized AgentIsOffline message. The format constructor uses
    /// CoreContractsLocalization.Culture and passes args to string.Format. A format string whose
    /// placeholders outnumber the args throws FormatException while the exception is being built.
    /// </summary>
    [Serializable]
    public class AgentIsOfflineException : ReplayException
    {
        ///<summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        public AgentIsOfflineException()
            :base(CoreContractsLocalization.AgentIsOffline)
        {
        }

        /// <summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public AgentIsOfflineException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">A <see cref="Exception"/>.</param>
        public AgentIsOfflineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        /// <param name="innerException">A <see cref="Exception"/>.</param>
        public AgentIsOfflineException(Exception innerException)
            :base(CoreContractsLocalization.AgentIsOffline, innerException)
        {
        }

        /// <summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        /// <param name="innerException">A <see cref="Exception"/>.</param>
        /// <param name="formatMessage">A message with format information, I.e: "{0} {1}".</param>
        /// <param name="args">The arguments.</param>
        public AgentIsOfflineException(Exception innerException, string formatMessage, params object[] args)
            : base (string.Format(CoreContractsLocalization.Culture, formatMessage, args), innerException)
        {
        }

        /// <summary>
        /// Creates instance of the <see cref="AgentIsOfflineException"/> class.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/>.</param>
        /// <param name="context">A <see cref="StreamingContext"/>.</param>
        protected AgentIsOfflineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
