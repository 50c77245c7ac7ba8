using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class LongBasedEnumHandler : RegistryValueHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.QWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type.IsEnum && Enum.GetUnderlyingType(type) == typeof(long);
		}

		protected override object ToRegistryValue(object input)
		{
			return Convert.ToInt64(input, CultureInfo.InvariantCulture);
		}

		protected override object ToOriginal(object input, Type type)
		{
			// A QWORD reads back as a long; a DWORD written for this enum before reads as an int.
			// Both parse from their decimal text.
			return Enum.Parse(type, input.ToString());
		}
	}
}
