/*
 * Exception type derived from ReplayException that declares nothing new; its four constructors
 * mirror the base constructors, so the message and inner exception are handled entirely by
 * ReplayException.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.OracleExceptions
{
    [Serializable]
    public class ConnectedNotUnderSysadminPermissionsException : ReplayException
    {
        public ConnectedNotUnderSysadminPermissionsException()
        {
        }

        public ConnectedNotUnderSysadminPermissionsException(string message)
            : base(message)
        {
        }

        public ConnectedNotUnderSysadminPermissionsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used by the runtime serializer to rebuild the exception; a [Serializable] type that
        /// lacks this constructor fails to deserialize.
        /// </summary>
        protected ConnectedNotUnderSysadminPermissionsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
