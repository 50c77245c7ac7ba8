/*
 * Base for handlers that store an object in its own subkey. Serializing creates the subkey,
 * records the runtime type's full name in its unnamed value and lets the derived class write
 * members. Deserializing opens the subkey, resolves the recorded type, checks it against the
 * requested one, creates it with its parameterless constructor and lets the derived class fill it.
 */
using System;
using Microsoft.Win32;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing.TypeHandlers
{
	public abstract class RegistryKeyHandler<TSerializingContext> : SerializingHandler<TSerializingContext>
	{
		protected abstract void SerializeMembers(object container, RegistryKey targetKey, string name);

		protected abstract void DeserializeMembers(object container, RegistryKey regKey);

		public IRegistrySerializer RegistrySerializer { get; set; }

		public ITypeRetriever TypeRetriever { get; set; }

		/// <summary>
		/// The empty name addresses the key's default value, which holds the type name; collection
		/// handlers skip it when listing elements.
		/// </summary>
		protected static string TypeNameValueName
		{
			get { return string.Empty; }
		}

		public sealed override void Serialize(object obj, RegistryKey regKey, string name)
		{
			using (var subKey = RegistryKeyActions.CreateSubKey(regKey, name))
			{
				SetStoredObjectType(subKey, obj.GetType());
				SerializeMembers(obj, subKey, name);
			}
		}

		public sealed override object Deserialize(Type type, RegistryKey regKey, string name)
		{
			using (var subKey = RegistryKeyActions.OpenSubKey(regKey, name, false))
			{
				if (subKey == null)
				{
					if (ShouldDeserializeIfSubkeyDoesNotExist(type))
					{
						// Activator.CreateInstance needs a public parameterless constructor and
						// throws MissingMethodException without one.
						object obj = Activator.CreateInstance(type);
						DeserializeMembersForNotExistingSubkey(ref obj);

						return obj;
					}
					else
					{
						return null;
					}
				}
				else
				{
					var deserializingType = GetStoredObjectType(subKey, type);
					// A stored derived type passes, so a property declared as a base class gets an
					// instance of the derived class that was written.
					if (!type.IsAssignableFrom(deserializingType))
					{
						throw OnTypesMismatch(subKey, deserializingType, type);
					}

					var obj = Activator.CreateInstance(deserializingType);
					DeserializeMembers(obj, subKey);

					return obj;
				}
			}
		}

		protected virtual bool ShouldDeserializeIfSubkeyDoesNotExist(Type type)
		{
			return false;
		}

		protected virtual void DeserializeMembersForNotExistingSubkey<T>(ref T container)
		{
		}

		private Type GetStoredObjectType(RegistryKey regKey, Type type)
		{
			var typeName = regKey.GetValue(TypeNameValueName) as string;
			if (typeName == null)
			{
				return type;
			}

			// Lookup starts in the requested type's assembly, so a name found there wins over the
			// same name in other assemblies.
			return TypeRetriever.GetTypeByName(typeName, type.Assembly);
		}

		private static void SetStoredObjectType(RegistryKey regKey, Type type)
		{
			regKey.SetValue(TypeNameValueName, type.FullName);
		}

		private static TypesMismatchException OnTypesMismatch(RegistryKey regKey, Type existentType, Type expectedType)
		{
			return new TypesMismatchException(
				string.Format(
					ServiceHostImplementationLocalization.Culture,
					"Registry record stores an object of type that is not compatible with expected type." +
						"{0}Registry key: {1};" +
						"{0}Existent: {2}; " +
						"{0}Expected: {3}",
					Environment.NewLine,
					regKey.Name,
					existentType.FullName,
					expectedType.FullName));
		}
	}
}
