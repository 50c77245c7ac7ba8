/*
 * Serializes a plain object as a registry key with one entry per public writable property, written
 * under the property name or, for a property with a custom location, at a separate key and value
 * name. A type qualifies only if it is not enumerable and every property type is supported; that
 * check walks nested types through a queue shared across calls, so self-referencing types do not
 * recurse without end. On reading, missing values keep the constructed default and setter failures
 * are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Configuration.Serializing;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	[HandlerStaticInfo(HandlerAbstractionLevel.Last)]
	internal sealed class DomainObjectHandler : RegistryKeyHandler<IEnumerable<SerializedPropertyWrapper>>
	{
		/// <summary>
		/// Guards the two collections below, which CheckPropertyTypes shares between nested calls.
		/// </summary>
		private readonly object _checkLock = new object();
		/// <summary>
		/// Types whose check is in progress; a property of one of these types counts as supported,
		/// which ends cycles.
		/// </summary>
		private readonly HashSet<Type> _typesUnderCheck = new HashSet<Type>();
		/// <summary>
		/// Property types waiting to be checked; a nested check also drains entries queued by the
		/// check enclosing it.
		/// </summary>
		private readonly Queue<Type> _typesCheckQueue = new Queue<Type>();

		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		protected override bool TryDefineSerializingContext(
			Type type,
			out IEnumerable<SerializedPropertyWrapper> context)
		{
			context = ExtractSerializableProperties(type);

			// A false result is not cached by the base class, so a rejected type is examined again
			// on each lookup.
			return IsNotEnumerableType(type) &&
				CheckPropertyTypes(
					type,
					context.Select(p => p.PropertyType));
		}

		protected override void SerializeMembers(
			object container,
			RegistryKey targetKey,
			string name)
		{
			foreach (var property in GetSerializingContext(container.GetType()))
			{
				var propertyName = property.Name;
				var value = property.GetValue(container);

				var customLocationAttribute = property.RegistrySerializerCustomLocation;

				// Without a custom location the value lands inside this object's own key under the
				// property name.
				if (customLocationAttribute == null)
				{
					RegistrySerializer
						.Serialize(value, targetKey, propertyName);
				}
				else
				{
					using (var baseKey = RegistryKeyActions.GetBaseRegistryKey(customLocationAttribute.BaseRegistryKey))
					using (var subKey = RegistryKeyActions.CreateSubKey(baseKey, customLocationAttribute.RegistryKey))
					{
						RegistrySerializer
							.Serialize(value, subKey, customLocationAttribute.RegistryValueName);
					}
				}
			}
		}

		protected override void DeserializeMembers(object container, RegistryKey regKey)
		{
			foreach (var property in GetSerializingContext(container.GetType()))
			{
				var customLocationAttribute = property.RegistrySerializerCustomLocation;

				object value;
				if (customLocationAttribute == null)
				{
					value = RegistrySerializer
						.Deserialize(property.PropertyType, regKey, property.Name);
				}
				else
				{
					using (var baseKey = RegistryKeyActions.GetBaseRegistryKey(customLocationAttribute.BaseRegistryKey))
					using (var subKey = RegistryKeyActions.CreateSubKey(baseKey, customLocationAttribute.RegistryKey))
					{
						value = RegistrySerializer
							.Deserialize(property.PropertyType, subKey, customLocationAttribute.RegistryValueName);
					}
				}

				// A null result, meaning nothing was stored, leaves the property at whatever the
				// constructor set.
				if (value != null)
				{
					try
					{
						property.SetValue(container, value);
					}
					catch (Exception ex)
					{
						_logger.ErrorException(
							ex,
							"Failed to set value for the property named {0}",
							property.Name);
					}
				}
			}
		}

		/// <summary>
		/// When the object's own key is absent, it is still built if some property lives at a
		/// custom location, since that value may exist elsewhere.
		/// </summary>
		protected override bool ShouldDeserializeIfSubkeyDoesNotExist(Type type)
		{
			var properties = GetSerializingContext(type);
			return properties.Any(p => p.RegistrySerializerCustomLocation != null);
		}

		protected override void DeserializeMembersForNotExistingSubkey<T>(ref T container)
		{
			foreach (var property in GetSerializingContext(container.GetType()))
			{
				var customLocationAttribute = property.RegistrySerializerCustomLocation;
				if (customLocationAttribute != null)
				{
					using (var baseKey = RegistryKeyActions.GetBaseRegistryKey(customLocationAttribute.BaseRegistryKey))
					using (var subKey = RegistryKeyActions.CreateSubKey(baseKey, customLocationAttribute.RegistryKey))
					{
						var value = RegistrySerializer
							.Deserialize(property.PropertyType, subKey, customLocationAttribute.RegistryValueName);
						if (value != null)
						{
							try
							{
								property.SetValue(container, value);
							}
							catch (Exception ex)
							{
								_logger.ErrorException(
									ex,
									"Failed to set value for the property named {0}",
									property.Name);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only public instance properties with a setter count; the ignore attribute is looked up
		/// including inherited attributes.
		/// </summary>
		private static IEnumerable<SerializedPropertyWrapper> ExtractSerializableProperties(Type type)
		{
			return type
				.GetProperties(BindingFlags.Instance | BindingFlags.Public)
				.Where(p =>
					p.CanWrite && !p.GetCustomAttributes(true).Any(x => x is RegistrySerializerIgnoreAttribute))
				.Select(p => new SerializedPropertyWrapper(p));
		}

		/// <summary>
		/// Any type implementing non-generic IEnumerable, such as string or a list, is refused here
		/// and left to other handlers.
		/// </summary>
		private static bool IsNotEnumerableType(Type type)
		{
			return type.GetInterface(typeof(System.Collections.IEnumerable).FullName) == null;
		}

		private bool CheckPropertyTypes(Type domainObjectType, IEnumerable<Type> propertyTypes)
		{
			// lock is reentrant, so a nested check that reaches this method again on the same
			// thread runs inside this lock on the same queue. Example: A has properties B and int,
			// and B has property A. A is marked and B and int are queued. Checking B marks B and
			// queues A, then its loop drains int and skips A because A is marked, so both checks
			// return true.
			lock (_checkLock)
			{
				if (!_typesUnderCheck.Contains(domainObjectType))
				{
					_typesUnderCheck.Add(domainObjectType);
					foreach (var type in propertyTypes)
					{
						_typesCheckQueue.Enqueue(type);
					}
				}

				while (_typesCheckQueue.Any())
				{
					var typeUnderCheck = _typesCheckQueue.Dequeue();

					if (!_typesUnderCheck.Contains(typeUnderCheck) && !RegistrySerializer.Supports(typeUnderCheck))
					{
						// A failure clears all pending state, including entries queued by
						// enclosing checks, so none of them resumes with leftover work.
						_typesUnderCheck.Clear();
						_typesCheckQueue.Clear();

						return false;
					}
				}

				// Only this type is unmarked; types from nested successful checks were unmarked by
				// those calls.
				_typesUnderCheck.Remove(domainObjectType);

				return true;
			}
		}
	}
}
