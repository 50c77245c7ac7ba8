/*
 * A string-to-string map of feature toggles that data contract serialization writes as a
 * collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.FeatureToggles
{
    [CollectionDataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class FeatureTogglesDictionary : Dictionary<string, string>
    {
        public FeatureTogglesDictionary()
        {
        }

        public FeatureTogglesDictionary(IDictionary<string, string> dictionary) : base(dictionary)
        {
        }

        /// <summary>
        /// Returns a new empty dictionary on each call, so callers can change it without affecting
        /// one another.
        /// </summary>
        public static FeatureTogglesDictionary GetDefaults()
        {
            return new FeatureTogglesDictionary();
        }
    }
}
