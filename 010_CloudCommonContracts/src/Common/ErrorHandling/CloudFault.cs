using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Cloud.Common.Contracts.Common.ErrorHandling
{
    /// <summary>
    /// Represents an exception that was thrown by the service.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class CloudFault
    {
        /// <summary>
        /// Holds the deserialized exception once it is built.
        /// </summary>
        private Lazy<Exception> _exception;

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudFault" /> class from the <see cref="Exception" />.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public CloudFault(Exception exception)
        {
            // StackTrace is not set here; the payload carries the exception itself.
            ExceptionTypeName = exception.GetType().FullName;
            Message = exception.Message;
            ExceptionPayload = SerializeException(exception);
        }

        /// <summary>
        /// Gets or sets the exception type name.
        /// </summary>
        [DataMember]
        public string ExceptionTypeName { get; set; }

        /// <summary>
        /// Gets or sets the exception message.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the stack trace.
        /// </summary>
        [DataMember]
        public string StackTrace { get; set; }

        /// <summary>
        /// Gets or sets the exception payload on the service side. Should be deserialized to the <see cref="Exception" /> object on the client side on access to the <see cref="Exception" /> property.
        /// </summary>
        [DataMember]
        public string ExceptionPayload { get; set; }

        /// <summary>
        /// Gets the exception.
        /// </summary>
        public Exception Exception
        {
            get
            {
                // The field is null both before first access and after data contract
                // deserialization, which runs no constructor. Creating the Lazy on demand makes
                // deserialization run at most once per instance.
                _exception = _exception ?? new Lazy<Exception>(DeserializeException);

                return _exception.Value;
            }
        }

        private static string SerializeException(Exception exception)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                try
                {
                    // Exceptions that cannot be binary serialized are replaced below by a wrapper
                    // that keeps their type name and message as text.
                    formatter.Serialize(stream, exception);
                }
                catch (SerializationException)
                {
                    var wrapperMessage = string.Format(CultureInfo.InvariantCulture, Localization.NotSerializableExceptionOfType, exception.GetType().GetTypeInfo(), exception.Message);
                    // Rewinds so the wrapper is written from the start of the stream.
                    stream.Seek(0, SeekOrigin.Begin);
                    formatter.Serialize(stream, new CloudFaultSerializationException(wrapperMessage));
                }

                stream.Seek(0, SeekOrigin.Begin);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private Exception DeserializeException()
        {
            // A fault received without a payload becomes an EmptyCloudFaultException carrying the
            // message and type name.
            if (ExceptionPayload == null)
            {
                return CreateEmptyFaultCloudException();
            }

            using (var stream = new MemoryStream(Convert.FromBase64String(ExceptionPayload)))
            {
                try
                {
                    var formatter = new BinaryFormatter { Binder = new ExceptionPayloadBinder() };
                    // Every type in the payload goes through the binder, which throws for types
                    // outside the allowed set.
                    return (Exception)formatter.Deserialize(stream);
                }
                catch (Exception ex)
                {
                    // Any read failure, including a binder rejection, is returned as a wrapper
                    // exception rather than thrown from the getter.
                    return new CloudFaultSerializationException(string.Format(CultureInfo.InvariantCulture, Localization.UnexpectedErrorOccurredTryingToDeserializeCloudException, ExceptionTypeName, Message), ex);
                }
            }
        }

        private Exception CreateEmptyFaultCloudException()
        {
            return new EmptyCloudFaultException(string.Format(CultureInfo.InvariantCulture, Localization.EmptyFaultHasBeenReceived, Message, ExceptionTypeName));
        }

        /// <summary>
        /// Accepts only exception types, non-generic value types, and the type behind
        /// Exception.Data together with its nested types. Everything else is rejected.
        /// </summary>
        private sealed class ExceptionPayloadBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Passing false makes an unresolvable type come back as null, which then falls
                // through to the throw.
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                // The concrete type behind Exception.Data is taken from a live instance, so the
                // check matches whatever this runtime uses.
                var dataType = new Exception().Data.GetType();
                if (type != null
                    && (typeof(Exception).GetTypeInfo().IsAssignableFrom(type.GetTypeInfo())
                        || (type.GetTypeInfo().IsValueType && !type.GetTypeInfo().IsGenericType)
                        || type == dataType || type.DeclaringType == dataType))
                {
                    return type;
                }

                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not allowed in the exception payload.", typeName));
            }
        }
    }
}
