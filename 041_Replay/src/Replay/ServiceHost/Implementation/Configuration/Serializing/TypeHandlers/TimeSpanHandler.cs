/*
 * Writes a TimeSpan in its default constant format, so 1 day 2 hours becomes 1.02:00:00, and
 * parses it back with the invariant culture.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class TimeSpanHandler : RegistryStringHandler
	{
		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(TimeSpan);
		}

		protected override object ToOriginal(string input)
		{
			return TimeSpan.Parse(input, CultureInfo.InvariantCulture);
		}
	}
}
