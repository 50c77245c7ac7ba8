/*
 * Database-check exception for a failed checksum check. It can also carry the list of pages whose
 * checksum verification failed, and it keeps that list across binary serialization by writing it
 * in GetObjectData and reading it back in the serialization constructor.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    [Serializable]
    public class ChecksumCheckFailedException : DatabaseCheckFailedBaseException
    {
        public ChecksumCheckFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
                
        }

        /// <summary>
        /// Falls back to the localized checksum-failed text when only an inner exception is given.
        /// </summary>
        public ChecksumCheckFailedException(Exception innerException)
            : this(CoreContractsLocalization.TheChecksumCheckFailed, innerException)
        {
                
        }

        public ChecksumCheckFailedException(string message)
            : base(message)
        {
                
        }

        /// <summary>
        /// Uses the same localized default message.
        /// </summary>
        public ChecksumCheckFailedException()
            : this(CoreContractsLocalization.TheChecksumCheckFailed)
        {
                
        }

        #region Serialization

        protected ChecksumCheckFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the list under the key that GetObjectData writes. The two strings must stay
            // identical, or GetValue throws SerializationException.
            PageVerificationFailedResultCollection =
                (PageVerificationFailedResultCollection)
                info.GetValue("PageVerificationFailedResultCollection", typeof(PageVerificationFailedResultCollection));
        }

        /// <summary>
        /// No constructor sets this, so assign it after creating the exception. It may be null,
        /// which is stored as is.
        /// </summary>
        public PageVerificationFailedResultCollection PageVerificationFailedResultCollection { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Writes the base data first, then the list as its declared type.
            info.AddValue("PageVerificationFailedResultCollection", 
                          PageVerificationFailedResultCollection, typeof(PageVerificationFailedResultCollection));
        }

        #endregion
    }
}
