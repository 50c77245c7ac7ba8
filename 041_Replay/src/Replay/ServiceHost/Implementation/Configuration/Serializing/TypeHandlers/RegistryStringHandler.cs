/*
 * Base for handlers that keep a value as a registry string: text comes from ToString unless
 * overridden, and whatever is read is turned into text before the derived parser runs.
 */
using System;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	internal abstract class RegistryStringHandler : RegistryValueHandler
	{
		protected sealed override RegistryValueKind RegistryValueKind
		{
			get { return RegistryValueKind.String; }
		}

		protected abstract object ToOriginal(string input);

		protected override object ToRegistryValue(object input)
		{
			return input.ToString();
		}

		protected sealed override object ToOriginal(object input, Type type)
		{
			return ToOriginal(input.ToString());
		}
	}
}
