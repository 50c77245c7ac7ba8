/*
 * Base for handlers that store a value directly as one named registry value of a fixed kind,
 * converting it on write and on read through the derived class.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	internal abstract class RegistryValueHandler : SerializingHandler<object>
	{
		protected abstract RegistryValueKind RegistryValueKind { get; }

		protected abstract bool MatchesHandlersPreconditions(Type type);

		protected abstract object ToRegistryValue(object input);

		protected abstract object ToOriginal(object input, Type type);

		public sealed override void Serialize(object obj, RegistryKey regKey, string name)
		{
			var value = ToRegistryValue(obj);
			regKey.SetValue(name, value, RegistryValueKind);
		}

		public sealed override object Deserialize(Type type, RegistryKey regKey, string name)
		{
			var regValue = regKey.GetValue(name);

			// A missing value yields null. Otherwise the parsed result is converted to the
			// requested type, so a DWORD read as int 7 for a short property becomes short 7, and a
			// value out of range throws OverflowException.
			return regValue != null
				? Convert.ChangeType(
					ToOriginal(regValue, type),
					type,
					CultureInfo.InvariantCulture)
				: null;
		}

		protected override bool TryDefineSerializingContext(Type type, out object context)
		{
			context = null;
			return MatchesHandlersPreconditions(type);
		}
	}
}
