namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Text;

    using Resources;

    /// <summary>
    /// Represents an error encapsulating the call to VddkApi.
    /// </summary>
    /// <seealso cref="System.Exception" />
    [Serializable]
    public abstract class VddkApiOperationFailedException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOperationFailedException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        protected VddkApiOperationFailedException(string message, Exception innerException) 
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiOperationFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"/> context that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult"/> is zero (0). </exception>
        /// <exception cref="ArgumentNullException"><paramref name="info"/> is null</exception>
        protected VddkApiOperationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="parameter1Name">Name of the parameter1.</param>
        /// <param name="parameter1Value">The parameter1 value.</param>
        /// <returns>Error message formatted.</returns>
        protected static string BuildMessage(
            string methodName, 
            Exception innerException, 
            string parameter1Name, 
            object parameter1Value)
        {
            // Each shorter overload forwards to the four-parameter form with null names, so there
            // is one formatting path. A null name marks where the parameter list ends.
            return BuildMessage(methodName, innerException, parameter1Name, parameter1Value, null, null);
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="parameter1Name">Name of the parameter1.</param>
        /// <param name="parameter1Value">The parameter1 value.</param>
        /// <param name="parameter2Name">Name of the parameter2.</param>
        /// <param name="parameter2Value">The parameter2 value.</param>
        /// <returns>Error message formatted.</returns>
        protected static string BuildMessage(
            string methodName,
            Exception innerException,
            string parameter1Name,
            object parameter1Value,
            string parameter2Name,
            object parameter2Value)
        {
            return BuildMessage(methodName, innerException, parameter1Name, parameter1Value, parameter2Name, parameter2Value, null, null);
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="parameter1Name">Name of the parameter1.</param>
        /// <param name="parameter1Value">The parameter1 value.</param>
        /// <param name="parameter2Name">Name of the parameter2.</param>
        /// <param name="parameter2Value">The parameter2 value.</param>
        /// <param name="parameter3Name">Name of the parameter3.</param>
        /// <param name="parameter3Value">The parameter3 value.</param>
        /// <returns>Error message formatted.</returns>
        protected static string BuildMessage(
            string methodName,
            Exception innerException,
            string parameter1Name,
            object parameter1Value,
            string parameter2Name,
            object parameter2Value,
            string parameter3Name,
            object parameter3Value)
        {
            return BuildMessage(
                methodName,
                innerException,
                parameter1Name,
                parameter1Value,
                parameter2Name,
                parameter2Value,
                parameter3Name,
                parameter3Value,
                null,
                null);
        }

        /// <summary>
        /// Builds the message.
        /// </summary>
        /// <param name="methodName">Name of the method.</param>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="parameter1Name">Name of the parameter1.</param>
        /// <param name="parameter1Value">The parameter1 value.</param>
        /// <param name="parameter2Name">Name of the parameter2.</param>
        /// <param name="parameter2Value">The parameter2 value.</param>
        /// <param name="parameter3Name">Name of the parameter3.</param>
        /// <param name="parameter3Value">The parameter3 value.</param>
        /// <param name="parameter4Name">Name of the parameter4.</param>
        /// <param name="parameter4Value">The parameter4 value.</param>
        /// <returns>Error message formatted.</returns>
        protected static string BuildMessage(
            string methodName,
            Exception innerException,
            string parameter1Name,
            object parameter1Value,
            string parameter2Name,
            object parameter2Value,
            string parameter3Name,
            object parameter3Value,
            string parameter4Name,
            object parameter4Value)
        {
            // The pieces are joined with no separators added between them. Any spacing or
            // punctuation must come from the resource strings themselves and from the leading
            // space in each parameter fragment.
            var formatted = new StringBuilder();
            // The resource strings are looked up in the resource culture, but arguments are
            // formatted with the invariant culture, so numbers and flags render the same on every
            // server. Each resource string must keep the placeholders used here: {0} for
            // Operation, {0} and {1} for OperationFailed.
            formatted.AppendFormat(CultureInfo.InvariantCulture, VddkApiContractsLocalization.Operation, methodName);

            // Parameters are appended only while each name is non-null, and the first null name
            // ends the list. A later pair after a null name is dropped even if it is set. That is
            // how the shorter overloads stop the list early by passing nulls.
            if (parameter1Name != null)
            {
                formatted.Append(VddkApiContractsLocalization.WithParameters);
                // A null value formats as empty text, giving name = ''. Example with two pairs:
                // Operation text for "Read", then WithParameters, then " diskHandle = '...'
                // startSector = '2048'", then the OperationFailed text.
                formatted.AppendFormat(CultureInfo.InvariantCulture, " {0} = '{1}'", parameter1Name, parameter1Value);
                
                if (parameter2Name != null)
                {
                    formatted.AppendFormat(CultureInfo.InvariantCulture, " {0} = '{1}'", parameter2Name, parameter2Value);

                    if (parameter3Name != null)
                    {
                        formatted.AppendFormat(CultureInfo.InvariantCulture, " {0} = '{1}'", parameter3Name, parameter3Value);

                        if (parameter4Name != null)
                        {
                            formatted.AppendFormat(CultureInfo.InvariantCulture, " {0} = '{1}'", parameter4Name, parameter4Value);
                        }
                    }
                }
            }

            // innerException is dereferenced without a check, so every caller must pass a non-null
            // inner exception; a null here throws NullReferenceException while the outer exception
            // is still being built. Only the type's short name and message are kept in the text,
            // and the full inner exception travels separately as InnerException.
            formatted.AppendFormat(CultureInfo.InvariantCulture, VddkApiContractsLocalization.OperationFailed, innerException.GetType().Name, innerException.Message);
            return formatted.ToString();
        }
    }
}
