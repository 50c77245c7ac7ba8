/*
 * Base for handlers whose values need no conversion, together with the DWORD handler for small
 * integral types and bool.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	internal abstract class TrivialPrimitiveHandler : RegistryValueHandler
	{
		protected sealed override object ToRegistryValue(object input)
		{
			return input;
		}

		protected sealed override object ToOriginal(object input, Type type)
		{
			return input;
		}
	}

	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class DwordPrimitiveHandler : TrivialPrimitiveHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.DWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			// The registry stores these as a 32-bit DWORD and returns an int that the base
			// converts back; for example, true is written as 1 and 1 reads back as true.
			return type == typeof(bool) ||
				type == typeof(byte) ||
				type == typeof(sbyte) ||
				type == typeof(short) ||
				type == typeof(ushort) ||
				type == typeof(int);
		}
	}
}
