/*
 * Exception, derived from ReplayException, for a repository that failed to mount. Its constructors
 * forward the message, inner exception or serialized state unchanged.
 */
using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [Serializable]
    public class MountRepositoryException : ReplayException
    {
        #region constructors
        public MountRepositoryException()
        {
        }

        public MountRepositoryException(string message) 
            : base(message)
        {
        }

        public MountRepositoryException(string message, Exception innerException)
            : base(message, innerException) 
        {
        }

        /// <summary>
        /// Restores an instance from serialized state, as [Serializable] exceptions require.
        /// </summary>
        protected MountRepositoryException(SerializationInfo info, StreamingContext context)
            : base(info, context) 
         {
         }
        #endregion
    }
}
