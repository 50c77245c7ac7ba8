namespace Replay.Common.VddkApi.Contracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    using NativeTypes;
    
    using Resources;

    /// <summary>
    /// The exception that is thrown when the VDDK library indicates an error, usually expressed by <code>VixError</code>.
    /// </summary>
    [Serializable]
    public class VddkApiException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiException" /> class
        /// from a specific VDDK error and a given message.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <param name="message">The message.</param>
        public VddkApiException(VixError error, string message)
            : base(message)
        {
            Error = error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiException" /> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult" /> is zero (0).</exception>
        /// <exception cref="ArgumentNullException">The <paramref name="info" /> parameter is null. </exception>
        protected VddkApiException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Streams serialized before the Error field existed, or written by other code, lack
            // the "Error" entry, and GetInt32 throws SerializationException for it. Catching only
            // that type lets such data still deserialize, with Error left at the enum's default.
            try
            {
                // The value is read back as Int32 and cast, so VixError must stay an enum whose
                // values fit in Int32, or the stored value will not round-trip.
                Error = (VixError)info.GetInt32("Error");
            }
            catch (SerializationException)
            {
                // gracefully ignore
            }
        }

        /// <summary>
        /// Gets the VDDK error that produced the exception.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public VixError Error { get; private set; }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        /// <exception cref="SerializationException">The class name is null or <see cref="Exception.HResult" /> is zero (0).</exception>
        /// <exception cref="ArgumentNullException">The <paramref name="info" /> parameter is a null reference (<see langword="Nothing" /> in Visual Basic).</exception>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The entry name "Error" must match the key read in the serialization constructor;
            // renaming one side silently drops the error code on deserialize.
            info.AddValue("Error", Error);
            base.GetObjectData(info, context);
        }
    }
}
