/*
 * Stores a Version as REG_SZ text written by ToString and parses it back on read.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal class VersionHandler : RegistryStringHandler
	{
		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(Version);
		}

		protected override object ToOriginal(string input)
		{
			// Version.ToString writes only the defined parts, for example "1.2.3", which Parse
			// reads back with the same parts.
			return Version.Parse(input);
		}
	}
}
