/*
 * Provides white labeling values built lazily on first read: the searcher locates a configuration
 * file, the reader loads a ProductInfo from it, and the converter fills gaps with defaults.
 * Callers can override individual properties by name. Each change discards both cached results, so
 * the next read searches, reads and converts again and then applies the overrides.
 * PlaceholdersReplacements is derived from the current white labeling object and maps placeholder
 * names to property values.
 */
using Replay.Common.WhiteLabeling.Contracts;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Replay.Common.WhiteLabeling.Implementation
{
    public class WhiteLabelingService : IWhiteLabelingService
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IConfigurationReader _configurationReader;
        private readonly IWhiteLabelingConfigurationSearcher _searcher;
        private readonly IWhiteLabelingInfoConverter _infoConverter;
        /// <summary>
        /// Public properties of the concrete WhiteLabelingInformation type, used to resolve
        /// override names.
        /// </summary>
        private readonly Lazy<IList<PropertyInfo>> _whiteLabelingInformationProperties;
        /// <summary>
        /// Override values keyed by property, applied on top of the converted result every time it
        /// is rebuilt.
        /// </summary>
        private readonly Dictionary<PropertyInfo, string> _extendedNamings = new Dictionary<PropertyInfo, string>();
        /// <summary>
        /// This Lazy is replaced whenever the overrides change, so the next read of
        /// PlaceholdersReplacements reflects them.
        /// </summary>
        private Lazy<IDictionary<string, string>> _placeholdersReplacements;

        private Lazy<IWhiteLabelingInformation> _whiteLabelingInformation;

        public WhiteLabelingService(IConfigurationReader configurationReader, IWhiteLabelingConfigurationSearcher searcher, IWhiteLabelingInfoConverter infoConverter)
        {
            _configurationReader = configurationReader;
            _searcher = searcher;
            _infoConverter = infoConverter;

            _whiteLabelingInformation = new Lazy<IWhiteLabelingInformation>(InitializeWhiteLabelingInformation);
            _whiteLabelingInformationProperties = new Lazy<IList<PropertyInfo>>(typeof(WhiteLabelingInformation).GetProperties);
            _placeholdersReplacements = new Lazy<IDictionary<string, string>>(InitializePlaceholdersReplacements);
        }

        public IWhiteLabelingInformation WhiteLabelingInfo => _whiteLabelingInformation.Value;

        public IDictionary<string, string> PlaceholdersReplacements => _placeholdersReplacements.Value;

        /// <summary>
        /// Names are matched exactly and case-sensitively, and an unknown name is ignored without
        /// resetting the caches. A null value removes the override; any other value adds or
        /// replaces it.
        /// </summary>
        public void SetExtendedNaming(string propertyName, string value)
        {
            var propertyInfo = _whiteLabelingInformationProperties.Value.FirstOrDefault(p => p.Name == propertyName);

            if (propertyInfo == null)
            {
                return;
            }

            if (value == null)
            {
                if (_extendedNamings.ContainsKey(propertyInfo))
                {
                    _extendedNamings.Remove(propertyInfo);
                }
            }
            else
            {
                if (_extendedNamings.ContainsKey(propertyInfo))
                {
                    _extendedNamings[propertyInfo] = value;
                }
                else
                {
                    _extendedNamings.Add(propertyInfo, value);
                }
            }

            // Replacing the Lazy objects rather than changing the cached instance makes the next
            // read rebuild from the file, so removed overrides disappear too.
            _whiteLabelingInformation = new Lazy<IWhiteLabelingInformation>(InitializeWhiteLabelingInformation);
            _placeholdersReplacements = new Lazy<IDictionary<string, string>>(InitializePlaceholdersReplacements);
        }

        public void RemoveExtendedNaming()
        {
            _extendedNamings.Clear();

            _whiteLabelingInformation = new Lazy<IWhiteLabelingInformation>(InitializeWhiteLabelingInformation);
            _placeholdersReplacements = new Lazy<IDictionary<string, string>>(InitializePlaceholdersReplacements);
        }

        private WhiteLabelingInformation InitializeWhiteLabelingInformation()
        {
            ProductInfo productInfoFromConfiguration = null;

            try
            {
                var path = _searcher.Search();

                // An empty path skips reading. Any exception from searching or reading is logged
                // and leaves productInfoFromConfiguration null, so the converter returns defaults.
                productInfoFromConfiguration = string.IsNullOrEmpty(path)
                    ? null
                    : _configurationReader.ReadConfiguration<ProductInfo>(path);
            }
            catch (Exception ex)
            {
                _logger.WarnException(ex, "Failed to read white labeling configuration.");
            }

            var result = _infoConverter.Convert(productInfoFromConfiguration);

            try
            {
                // One try covers the whole loop, so an override whose SetValue throws, such as a
                // string set on a non-string property, ends the loop. The result is then returned
                // with the overrides applied so far.
                foreach (var extendedNaming in _extendedNamings)
                {
                    extendedNaming.Key.SetValue(result, extendedNaming.Value, null);
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Unable to set extended naming for white labeling");
            }

            return result;
        }

        private IDictionary<string, string> InitializePlaceholdersReplacements()
        {
            var properties = typeof(WhiteLabelingInformation).GetProperties();

            // Only properties marked with PlaceholderAttribute are included, keyed by the
            // attribute's Name, and ToDictionary throws if two share a name. Values are read from
            // the current white labeling object, which is built first if needed.
            return properties
                .Where(p => p.IsDefined(typeof(PlaceholderAttribute)))
                .ToDictionary(p => p.GetCustomAttribute<PlaceholderAttribute>().Name,
                              p => (string)p.GetValue(_whiteLabelingInformation.Value));
        }
    }
}
