/*
 * Converts objects to and from strings in three forms: DataContract XML, DataContract JSON, and
 * base64 BinaryFormatter payloads for exceptions. Remote call results use the XML form, after
 * their result type is resolved from its name. Phone-home messages and command progress use the
 * JSON form. Every method works through a MemoryStream. Writers serialize into it, rewind and read
 * the text back. Readers write the text in, flush, rewind and deserialize.
 */
namespace Cloud.Common.Contracts.Serialization
{
	using System;
	using System.Globalization;
	using System.IO;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.Runtime.Serialization.Formatters.Binary;

	using Cloud.Common.Contracts.Commands;
	using Cloud.Common.Contracts.OnPremiseApps.RemoteCalls;

	public static class SerializationHelper
	{
		public static string SerializeToString<T>(T value)
		{
			return SerializeToString(value, typeof(T));
		}

		public static T DeserializeFromString<T>(string serializedObject)
		{
			return (T)DeserializeFromString(serializedObject, typeof(T));
		}

		public static string SerializeToString(object value, Type objectType)
		{
			using (var stream = new MemoryStream()) {
				new DataContractSerializer(objectType).WriteObject(stream, value);
				// WriteObject leaves the position at the end of the stream; without rewinding,
				// ReadToEnd would return an empty string.
				stream.Seek(0, SeekOrigin.Begin);
				return new StreamReader(stream).ReadToEnd();
			}
		}

		public static object DeserializeFromString(string serializedObject, Type objectType)
		{
			using (var stream = new MemoryStream()) {
				var writer = new StreamWriter(stream);
				writer.Write(serializedObject);
				// Flush pushes the buffered text into the stream before rewinding; without it the
				// serializer would see an empty or partial document.
				writer.Flush();
				stream.Seek(0, SeekOrigin.Begin);

				return new DataContractSerializer(objectType).ReadObject(stream);
			}
		}

		public static string SerializeToJsonString(object value, Type objectType)
		{
			using (var stream = new MemoryStream()) {
				var serializer = new DataContractJsonSerializer(objectType);
				serializer.WriteObject(stream, value);

				stream.Seek(0, SeekOrigin.Begin);
				return new StreamReader(stream).ReadToEnd();
			}
		}

		/// <summary>
		/// Same output as the overload above, but the root contract is always the static type T
		/// rather than a type passed in.
		/// </summary>
		public static string SerializeToJsonString<T>(T value)
		{
			using (var stream = new MemoryStream()) {
				var serializer = new DataContractJsonSerializer(typeof(T));
				serializer.WriteObject(stream, value);

				stream.Seek(0, SeekOrigin.Begin);
				return new StreamReader(stream).ReadToEnd();
			}
		}

		public static T DeserializeFromJsonString<T>(string serializedObject)
		{
			using (var stream = new MemoryStream())
			{
				var writer = new StreamWriter(stream);
				writer.Write(serializedObject);
				writer.Flush();
				stream.Seek(0, SeekOrigin.Begin);

				var serializer = new DataContractJsonSerializer(typeof(T));

				return (T)serializer.ReadObject(stream);
			}
		}

		public static string SerializeException(Exception exception) {
			using (var stream = new MemoryStream()) {
				var serializer = new BinaryFormatter();
				// If the exception or anything it holds cannot be binary serialized, a
				// SerializationException carrying the original type and message is written
				// instead, so the caller still gets an exception back.
				try {
					serializer.Serialize(stream, exception);
				} catch (SerializationException) {
					var errorMessage = String.Format(CultureInfo.InvariantCulture,
						Localization.NotSerializableExceptionOfType,
						exception.GetType().GetTypeInfo(), exception.Message);
					// Rewinds so the replacement exception is written from the start of the
					// stream.
					stream.Seek(0, SeekOrigin.Begin);
					serializer.Serialize(stream, new SerializationException(errorMessage));
				}

				stream.Seek(0, SeekOrigin.Begin);
				// Base64 turns the binary payload into text so it can travel in a string field.
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static Exception DeserializeException(string exception) {
			using (var stream = new MemoryStream(Convert.FromBase64String(exception))) {
				// The binder limits what the formatter may create to the types ExceptionBinder
				// accepts.
				var serializer = new BinaryFormatter { Binder = new ExceptionBinder() };
				return (Exception)serializer.Deserialize(stream);
			}
		}

		/// <summary>
		/// Resolves each type named in the payload and throws SerializationException unless it, or
		/// its element type for arrays, is an Exception subtype, a primitive, an enum, string, the
		/// runtime type of Exception.Data or a type nested in that type.
		/// </summary>
		private sealed class ExceptionBinder : SerializationBinder
		{
			/// <summary>
			/// Takes the concrete type behind Exception.Data from a live instance so that Data
			/// entries of deserialized exceptions can be bound.
			/// </summary>
			private static readonly Type DataType = new Exception().Data.GetType();

			public override Type BindToType(string assemblyName, string typeName)
			{
				// With throwOnError false, an unknown type yields null, which then falls into the
				// rejection below.
				var type = Type.GetType(typeName + ", " + assemblyName, false);
				// For arrays the element type is checked; for example string[] passes because
				// string is allowed.
				var elementType = type != null && type.IsArray ? type.GetElementType() : type;
				if (elementType == null || !(typeof(Exception).IsAssignableFrom(elementType) || elementType.IsPrimitive
					|| elementType.IsEnum || elementType == typeof(string) || elementType == DataType || elementType.DeclaringType == DataType)) {
					throw new SerializationException(String.Format(CultureInfo.InvariantCulture, "Unexpected type {0}.", typeName));
				}
				return type;
			}
		}

		/// <summary>
		/// Rebuilds the return value of a remote call: the result type named in the call result is
		/// resolved and the XML is read as that type, then cast to T.
		/// </summary>
		public static T Deserialize<T>(this RemoteCallResult remoteCallResult)
		{
			if (remoteCallResult.SerializedValue == null) {
				// default(T) is null only for reference and nullable types, so a null payload
				// returns null for those but throws for a value type such as int.
				if (default(T) == null) {
					return default(T);
				}

				throw new InvalidOperationException(Localization.UnexpectedReturnValueNull);
			}

			var resultType = RemoteCallHelper.GetTypeFromName(remoteCallResult.ResultType);

			return (T)DeserializeFromString(remoteCallResult.SerializedValue, resultType);
		}

		/// <summary>
		/// Command progress uses the JSON form, not the XML form of the SerializeToString overloads
		/// above.
		/// </summary>
		public static string SerializeToString(this CommandProgress commandProgress)
		{
			return SerializeToJsonString(commandProgress, typeof(CommandProgress));
		}

		public static CommandProgress DeserializeCommandProgressFromString(this String commandProgress) {
			return DeserializeFromJsonString<CommandProgress>(commandProgress);
		}
	}
}
