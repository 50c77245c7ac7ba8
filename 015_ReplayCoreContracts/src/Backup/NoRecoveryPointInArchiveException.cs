/*
 * Exception, derived from ReplayException, for an archive that holds no recovery point. Its
 * constructors only forward the message, inner exception or serialized state to the base.
 */
using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    public class NoRecoveryPointInArchiveException : ReplayException
    {
        #region constructors
        public NoRecoveryPointInArchiveException()
        {
        }

        public NoRecoveryPointInArchiveException(string message)
            : base(message)
        {
        }

        public NoRecoveryPointInArchiveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Required for [Serializable] exceptions so that an instance can be rebuilt from its
        /// serialized state.
        /// </summary>
        protected NoRecoveryPointInArchiveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
