/*
 * Maps DateTime to and from a registry string in the XML round-trip form, which keeps the Kind: a
 * UTC value gains a trailing Z and a local one its offset.
 */
using System;
using System.Xml;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class DateTimeHandler : RegistryStringHandler
	{
		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(DateTime);
		}

		protected override object ToRegistryValue(object input)
		{
			return XmlConvert.ToString((DateTime)input, XmlDateTimeSerializationMode.RoundtripKind);
		}

		protected override object ToOriginal(string input)
		{
			return XmlConvert.ToDateTime(input, XmlDateTimeSerializationMode.RoundtripKind);
		}
	}
}
