/*
 * Base of all type handlers: it decides whether a type is handled by asking the derived class once
 * per type and caching the resulting context in a thread-safe dictionary, then hands that context
 * to the serializing code.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using Microsoft.Win32;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	public abstract class SerializingHandler<TSerializingContext> : ISerializingHandler, ISerializingActions
	{
		/// <summary>
		/// Only successful matches are cached; a type that fails is asked about again on every
		/// call.
		/// </summary>
		private readonly ConcurrentDictionary<Type, TSerializingContext> _correspondingTypes =
			new ConcurrentDictionary<Type, TSerializingContext>();

		public abstract void Serialize(object obj, RegistryKey regKey, string name);

		public abstract object Deserialize(Type type, RegistryKey regKey, string name);

		protected abstract bool TryDefineSerializingContext(Type type, out TSerializingContext context);

		public bool IsResponsibleFor(Type type)
		{
			TSerializingContext context;
			return TryGetSerializingContext(type, out context);
		}

		protected TSerializingContext GetSerializingContext(Type type)
		{
			TSerializingContext context;
			if (!TryGetSerializingContext(type, out context))
			{
				throw OnTypeNotSupported(type);
			}

			return context;
		}

		private bool TryGetSerializingContext(Type type, out TSerializingContext context)
		{
			if (_correspondingTypes.TryGetValue(type, out context))
			{
				return true;
			}

			// Two threads may define the same type at once; the indexer keeps the last context
			// written, so repeated definitions must yield equal results.
			if (TryDefineSerializingContext(type, out context))
			{
				_correspondingTypes[type] = context;
				return true;
			}

			return false;
		}

		private static InvalidOperationException OnTypeNotSupported(Type type)
		{
			return new InvalidOperationException(
				string.Format(
					CultureInfo.InvariantCulture,
					"The handler is not responsible for objects of type \'{0}\'", type.FullName));
		}
	}
}
