/*
 * Database-check exception for a failed mountability check. Unlike ChecksumCheckFailedException it
 * carries no extra data, so its serialization constructor only passes to the base.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    [Serializable]
    public class MountabilityCheckFailedException : DatabaseCheckFailedBaseException
    {
        public MountabilityCheckFailedException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Falls back to the localized failed-by-exception text, which the parameterless
        /// constructor also uses.
        /// </summary>
        public MountabilityCheckFailedException(Exception innerException)
            : this(CoreContractsLocalization.MountabilityCheckFailedByException, innerException)
        {

        }

        public MountabilityCheckFailedException(string message)
            : base(message)
        {

        }

        public MountabilityCheckFailedException()
            : this(CoreContractsLocalization.MountabilityCheckFailedByException)
        {

        }
        #region Serialization

        protected MountabilityCheckFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
