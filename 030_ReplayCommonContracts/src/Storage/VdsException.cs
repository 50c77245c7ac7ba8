/*
 * Exception for failed VDS calls that carries an integer error code with the message. The code is
 * written to and read back from SerializationInfo under the key ErrorCode, so it survives runtime
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Storage
{
    /// <summary>
    /// Exception throwns when VDS API call does not succeed
    /// </summary>
    [Serializable]
    public class VdsException : ReplayException
    {
        public VdsException(string msg, int errorCode) : base(msg)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// This overload leaves ErrorCode at zero.
        /// </summary>
        public VdsException(string msg, Exception innerException) : base(msg, innerException) { }
        public VdsException(string msg, int errorCode, Exception innerException) : base(msg, innerException)
        {
            ErrorCode = errorCode;
        }

        #region Serialization stuff

        protected VdsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // GetInt32 throws when the entry is missing, so this key must match the one written in
            // GetObjectData.
            ErrorCode = info.GetInt32("ErrorCode");
        }

        /// <summary>
        /// Error code, returned by VDSAPIStatus()
        /// </summary>
        public int ErrorCode { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ErrorCode", this.ErrorCode);
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
