/*
 * Stores uint in a DWORD by reinterpreting its bits as int, and undoes that on read.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class UintHandler : RegistryValueHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.DWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(uint);
		}

		protected override object ToRegistryValue(object input)
		{
			// Example: 4000000000 exceeds int's range, so the cast wraps it to -294967296, which
			// the reverse cast restores to 4000000000.
			return (int)Convert.ToUInt32(input, CultureInfo.InvariantCulture);
		}

		protected override object ToOriginal(object input, Type type)
		{
			return (uint)Convert.ToInt32(input, CultureInfo.InvariantCulture);
		}
	}
}
