/*
 * Base for handlers of generic collections. It finds the closed generic interface a type
 * implements, lets the derived class pick the element type from its arguments, and accepts the
 * type only if that element type is itself supported. Serializing resets the collection's key and
 * then hands the elements to the derived class; deserializing casts the new instance to the
 * non-generic TCollection, which it must implement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	public abstract class GenericCollectionHandler<TCollection> : RegistryKeyHandler<Type> where TCollection : ICollection
	{
		protected abstract Type RelatedInterfaceDefinition { get; }

		protected abstract bool TryDefineCollectionContext(Type collectionInterface, out Type context);

		protected abstract void SerializeElements(RegistryKey targetKey, string name, TCollection container);

		protected abstract void DeserializeElements(TCollection container, RegistryKey regKey);

		protected sealed override bool TryDefineSerializingContext(Type type, out Type context)
		{
			// GetInterface does not return an interface type itself, so a property declared as,
			// say, IList<int> is matched by the fallback that compares its generic definition.
			var collectionInterface = type.GetInterface(RelatedInterfaceDefinition.FullName) ??
				(type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == RelatedInterfaceDefinition
					? type
					: null);

			if (collectionInterface == null || collectionInterface.ContainsGenericParameters)
			{
				context = null;
				return false;
			}

			return TryDefineCollectionContext(collectionInterface, out context) &&
				RegistrySerializer.Supports(context);
		}

		protected sealed override void SerializeMembers(
			object container,
			RegistryKey targetKey,
			string name)
		{
			RegistryKeyActions.ResetKey(targetKey, TypeNameValueName);

			SerializeElements(
				targetKey,
				name,
				Cast(container));
		}

		protected sealed override void DeserializeMembers(object container, RegistryKey regKey)
		{
			DeserializeElements(
				Cast(container),
				regKey);
		}

		protected static IEnumerable<string> GetElementNames(RegistryKey regKey)
		{
			return Enumerable.Empty<string>()
				.Concat(regKey.GetSubKeyNames())
				.Concat(regKey.GetValueNames().Where(name => name != TypeNameValueName));
		}

		private static TCollection Cast(object obj)
		{
			return (TCollection)obj;
		}
	}
}
