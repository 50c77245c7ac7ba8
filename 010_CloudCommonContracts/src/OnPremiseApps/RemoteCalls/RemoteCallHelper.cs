/*
 * Resolves a type from its full name by scanning each assembly loaded in the current AppDomain,
 * returning the first ordinal match or throwing ArgumentException.
 */
namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// A helper class for remote calls.
    /// </summary>
    public static class RemoteCallHelper
    {
        /// <summary>
        /// Finds a <see cref="Type"/> by its name.
        /// </summary>
        /// <param name="typeName">Type name.</param>
        /// <returns><see cref="Type"/> object.</returns>
        public static Type GetTypeFromName(string typeName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    // An assembly whose types fail to load throws ReflectionTypeLoadException and
                    // is skipped entirely, so none of its types can match.
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException)
                {
                    continue;
                }

                foreach (var type in types)
                {
                    // Case-sensitive: 'System.Guid' matches and 'system.guid' does not; if two
                    // assemblies hold the same full name, the first one scanned wins.
                    if (type.FullName.Equals(typeName, StringComparison.Ordinal))
                    {
                        return type;
                    }
                }
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, Localization.CanNotFindType, typeName));
        }
    }
}
