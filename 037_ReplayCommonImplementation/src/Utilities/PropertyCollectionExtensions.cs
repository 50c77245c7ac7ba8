namespace Replay.Common.Implementation.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.Linq;

    /// <summary>
    /// The PropertyCollectionExtensions class
    /// </summary>
    public static class PropertyCollectionExtensions
    {
        /// <summary>
        /// Extension method of PropertyCollection class
        /// </summary>
        /// <param name="propertyCollection">
        /// Instance of PropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as string
        /// </returns>
        public static string GetString(this PropertyCollection propertyCollection, string propertyName)
        {
            // Contains does a case-insensitive lookup on the directory attribute name.
            if (propertyCollection.Contains(propertyName))
            {
                // Only the first value of a multi-valued attribute is returned; the others are
                // ignored.
                return propertyCollection[propertyName][0].ToInvariantString();
            }

            // A missing attribute gives an empty string, so callers cannot tell it apart from an
            // empty value.
            return string.Empty;
        }

        /// <summary>
        /// Extension method of PropertyCollection class
        /// </summary>
        /// <param name="propertyCollection">
        /// Instance of PropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the Array of string
        /// </returns>
        public static IEnumerable<string> GetStringCollection(this PropertyCollection propertyCollection, string propertyName)
        {
            List<string> res = new List<string>();

            if (propertyCollection.Contains(propertyName))
            {
                // Cast throws InvalidCastException if any value is not a string, such as a byte[]
                // attribute.
                res.AddRange(propertyCollection[propertyName].Cast<string>());
            }

            // Always a new list, empty when the attribute is absent, never null.
            return res;
        }

        /// <summary>
        /// Extension method of PropertyCollection class
        /// </summary>
        /// <param name="propertyCollection">
        /// Instance of PropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Integer
        /// </returns>
        public static int GetInt(this PropertyCollection propertyCollection, string propertyName)
        {
            if (propertyCollection.Contains(propertyName))
            {
                // A missing attribute gives 0, which cannot be told apart from a stored 0.
                return propertyCollection[propertyName][0].ToInt32();
            }

            return 0;
        }

        /// <summary>
        /// Extension method of PropertyCollection class
        /// </summary>
        /// <param name="propertyCollection">
        /// Instance of PropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Guid
        /// </returns>
        public static Guid GetGuid(this PropertyCollection propertyCollection, string propertyName)
        {
            if (propertyCollection.Contains(propertyName))
            {
                // The value must be a 16-byte array. Any other type makes the as-cast null, and
                // new Guid(null) then throws ArgumentNullException.
                return new Guid(propertyCollection[propertyName][0] as byte[]);
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Extension method of PropertyCollection class
        /// </summary>
        /// <param name="propertyCollection">
        /// Instance of PropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Boolean
        /// </returns>
        public static bool GetBool(this PropertyCollection propertyCollection, string propertyName)
        {
            // Short-circuit makes a missing attribute read as false.
            return propertyCollection.Contains(propertyName) && propertyCollection[propertyName][0].ToBoolean();
        }
    }
}
