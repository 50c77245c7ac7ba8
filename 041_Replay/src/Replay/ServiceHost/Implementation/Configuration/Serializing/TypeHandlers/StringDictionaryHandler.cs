/*
 * Uses string dictionary keys directly as entry names; registry names ignore case, so keys
 * differing only in case map to one entry.
 */
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class StringDictionaryHandler : DictionaryHandler<string>
	{
		protected override string ToEntryName(string key)
		{
			return key;
		}

		protected override string ToDictionaryKey(string entryName)
		{
			return entryName;
		}
	}
}
