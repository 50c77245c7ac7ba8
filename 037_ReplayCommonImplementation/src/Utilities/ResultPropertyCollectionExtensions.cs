namespace Replay.Common.Implementation.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.Linq;

    /// <summary>
    /// The ResultPropertyCollectionExtensions class
    /// </summary>
    public static class ResultPropertyCollectionExtensions
    {
        /// <summary>
        /// Extension method of ResultPropertyCollection class
        /// </summary>
        /// <param name="props">
        /// Instance of ResultPropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as string
        /// </returns>
        public static string GetString(this ResultPropertyCollection props, string propertyName)
        {
             // Same rules as PropertyCollectionExtensions.GetString, applied to search results.
             if (props.Contains(propertyName))
            {
                // Only the first value of a multi-valued result property is returned.
                return props[propertyName][0].ToInvariantString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Extension method of ResultPropertyCollection class
        /// </summary>
        /// <param name="props">
        /// Instance of ResultPropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the Array of string
        /// </returns>
        public static IEnumerable<string> GetStringCollection(this ResultPropertyCollection props, string propertyName)
        {
            List<string> res = new List<string>();

            if (props.Contains(propertyName))
            {
                // A non-string value throws InvalidCastException.
                res.AddRange(props[propertyName].Cast<string>());
            }

            return res;
        }

        /// <summary>
        /// Extension method of ResultPropertyCollection class
        /// </summary>
        /// <param name="props">
        /// Instance of ResultPropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Integer
        /// </returns>
        public static int GetInt(this ResultPropertyCollection props, string propertyName)
        {
            if (props.Contains(propertyName))
            {
                // A missing property gives 0.
                return props[propertyName][0].ToInt32();
            }

            return 0;
        }

        /// <summary>
        /// Extension method of ResultPropertyCollection class
        /// </summary>
        /// <param name="props">
        /// Instance of ResultPropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Guid
        /// </returns>
        public static Guid GetGuid(this ResultPropertyCollection props, string propertyName)
        {
            if (props.Contains(propertyName))
            {
                // A value that is not a 16-byte byte[] throws.
                return new Guid(props[propertyName][0] as byte[]);
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Extension method of ResultPropertyCollection class
        /// </summary>
        /// <param name="props">
        /// Instance of ResultPropertyCollection class
        /// </param>
        /// <param name="propertyName">
        /// The property name to get
        /// </param>
        /// <returns>
        /// Returns the value of the property as Boolean
        /// </returns>
        public static bool GetBool(this ResultPropertyCollection props, string propertyName)
        {
            // A missing property reads as false.
            return props.Contains(propertyName) && props[propertyName][0].ToBoolean();
        }
    }
}
