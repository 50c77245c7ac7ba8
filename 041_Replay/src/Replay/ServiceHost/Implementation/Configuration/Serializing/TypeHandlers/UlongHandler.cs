/*
 * Stores ulong in a QWORD by reinterpreting its bits as long, and reverses that on read.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class UlongHandler : RegistryValueHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.QWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(ulong);
		}

		protected override object ToRegistryValue(object input)
		{
			// Example: ulong.MaxValue is written as -1, and -1 read back casts to ulong.MaxValue
			// again.
			return (long)Convert.ToUInt64(input, CultureInfo.InvariantCulture);
		}

		protected override object ToOriginal(object input, Type type)
		{
			return (ulong)Convert.ToInt64(input, CultureInfo.InvariantCulture);
		}
	}
}
