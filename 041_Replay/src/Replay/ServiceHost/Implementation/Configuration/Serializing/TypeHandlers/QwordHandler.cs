/*
 * Writes long values unchanged as a QWORD and returns the stored 64-bit value as it is.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class QwordHandler : TrivialPrimitiveHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.QWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(long);
		}
	}
}
