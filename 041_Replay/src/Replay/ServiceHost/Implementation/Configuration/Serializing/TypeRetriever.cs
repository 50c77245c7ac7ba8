/*
 * Resolves a stored type name to a Type. It tries the preferred assembly first, then a cache, then
 * every assembly loaded in the current application domain, where exactly one must define the name.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Replay.ServiceHost.Implementation.Resources;

namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
	internal class TypeRetriever : ITypeRetriever
	{
		public Type GetTypeByName(string name, Assembly preferredAssembly)
		{
			Type result;

			// Hits in the preferred assembly are not cached, so that assembly is searched again on
			// each call.
			if (preferredAssembly != null)
			{
				result = preferredAssembly.GetType(name);

				if (result != null)
				{
					return result;
				}
			}

			if (_knownTypes.TryGetValue(name, out result))
			{
				return result;
			}

			try
			{
				// SingleOrDefault throws InvalidOperationException when two or more assemblies
				// define the name, which becomes the ambiguity error; when none does, it gives
				// null.
				result = AppDomain.CurrentDomain
					.GetAssemblies()
					.Select(a => a.GetType(name))
					.SingleOrDefault(t => t != null);
			}
			catch (InvalidOperationException)
			{
				throw OnTypeAmbiguity(name);
			}

			if (result == null)
			{
				throw OnTypeNotFound(name);
			}

			// Only domain-wide hits are cached, keyed by name alone, so a later call whose
			// preferred assembly defines the name still finds it there first.
			_knownTypes[name] = result;
			return result;
		}

		private static InvalidOperationException OnTypeNotFound(string name)
		{
			return new InvalidOperationException(
				string.Format(
					ServiceHostImplementationLocalization.Culture,
					"Stored type is not present in application domain." +
						"{0}Missing type name: {1}",
					Environment.NewLine,
					name));
		}

		private static InvalidOperationException OnTypeAmbiguity(string name)
		{
			return new InvalidOperationException(
				string.Format(
					ServiceHostImplementationLocalization.Culture,
					"{0}" +
						"{1}" +
						"{2}" +
						"{3}{4}",
					"Ambiguous choice between types in application domain: ",
					"preferred assembly does not contain type with such name while two or more other do.",
					Environment.NewLine,
					"Type name: ",
					name));
		}

		private readonly ConcurrentDictionary<string, Type> _knownTypes = new ConcurrentDictionary<string, Type>();
	}
}
