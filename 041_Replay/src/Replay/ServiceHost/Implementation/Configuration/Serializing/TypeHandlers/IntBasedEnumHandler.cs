/*
 * Stores int-based enums as a DWORD holding the numeric value and rebuilds the enum from that
 * number.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class IntBasedEnumHandler : RegistryValueHandler
	{
		protected override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.DWord; }
		}

		protected override bool MatchesHandlersPreconditions(Type type)
		{
			if (type.IsEnum)
			{
				var underlyingType = Enum.GetUnderlyingType(type);
				// Long-based enums are left to LongBasedEnumHandler, which writes a QWORD.
				return underlyingType == typeof(int);
			}

			return false;
		}

		protected override object ToRegistryValue(object input)
		{
			return Convert.ToInt32(input, CultureInfo.InvariantCulture);
		}

		protected override object ToOriginal(object input, Type type)
		{
			// The DWORD comes back as an int, so parsing its decimal text gives the member with
			// that value; for example, 2 becomes enum value 2 whether or not it is named.
			return Enum.Parse(type, input.ToString());
		}
	}
}
