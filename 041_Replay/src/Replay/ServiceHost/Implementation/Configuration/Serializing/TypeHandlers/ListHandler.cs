/*
 * Writes a list as one registry entry per element named by its zero-based index, and reads the
 * entries back in index order, appending each deserialized element to the new list.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class ListHandler : GenericCollectionHandler<IList>
	{
		protected override Type RelatedInterfaceDefinition
		{
			get { return typeof(System.Collections.Generic.IList<>); }
		}

		/// <summary>
		/// IList&lt;T&gt; has one generic argument, T, which is the element type; any element type
		/// is accepted here, and the base then requires it to be supported.
		/// </summary>
		protected override bool TryDefineCollectionContext(Type collectionInterface, out Type context)
		{
			context = collectionInterface
				.GetGenericArguments()
				.Single();

			return true;
		}

		protected override void SerializeElements(
			RegistryKey targetKey,
			string name,
			IList container)
		{
			var count = container.Count;
			for (var index = 0; index < count; index++)
			{
				var key = index.ToString(CultureInfo.InvariantCulture);
				var value = container[index];

				RegistrySerializer
					.Serialize(value, targetKey, key);
			}
		}

		protected override void DeserializeElements(IList container, RegistryKey regKey)
		{
			var containerType = container
				.GetType();

			var elementType = GetSerializingContext(containerType);
			// Names are invariant decimals; ordering by length and then ordinally sorts them
			// numerically, so elements read back in index order whether nested or plain.
			var names = GetElementNames(regKey)
				.OrderBy(entryName => entryName.Length)
				.ThenBy(entryName => entryName, StringComparer.Ordinal);

			// Elements are appended with IList.Add, so gaps in the stored indexes close up:
			// entries 0 and 2 give a two-element list.
			foreach (var value in names.Select(
				entryName => RegistrySerializer.Deserialize(elementType, regKey, entryName)))
			{
				container.Add(value);
			}
		}
	}
}
