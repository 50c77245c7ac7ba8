using System;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;
using Replay.Logging;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Serializes an objct into a windows registry and deserializes it.
	/// </summary>
	/// <remarks>
	/// This class encompasses a knowledge what type can be serialized using a serialization handler.
	/// </remarks>
	class RegistrySerializer : IRegistrySerializer, ISerializingActions
	{
		public RegistrySerializer(ISerializingHandlersProvider serializingHandlersProvider)
		{
			_serializingHandlersProvider = serializingHandlersProvider;
		}

		/// <summary>
		/// Determines if the specified type is supported for serializing/deserializing.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>
		/// 	<c>true</c> if the type fits to all serializing requirements; otherwise, <c>false</c>.
		/// </returns>
		public bool Supports(Type type)
		{
		    ISerializingHandler handler;
		    // A missing handler is logged and returned as false here, while GetHandler throws for
		    // the same case.
		    if (!_serializingHandlersProvider.TryGetHandler(type, out handler))
		    {
                Logger.Error("Not supported type: '{0}'", type);
                return false;
		    }

		    return true;
		}

		/// <summary>
		/// Serializes a specified object and it's descendants recursively.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <param name="regKey">The registry key, which will be a root for serializing values.</param>
		/// <param name="name">The name is a name of a value inside of a parent key.</param>
		public void Serialize(object obj, RegistryKey regKey, string name)
		{
			// A null object means delete, so the subkey or value with that name is removed.
			if (obj == null)
			{
				RegistryKeyActions.DeleteItem(regKey, name);
				return;
			}

			// The handler is chosen by the object's runtime type, not the declared type. Derived
			// objects are written by their own handler.
			var realType = obj.GetType();

			var handler = GetHandler(realType);

			handler.Serialize(obj, regKey, name);
		}

		/// <summary>
		/// Deserializes an object from the registry key.
		/// </summary>
		/// <param name="type">The type which should be reproduced on deserialization. Descendant types are derieved from it.</param>
		/// <param name="regKey">The registry key.</param>
		/// <param name="name">The name of a value in a parent registry key.</param>
		/// <returns>
		/// An object deserialized from a registry.
		/// </returns>
		public object Deserialize(Type type, RegistryKey regKey, string name)
		{
            // If we deserialize a nullable type, then we need to discard nullable part, because it will break the deserialization
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // For example, int? is deserialized with the int handler. An absent value is then
                // up to that handler, not surfaced as null here.
                type = type.GenericTypeArguments.Single();
            }
			var handler = GetHandler(type);
			return handler.Deserialize(type, regKey, name);
		}

		/// <summary>
		/// Gets a serializing handler which can handle specified type
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		private ISerializingHandler GetHandler(Type type)
		{
		    ISerializingHandler handler;
		    if (!_serializingHandlersProvider.TryGetHandler(type, out handler))
		    {
				throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture,
					"Could not find a proper serializing handler for the type '{0}' or somewhat related type. See log for details.",
					type.Name));
			}

			return handler;
		}

		private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
		private readonly ISerializingHandlersProvider _serializingHandlersProvider;
	}
}
