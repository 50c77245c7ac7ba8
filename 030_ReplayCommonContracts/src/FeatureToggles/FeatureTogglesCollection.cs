/*
 * Configuration element collection of feature toggles keyed by feature name. It looks up by index
 * or by name, adds and removes by element, index or name, and flattens every toggle into a
 * name-to-value dictionary. The configuration framework calls CreateNewElement and GetElementKey
 * when it reads a file, so the key that Get and Remove match against is FeatureName.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Replay.Common.Contracts.FeatureToggles
{
    public class FeatureTogglesCollection : ConfigurationElementCollection
    {
        public FeatureToggle this[Int32 index]
        {
            get { return (FeatureToggle)BaseGet(index); }
            set
            {
                // An element already in that slot is removed first, so the new element is inserted
                // at the same index.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        public void Add(FeatureToggle featureToggle)
        {
            BaseAdd(featureToggle);
        }

        public FeatureToggle Get(String featureName)
        {
            return (FeatureToggle)BaseGet(featureName);
        }

        public Dictionary<string, string> GetAllFeatureToggles()
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            foreach (object key in BaseGetAllKeys())
            {
                // Example: toggles A with value true and B with value false yield a dictionary
                // holding A to "true" and B to "false". The values stay as strings.
                dict.Add(key.ToString(), ((FeatureToggle)BaseGet(key)).Value);
            }

            return dict;
        }

        public void Remove(FeatureToggle featureToggle)
        {
            BaseRemove(featureToggle.FeatureName);
        }

        public void RemoveAt(Int32 index)
        {
            BaseRemoveAt(index);
        }

        public void Remove(String featureName)
        {
            BaseRemove(featureName);
        }

        public void Clear()
        {
            BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new FeatureToggle();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            return ((FeatureToggle)element).FeatureName;
        }
    }
}
