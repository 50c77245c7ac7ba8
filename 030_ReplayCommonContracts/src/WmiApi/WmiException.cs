/*
 * Serializable exception for WMI failures that can carry a numeric result code. Only the
 * message-and-code constructor sets the code; every other constructor leaves it at zero.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.WmiApi
{
    [Serializable]
    public class WmiException : ReplayException
    {
        public WmiException()
        {
        }

        public WmiException(String message)
            : base(message)
        {
        }

        public WmiException(String message, UInt32 result)
            : base(message)
        {
            ResultCode = result;
        }

        public WmiException(String message, Exception exception)
            : base(message, exception)
        {
        }

        protected WmiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public UInt32 ResultCode { get; set; }

        /// <summary>
        /// Only the base data is written, so ResultCode is not carried through binary serialization
        /// and reads back as zero.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
