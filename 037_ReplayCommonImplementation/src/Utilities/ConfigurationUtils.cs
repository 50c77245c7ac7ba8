/*
 * Reads typed values from the application's appSettings section and falls back to a
 * caller-supplied default when a key is missing, empty or cannot be parsed, so no getter throws
 * for bad values. Each getter reads ConfigurationManager.AppSettings on every call without
 * caching. IsRecoveryConsole is the exception: it evaluates GetBool once through a Lazy and keeps
 * that answer for the life of the process.
 */
using System;
using System.Configuration;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Aggregate most common opeartions for configuration manipulation
    /// Note: there is no try-catch in the body of functions,
    /// if any error occurs here - it will have exact place in callstack
    /// and no more exceptions will be thrown to outer levels
    /// </summary>
    public static class ConfigurationUtils
    {
        #region Properties
        /// <summary>
        /// The first read runs AgentIsRecoveryConsoleInstance through the Lazy, and later reads
        /// return the cached value even if the setting changes.
        /// </summary>
        public static bool IsRecoveryConsole { get { return _isRecoveryConsole.Value; } }
        #endregion
        #region Public Methods
        public static String GetString(String configName, String defaultValue = null)
        {
            // A missing key yields null and an empty value yields "", and the next check maps both
            // to defaultValue.
            var ret = ConfigurationManager.AppSettings[configName];
            if (String.IsNullOrEmpty(ret))
            {
                ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// A missing key reaches TryParse as null, which fails, so the result is still
        /// defaultValue; for example "abc" or "2147483648" also give defaultValue.
        /// </summary>
        public static int GetInt(String configName, int defaultValue = 0)
        {
            var val = ConfigurationManager.AppSettings[configName];
            var ret = defaultValue;
            if (String.IsNullOrEmpty(val))
            {
                ret = defaultValue;
            }
            // TryParse overwrites ret with 0 on failure, so the default has to be restored
            // afterwards rather than relied on from the initializer.
            if (!Int32.TryParse(val, out ret))
            {
                ret = defaultValue;
            }
            return ret;
        }

        public static UInt32 GetUint32(String configName, uint defaultValue = 0)
        {
            var val = ConfigurationManager.AppSettings[configName];
            var ret = defaultValue;
            if (String.IsNullOrEmpty(val))
            {
                ret = defaultValue;
            }
            // Negative text such as "-1" fails to parse as unsigned and falls back to
            // defaultValue.
            if (!UInt32.TryParse(val, out ret))
            {
                ret = defaultValue;
            }
            return ret;
        }

        public static double GetDouble(String configName, double defaultValue = 0)
        {
            var val = ConfigurationManager.AppSettings[configName];
            var ret = defaultValue;
            if (String.IsNullOrEmpty(val))
            {
                ret = defaultValue;
            }
            // Parsing follows the current culture, so "1.5" gives 1.5 only where '.' is the
            // decimal separator; otherwise the result may differ or fall back to defaultValue.
            if (!Double.TryParse(val, out ret))
            {
                ret = defaultValue;
            }
            return ret;
        }

        public static bool GetBool(String configName, bool defaultValue = false)
        {
            var val = ConfigurationManager.AppSettings[configName];
            var ret = defaultValue;
            if (String.IsNullOrEmpty(val))
            {
                return defaultValue;
            }
            // Only "true" or "false" in any letter case parse; values like "1" or "yes" return
            // defaultValue.
            if (!Boolean.TryParse(val.ToLowerInvariant(), out ret))
            {
                return defaultValue;
            }
            return ret;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads still run the factory only
        /// once.
        /// </summary>
        private static readonly Lazy<bool> _isRecoveryConsole = new Lazy<bool>(AgentIsRecoveryConsoleInstance);

        private static bool AgentIsRecoveryConsoleInstance()
        {
            return GetBool("IsAgentRecoveryConsoleInstance", false);
        }

        #endregion
    }//class ConfigurationUtils
}//namespace
