/*
 * Reads feature toggle values by name and updates them from a dictionary of names to values.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.FeatureToggles
{
    public interface IFeatureTogglesManager
    {
        string GetFeatureToggle(string featureName);

        void UpdateFeatureToggles(IDictionary<string, string> newFeatureToggles);
    }
}
