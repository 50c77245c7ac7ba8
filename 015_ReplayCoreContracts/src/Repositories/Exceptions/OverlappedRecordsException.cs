/*
 * Obsolete in favor of BadRecordsFoundException. It is still a RepositoryCorruptionException, so
 * corruption handlers still catch it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    [Obsolete("This exception is superseded with BadRecordsFoundException.")]
    public class OverlappedRecordsException : RepositoryCorruptionException
    {
        /// <summary>
        /// The localized text passes through string.Format with no arguments in the resources'
        /// culture. It must therefore contain no placeholders, and doubled braces collapse to
        /// single ones.
        /// </summary>
        public OverlappedRecordsException()
            : base(string.Format(Resources.CoreContractsLocalization.Culture, Resources.CoreContractsLocalization.OverlappedRecords))
        {
        }

        public OverlappedRecordsException(string message) : base(message)
        {
        }

        public OverlappedRecordsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected OverlappedRecordsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
