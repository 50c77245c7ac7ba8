using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace WCFClientBase
{
    /// <summary>
    /// An exception thrown by a service, carried to the client inside a <see cref="ServerError" /> or as
    /// the last error of a queue entry.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EncapsulatedException
    {
        [NonSerialized]
        private Exception _exception;

        /// <summary>
        /// Creates an empty instance, as read from a response body.
        /// </summary>
        public EncapsulatedException()
        {
        }

        /// <summary>
        /// Wraps the exception.
        /// </summary>
        public EncapsulatedException(Exception exception)
        {
            _exception = exception;
            ExceptionTypeName = exception.GetType().FullName;
            Message = exception.Message;
            ExceptionPayload = SerializeException(exception);
        }

        /// <summary>
        /// Gets or sets the full name of the exception's type.
        /// </summary>
        [DataMember]
        public string ExceptionTypeName { get; set; }

        /// <summary>
        /// Gets or sets the exception's message.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the binary serialized exception, base64 encoded.
        /// </summary>
        [DataMember]
        public string ExceptionPayload { get; set; }

        /// <summary>
        /// Gets the exception; on the client it is read back from the payload.
        /// </summary>
        public Exception Exception
        {
            get { return _exception ?? (_exception = DeserializeException()); }
        }

        private static string SerializeException(Exception exception)
        {
            using (var stream = new MemoryStream())
            {
                try
                {
                    new BinaryFormatter().Serialize(stream, exception);
                }
                catch (SerializationException)
                {
                    return null;
                }

                return Convert.ToBase64String(stream.ToArray());
            }
        }

        private Exception DeserializeException()
        {
            if (ExceptionPayload != null)
            {
                try
                {
                    using (var stream = new MemoryStream(Convert.FromBase64String(ExceptionPayload)))
                    {
                        return (Exception)new BinaryFormatter { Binder = new ExceptionPayloadBinder() }.Deserialize(stream);
                    }
                }
                catch (Exception)
                {
                }
            }

            return new Exception(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", ExceptionTypeName, Message));
        }

        /// <summary>
        /// Lets through only exceptions and what they are serialized with: value types and the
        /// Data dictionary.
        /// </summary>
        private sealed class ExceptionPayloadBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                var dataType = new Exception().Data.GetType();
                if (type != null
                    && (typeof(Exception).IsAssignableFrom(type)
                        || (type.IsValueType && !type.IsGenericType)
                        || type == dataType || type.DeclaringType == dataType))
                {
                    return type;
                }

                throw new SerializationException(string.Format(CultureInfo.InvariantCulture, "Type '{0}' is not allowed in the exception payload.", typeName));
            }
        }
    }
}
