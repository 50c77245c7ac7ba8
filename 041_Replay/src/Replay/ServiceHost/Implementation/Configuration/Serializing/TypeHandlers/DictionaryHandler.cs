/*
 * Writes a dictionary into its own registry key as one entry per pair, named by the derived
 * class's key-to-name mapping. It rebuilds the dictionary by mapping each subkey or value name
 * back to a key and deserializing that entry as the dictionary's value type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	public abstract class DictionaryHandler<TDictionaryKey> : GenericCollectionHandler<IDictionary>
	{
		protected abstract string ToEntryName(TDictionaryKey key);

		protected abstract TDictionaryKey ToDictionaryKey(string entryName);

		protected override Type RelatedInterfaceDefinition
		{
			get { return typeof(IDictionary<,>); }
		}

		/// <summary>
		/// For IDictionary&lt;Guid, int&gt; the arguments are Guid and int: int becomes the
		/// context, and the match holds only in the handler whose TDictionaryKey is Guid.
		/// </summary>
		protected override bool TryDefineCollectionContext(Type collectionInterface, out Type context)
		{
			var arguments = collectionInterface
				.GetGenericArguments();

			var keyType = arguments.First();
			context = arguments
				.Skip(1)
				.Single();

			return keyType == typeof(TDictionaryKey);
		}

		protected sealed override void SerializeElements(
			RegistryKey targetKey,
			string name,
			IDictionary container)
		{
			foreach (DictionaryEntry pair in container)
			{
				var key = ToEntryName((TDictionaryKey)pair.Key);
				var value = pair.Value;

				RegistrySerializer
					.Serialize(value, targetKey, key);
			}
		}

		protected override void DeserializeElements(IDictionary container, RegistryKey regKey)
		{
			var containerType = container
				.GetType();

			var entriesType = GetSerializingContext(containerType);
			var keys = GetElementNames(regKey);

			foreach (var entryName in keys)
			{
				var key = ToDictionaryKey(entryName);
				var value = RegistrySerializer
					.Deserialize(entriesType, regKey, entryName);

				container.Add(key, value);
			}
		}
	}

	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class GuidDictionaryHandler : DictionaryHandler<Guid>
	{
		protected override string ToEntryName(Guid key)
		{
			return key.ToString();
		}

		protected override Guid ToDictionaryKey(string entryName)
		{
			// Guid.Parse throws FormatException on any entry name that is not Guid text, which
			// ends the whole dictionary read.
			return Guid.Parse(entryName);
		}
	}
}
