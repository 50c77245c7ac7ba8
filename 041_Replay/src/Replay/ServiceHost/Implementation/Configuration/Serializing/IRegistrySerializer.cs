using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Gives the base for serializing and deserializing mechanism.
	/// </summary>
	/// <remarks>
	/// This will normally be used to serialize generic configuration objects with a bit of help from proprietary serializing handlers.
	/// </remarks>
	/// <seealso cref="RegistrySerializer"/>
	/// <seealso cref="ISerializingHandler"/>
	/// <seealso cref="ISerializationHandler"/>
	/// <seealso cref="IDeserializationHandler"/>
	public interface IRegistrySerializer
	{
		/// <summary>
		/// Determines if the specified type is supported for serializing/deserializing.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>
		/// 	<c>true</c> if the type fits to all serializing requirements; otherwise, <c>false</c>.
		/// </returns>
		/// <seealso cref="RequirementsToObjectsAttribute"/>
		bool Supports(Type type);

		/// <summary>
		/// Serializes a specified object and it's descendants recursively.
		/// </summary>
		/// <param name="obj">The object to serialize.</param>
		/// <param name="regKey">The registry key, which will be a root for serializing values.</param>
		/// <param name="name">The name is a name of a value inside of a parent key.</param>
		/// <exception cref="NotSupportedException">Thrown when one of the descendant types is not supported for serializing/deserializing.</exception>
		void Serialize(object obj, RegistryKey regKey, string name);

		/// <summary>
		/// Deserializes an object from the registry key.
		/// </summary>
		/// <param name="type">The type which should be reproduced on deserialization. Descendant types are derieved from it.</param>
		/// <param name="regKey">The registry key.</param>
		/// <param name="name">The name of a value in a parent registry key.</param>
		/// <returns>
		/// An object deserialized from a registry.
		/// </returns>
		/// <exception cref="NotSupportedException">Thrown when one of the descendant types is not supported for serializing/deserializing.</exception>
		object Deserialize(Type type, RegistryKey regKey, string name);
	}
}
