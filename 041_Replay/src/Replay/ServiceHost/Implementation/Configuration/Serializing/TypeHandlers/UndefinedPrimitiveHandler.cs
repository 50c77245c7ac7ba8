/*
 * Catches primitive types that no fixed-kind handler names, such as double or char, writing them
 * with kind Unknown so the registry API picks the kind from the value.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.Second)]
	internal sealed class UndefinedPrimitiveHandler : TrivialPrimitiveHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.Unknown; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type.IsPrimitive;
		}
	}
}
