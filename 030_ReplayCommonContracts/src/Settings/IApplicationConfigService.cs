namespace Replay.Common.Contracts.Settings
{
    using System.Collections.Generic;

    /// <summary>
    /// Reads and writes settings held in the application configuration.
    /// </summary>
    public interface IApplicationConfigService
    {
        /// <summary>
        /// Forces the refresh with the value of the configuration
        /// </summary>
        void RefreshConfigSettings();

        /// <summary>
        /// Gets the value from configuration
        /// </summary>
        string GetValueFromAppSettings(string keyName);

        /// <summary>
        /// Gets the feature toggles from configuration
        /// </summary>
        IDictionary<string, string> GetFeatureTogglesFromAppSettings();

        /// <summary>
        /// Saves {feature:enabled/disabled} toggles to configuration
        /// </summary>
        void SaveFeatureTogglesToAppSettings(IDictionary<string, string> featureToggles);
    }
}
