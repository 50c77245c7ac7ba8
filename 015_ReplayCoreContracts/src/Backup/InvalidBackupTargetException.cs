/*
 * Exception, derived from ReplayException, for an invalid backup target. It provides the standard
 * constructor set, and each constructor only forwards its arguments to the base.
 */
using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    public class InvalidBackupTargetException : ReplayException
    {
        public InvalidBackupTargetException()
        {
        }

        public InvalidBackupTargetException(string message)
            : base(message)
        {
        }

        public InvalidBackupTargetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Lets a serialized instance be rebuilt by passing the stored state to ReplayException.
        /// </summary>
        protected InvalidBackupTargetException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
