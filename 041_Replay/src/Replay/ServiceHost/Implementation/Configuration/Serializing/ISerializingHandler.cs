using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	/// <summary>
	/// Represents a handler which serializes a certain type into a Windows Registry and deserializes it.
	/// </summary>
	/// <remarks>
	/// An implementation should implement methods which actually serialize/deserialize objects.
	/// Implementations should be stateless.
	/// </remarks>
	/// <seealso cref="IDeserializationHandler"/>
	/// <seealso cref="ISerializationHandler"/>
	/// <seealso cref="HandlerStaticInfoAttribute"/>
	/// <seealso cref="ISerializingHandlersProvider"/>
	public interface ISerializingHandler : IDeserializationHandler, ISerializationHandler
	{
		/// <summary>
		/// Determines if this instance supports deserialization of the particular type.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>
		/// 	<c>true</c> if this instance supports the deserialization of this type; otherwise, <c>false</c>.
		/// </returns>
		bool IsResponsibleFor(Type type);
	}
}
