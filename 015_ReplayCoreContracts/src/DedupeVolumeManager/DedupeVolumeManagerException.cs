namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Text;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Resources;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    /// Represents errors that are thrown while performing Dedupe Volume Manager operations.
    /// </summary>
    [Serializable]
    public class DedupeVolumeManagerException : ReplayException
    {
        #region Constants

        /// <summary>
        /// Names and values come from the same enum, so index i in both arrays refers to the same
        /// member.
        /// </summary>
        private static ResultCodes[] _possibleResultCodes = (ResultCodes[])(Enum.GetValues(typeof(ResultCodes)));

        private static string[] _possibleResultCodeNames = Enum.GetNames(typeof(ResultCodes));

        /// <summary>
        /// The key is fixed so that UniqueExceptionCode and UnboxUniqueExceptionCode stay inverse;
        /// changing it breaks decoding of codes produced earlier. ~102 is -103, so a result code of
        /// 4 maps to -103 ^ 4 = -99, and -99 unboxes back to 4.
        /// </summary>
        private static int _key = 102;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeManagerException" /> class.
        /// </summary>
        /// <param name="operationResultCode">The dedupe volume manager result code.</param>
        public DedupeVolumeManagerException(ResultCodes operationResultCode)
            : this(operationResultCode, null)
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeManagerException" /> class.
        /// </summary>
        /// <param name="innerException">The error that the exception wraps.</param>
        public DedupeVolumeManagerException(DedupeVolumeManagerException innerException)
            : base(innerException.Message, innerException)
        {
            // The inner exception's codes and messages are shared, not recomputed.
            this.ResultCodes = innerException.ResultCodes;
            this.ResultCodeMessages = innerException.ResultCodeMessages;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeManagerException" /> class.
        /// </summary>
        /// <param name="operationResultCode">The dedupe volume manager result code.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public DedupeVolumeManagerException(ResultCodes operationResultCode, string message)
            : base(BuildMessage(operationResultCode, message))
        {
            // The stored code is normalized, but the message list is built from the raw value so
            // unrecognized bits still appear in the text.
            this.ResultCodes = NormalizeResultCode(operationResultCode);
            this.ResultCodeMessages = new Collection<string>(BuildMessagesListForResult(operationResultCode));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeManagerException" /> class.
        /// </summary>
        /// <param name="operationResultCode">The dedupe volume manager result code.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public DedupeVolumeManagerException(ulong operationResultCode, string message, params object[] args)
            : this((ResultCodes)operationResultCode, SafeFormatter.Format(CultureInfo.InvariantCulture, message, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeManagerException" /> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected DedupeVolumeManagerException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            // Field names must match GetObjectData exactly or deserialization throws.
            this.ResultCodes = (ResultCodes)serializationInfo.GetValue("ResultCodes", typeof(ResultCodes));
            this.ResultCodeMessages = (Collection<string>)serializationInfo.GetValue("ResultCodeMessages", typeof(Collection<string>));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the dedupe volume manager result code.
        /// </summary>
        /// <value>The dedupe volume manager result code.</value>
        public ResultCodes ResultCodes { get; private set; }

        /// <summary>
        /// Gets the unique exception code.
        /// </summary>
        /// <value>
        /// The hash.
        /// </value>
        public int UniqueExceptionCode
        {
            // Only the low 32 bits of the result code survive the int cast, so flags above bit 31
            // are lost and the round trip holds only for small codes.
            get { return ~_key ^ (int)this.ResultCodes; }
        }

        /// <summary>
        /// Gets the messages for all the result codes raised in a list.
        /// </summary>
        /// <value>The messages for all the result codes raised in a list.</value>
        public Collection<string> ResultCodeMessages { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("ResultCodes", this.ResultCodes);
            info.AddValue("ResultCodeMessages", this.ResultCodeMessages);
        }

        #endregion

        #region Methods

        private static string BuildMessage(ResultCodes operationResultCode, string message)
        {
            if (message == null)
            {
                message = CoreContractsLocalization.DedupeVolumeManagerError;
            }

            // Every defined flag present in the code contributes a localized line; the zero value
            // is skipped because HasFlag(0) is always true.
            var messages = from code in Enum.GetValues(typeof(ResultCodes)).Cast<ResultCodes>()
                           where code != ResultCodes.DvmSuccess
                           where operationResultCode.HasFlag(code)
                           select code.ToLocalizedString();

            var expandedMessageBuilder = new StringBuilder();
            foreach (var subMessage in messages)
            {
                expandedMessageBuilder.AppendLine(subMessage);
            }

            // The expanded text, the caller's message and the quoted list of flag names are passed
            // as three format arguments, in that order.
            return SafeFormatter.Format(
                CoreContractsLocalization.Culture, 
                CoreContractsLocalization.ExpandedErrorMessage, 
                expandedMessageBuilder.ToString(), 
                message, 
                string.Join("','", BuildMessagesListForResult(operationResultCode)));
        }

        private static IList<string> BuildMessagesListForResult(ResultCodes operationResultCode)
        {
            var list = new List<string>();

            // UnknownError is reported on its own only when it is the whole value; combined with
            // other flags it is skipped in the loop below.
            if (operationResultCode == ResultCodes.UnknownError)
            {
                list.Add("UnknownError");

                return list;
            }

            for (int i = 0; i < _possibleResultCodes.Length; ++i)
            {
                var code = _possibleResultCodes[i];

                // UnknownError is never reported as a matched flag
                if (code == ResultCodes.UnknownError)
                {
                    continue;
                }

                // Each matched flag is cleared from the working copy so that anything left at the
                // end is a bit with no enum name.
                if ((operationResultCode & code) != 0)
                {
                    // Remove this flag from the value
                    operationResultCode = (ResultCodes)((ulong)operationResultCode & ~(ulong)code);

                    list.Add(_possibleResultCodeNames[i]);
                }
            }

            // Add the leftover flags into the list if there are any
            if ((ulong)operationResultCode != 0)
            {
                // Leftover bits are reported once as an unrecognized code instead of being
                // dropped.
                list.Add(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.UnrecognizedErrorCode, operationResultCode));
            }

            return list;
        }

        private static ResultCodes NormalizeResultCode(ResultCodes operationResultCode)
        {
            // Starts from DvmSuccess, so a zero input stays zero.
            var normalizedResultCode = ResultCodes.DvmSuccess;

            for (int i = 0; i < _possibleResultCodes.Length; ++i)
            {
                var code = _possibleResultCodes[i];

                // Unlike BuildMessagesListForResult, UnknownError is not skipped here, so an input
                // already carrying it keeps it.
                if ((operationResultCode & code) != 0)
                {
                    // Remove this flag from the value
                    operationResultCode = (ResultCodes)((ulong)operationResultCode & ~(ulong)code);

                    normalizedResultCode |= code;
                }
            }

            // Mark leftover flags as an UnknownError
            if ((ulong)operationResultCode != 0)
            {
                // Bits with no enum name are folded into UnknownError, so ResultCodes only ever
                // holds defined flags.
                normalizedResultCode |= ResultCodes.UnknownError;
            }

            return normalizedResultCode;
        }

        /// <summary>
        /// Reverses the unique exception code.
        /// </summary>
        /// <param name="uniqueExceptionCode">The unique exception code.</param>
        /// <returns>The result code.</returns>
        public static int UnboxUniqueExceptionCode(int uniqueExceptionCode)
        {
            // XOR with the same mask is its own inverse, so this undoes UniqueExceptionCode for
            // codes that fit in an int.
            return ~_key ^ uniqueExceptionCode;
        }

        #endregion
    }
}
