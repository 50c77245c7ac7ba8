/*
 * Writes strings unchanged as a registry string value and reads them back as stored; only the
 * exact type string matches.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal class StringHandler : TrivialPrimitiveHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.String; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(string);
		}
	}
}
