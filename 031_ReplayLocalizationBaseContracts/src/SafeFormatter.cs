/*
 * Wraps string.Format so that a format string whose placeholders don't match the arguments returns
 * a descriptive message instead of throwing. Both public overloads go through FormatInternal, and
 * the overload without a provider uses the invariant culture.
 */
using Replay.Logging;
using System;
using System.Globalization;
using System.Linq;

namespace Replay.Localization.Base.Contracts
{
    public static class SafeFormatter
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private const string InvalidFormatMessageTemplate = "Placeholder mismatch with format string [{0}] and arguments [{1}]";

        public static string Format(IFormatProvider provider, string format, params object[] args)
        {
            return FormatInternal(provider, format, args);
        }

        public static string Format(string format, params object[] args)
        {
            return FormatInternal(CultureInfo.InvariantCulture, format, args);
        }

        private static string FormatInternal(IFormatProvider provider, string format, params object[] args)
        {
            try
            {
                return string.Format(provider, format, args);
            }
            catch (FormatException)
            {
                // Example: format "{0} {1}" with the argument "a" returns "Placeholder mismatch
                // with format string [{0} {1}] and arguments [a]". Null arguments show up as empty
                // entries, and the same details are logged as an error.
                var error = string.Format(CultureInfo.InvariantCulture, InvalidFormatMessageTemplate, format,
                    string.Join(", ", args.Select(x => x?.ToString())));
                _logger.Error(InvalidFormatMessageTemplate, format, string.Join(", ", args.Select(x => x?.ToString())));

                return error;
            }
        }
    }
}
