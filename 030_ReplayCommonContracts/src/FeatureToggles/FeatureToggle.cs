/*
 * Configuration element for one feature toggle: a name that serves as the collection key and a
 * string value. Both are stored in the base element's property bag, not in fields.
 */
using System;
using System.Configuration;

namespace Replay.Common.Contracts.FeatureToggles
{
    public class FeatureToggle : ConfigurationElement
    {
        public FeatureToggle()
        {
        }

        public FeatureToggle(String featureName, string value)
        {
            FeatureName = featureName;
            Value = value;
        }

        [ConfigurationProperty("FeatureName", DefaultValue = "Feature", IsRequired = true, IsKey = true)]
        public String FeatureName
        {
            get { return (String)this["FeatureName"]; }
            set { this["FeatureName"] = value; }
        }

        /// <summary>
        /// The value is kept as text, not as a Boolean, and its declared default is the text false.
        /// </summary>
        [ConfigurationProperty("Value", DefaultValue = "false", IsRequired = true, IsKey = false)]
        public string Value
        {
            get { return (string)this["Value"]; }
            set { this["Value"] = value; }
        }
    }
}
