/*
 * Exception for failed NetVault calls that carries a result code beside its message. Every
 * constructor formats its message with the invariant culture. The constructors given only text,
 * text with an inner exception, or nothing record the code as Unknown. The code survives binary
 * serialization: GetObjectData writes it as an integer under ResultCode and the serialization
 * constructor reads it back, so those two names must stay the same.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [Serializable]
    public class NetVaultException : ReplayException
    {
        private readonly ResultCodes _resultCode;

        /// <summary>
        /// Example: a code whose integer value is 5 gives "Call to NetVault has failed. Error: 5 ("
        /// followed by the code's name and ")".
        /// </summary>
        public NetVaultException(ResultCodes resultCode)
            : base(
                String.Format(CultureInfo.InvariantCulture, "Call to NetVault has failed. Error: {0} ({1})", (Int32)resultCode,
                              resultCode))
        {
            _resultCode = resultCode;
        }

        public NetVaultException(String message)
            : base(String.Format(CultureInfo.InvariantCulture, "Call to NetVault has failed. Message: {0}", message))
        {
            _resultCode = ResultCodes.Unknown;
        }

        /// <summary>
        /// The caller's text replaces the standard prefix, and the numeric and named code are
        /// appended after it.
        /// </summary>
        public NetVaultException(ResultCodes resultCode, String message)
            : base(
                String.Format(CultureInfo.InvariantCulture, "{0} Error: {1} ({2})", message, (Int32)resultCode,
                              resultCode))
        {
            _resultCode = resultCode;
        }

        public NetVaultException(String message, Exception innerException)
            : base(
                String.Format(CultureInfo.InvariantCulture, "Call to NetVault has failed. Message: {0}", message),
                innerException)
        {
            _resultCode = ResultCodes.Unknown;
        }

        public NetVaultException()
            : base(
                String.Format(CultureInfo.InvariantCulture, "Unknown NetVault-related error has occurred"))
        {
            _resultCode = ResultCodes.Unknown;
        }

        protected NetVaultException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reads back the integer written by GetObjectData. A stream without this entry makes
            // GetInt32 throw.
            _resultCode = (ResultCodes)info.GetInt32("ResultCode");
        }

        public ResultCodes ResultCode
        {
            get { return _resultCode; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("ResultCode", (Int32)_resultCode);
        }
    }
}
