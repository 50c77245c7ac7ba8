/*
 * Writes a Uri as its string form and rebuilds it with the Uri constructor, which accepts only
 * absolute text and otherwise throws UriFormatException.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.First)]
	internal sealed class UriHandler : RegistryStringHandler
	{
		protected override bool MatchesHandlersPreconditions(Type type)
		{
			return type == typeof(Uri);
		}

		protected override object ToOriginal(string input)
		{
			return new Uri(input);
		}
	}
}
