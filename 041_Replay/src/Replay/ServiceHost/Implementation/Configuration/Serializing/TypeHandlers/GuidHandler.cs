/*
 * Stores a Guid as its default string form and reads it back with Guid.Parse, which throws
 * FormatException on malformed text.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class GuidHandler : RegistryStringHandler
	{
		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(Guid);
		}

		protected override object ToOriginal(string input)
		{
			return Guid.Parse(input);
		}
	}
}
