// Stand-in for the Azure configuration library's CloudConfigurationManager (not served): reads the application's appSettings.
using System.Configuration;

namespace Microsoft.WindowsAzure
{
    public static class CloudConfigurationManager
    {
        /// <summary>
        /// The named setting, or null when the configuration has none.
        /// </summary>
        public static string GetSetting(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }
    }
}
