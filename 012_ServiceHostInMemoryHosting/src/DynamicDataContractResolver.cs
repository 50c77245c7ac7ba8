using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace ServiceHost.InMemoryHosting
{
    /// <summary>
    /// Writes contract types under their own CLR name and namespace and resolves them back through
    /// a table built from the given assemblies.
    /// </summary>
    public class DynamicDataContractResolver : DataContractResolver
    {
        private readonly IDictionary<int, Type> _typesCache = new Dictionary<int, Type>();

        public DynamicDataContractResolver(IEnumerable<Assembly> assemblies)
        {
            BuildTypesCache(assemblies);
        }

        private void BuildTypesCache(IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                var types = assembly.GetTypes().Where(type => type.GetCustomAttributes(false).Any(x => x is DataContractAttribute || x is CollectionDataContractAttribute));
                foreach (var type in types)
                {
                    // The key is only the hash of the full name, so two types with equal hashes
                    // make Add throw, and a name with the same hash as another finds the wrong
                    // type. Nested types are also keyed by namespace.name, as written on the wire.
                    _typesCache.Add(type.FullName.GetHashCode(), type);
                    var wireKey = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", type.Namespace, type.Name).GetHashCode();
                    if (!_typesCache.ContainsKey(wireKey))
                    {
                        _typesCache.Add(wireKey, type);
                    }
                }
            }
        }

        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver,
            out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            var isContractType = type.GetCustomAttributes(false)
                .Any(attr => attr is DataContractAttribute || attr is CollectionDataContractAttribute);

            if(isContractType)
            {
                // Uses the CLR name and namespace, not the contract's declared name, so both sides
                // must load the same contract types.
                typeName = new XmlDictionaryString(XmlDictionary.Empty, type.Name, 0);
                typeNamespace = new XmlDictionaryString(XmlDictionary.Empty, type.Namespace, 0);
                return true;
            }

            return knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType,
            DataContractResolver knownTypeResolver)
        {
            return GetType(typeName, typeNamespace, declaredType, knownTypeResolver);
        }

        public Type GetType(string typeName, string typeNamespace, Type declaredType,
            DataContractResolver knownTypeResolver)
        {
            // Rebuilds the full name as namespace.name, matching the key used in the cache; nested
            // types are found through their additional namespace.name key.
            var key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", typeNamespace, typeName);

            Type type;
            if (!_typesCache.TryGetValue(key.GetHashCode(), out type))
            {
                type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            }

            return type;
        }
    }
}
