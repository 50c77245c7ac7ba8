/*
 * Configuration section that exposes one feature-toggle collection under the FeatureToggles
 * element. Its entries use add, remove and clear child elements, and the framework creates and
 * fills the collection when the section loads.
 */
using System.Configuration;

namespace Replay.Common.Contracts.FeatureToggles
{
    public class FeatureTogglesSection : ConfigurationSection
    {
        [ConfigurationProperty("FeatureToggles", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(FeatureTogglesCollection),
            AddItemName = "add",
            ClearItemsName = "clear",
            RemoveItemName = "remove")]
        public FeatureTogglesCollection FeatureToggles
        {
            get
            {
                return (FeatureTogglesCollection)this["FeatureToggles"];
            }
        }
    }
}
