using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;

namespace Replay.Localization.Base.Contracts
{
    public static class EnumExtensions
    {
        public static string ToLocalizedString(this Enum value)
        {
            // Enums marked with TemplateDisplayNamesAttribute have display names holding
            // placeholders, so they must go through the overload that supplies replacements.
            return value.GetType().IsDefined(typeof(TemplateDisplayNamesAttribute), false)
                ? throw new InvalidOperationException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Enum contains values whose display names may be a template, use overloaded method which receives placeholders values."))
                : value.GetLocalizedString(null);
        }

        public static string ToLocalizedString(this Enum value, IDictionary<string, string> placeholdersReplacements)
        {
            return value.GetLocalizedString(placeholdersReplacements);
        }
        /// <summary>
        /// Looks up a static property named prefix plus value on the given type, e.g. prefix
        /// "Color" and value Red gives "ColorRed"; falls back to value.ToString() when missing or
        /// null.
        /// </summary>
        public static string ToLocalizedString(this Enum value, Type localizationType, string propertyPrefix)
        {
            object resourceValue = null;

            //Enum type prefix must be included.
            var propName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", propertyPrefix, value);

            var prop = localizationType.GetProperty(propName);
            if (prop != null)
            {
                // Null target because resource properties are static.
                resourceValue = prop.GetValue(null, null);
            }

            return resourceValue != null ? resourceValue.ToString() : value.ToString();
        }
        /// <summary>
        /// A flags combination without its own Display attribute is split into its single flags,
        /// each localized and joined with ", "; the default value is never split.
        /// </summary>
        private static string GetLocalizedString(this Enum value, IDictionary<string, string> placeholdersReplacements)
        {
            var defaultValue = value.GetDefaultValue();

            var isCombinationValue = value.IsCombinationValue();
            var valueHasOwnLocalization = value.HasOwnLocalization();
            if (!value.Equals(defaultValue) && isCombinationValue && !valueHasOwnLocalization)
            {
                // Skips the default value and other combinations so only atomic flags are listed,
                // in declaration order.
                var values = Enum.GetValues(value.GetType()).Cast<Enum>().Where(ev => !ev.Equals(defaultValue) && value.HasFlag(ev) && !ev.IsCombinationValue()).Select(x => x.Localize(placeholdersReplacements));
                return values.Join(", ");
            }

            return value.Localize(placeholdersReplacements);
        }

        /// <summary>
        /// Localize the enum value.
        /// If display attribute is found its name is returned with the placeholders replaced.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="placeholdersValueMap">The placeholders value map.</param>
        private static string Localize(this Enum value, IDictionary<string, string> placeholdersValueMap)
        {
            // GetField returns null for a combined flags value with no declared member, which
            // GetCustomAttribute does not accept; callers only reach here for declared members or
            // values with their own Display attribute.
            var att = Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DisplayAttribute)) as DisplayAttribute;
            var resString = string.Empty;

            if (att != null)
            {
                resString = att.GetName().ReplacePlaceholders(placeholdersValueMap);
            }
            else if (value is DayOfWeek)
            {
                // DayOfWeek has no Display attributes, so the current culture's day name is used.
                resString = DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)value);
            }

            // Any empty result falls back to the enum member name.
            return string.IsNullOrEmpty(resString) ? value.ToString() : resString;
        }

        /// <summary>
        /// Determines whether the specified enum is flags.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the specified value is flags; otherwise, <c>false</c>.
        /// </returns>
        private static bool AreFlags(this Enum value)
        {
            return Attribute.GetCustomAttribute(value.GetType(), typeof(FlagsAttribute)) is FlagsAttribute;
        }

        /// <summary>
        /// Determines whether he specified value is the result of flags enum combination.
        /// If value is the result of flags enums then this value should be included a subset of all the other values
        /// hence treated differently.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the specified value is the result of enum combination.; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsCombinationValue(this Enum value)
        {
            var defaultValue = value.GetDefaultValue();

            // True when the value contains some other non-default member, e.g. Read|Write contains
            // Read.
            var isCombinationValue = Enum.GetValues(value.GetType()).Cast<Enum>().Any(
                x => value.HasFlag(x) && !defaultValue.Equals(x) && !value.Equals(x));

            // Only enums marked with FlagsAttribute count as combinations.
            return value.AreFlags() && isCombinationValue;
        }

        /// <summary>
        /// Determines whether the enum value itself has any own localization value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the specified value is has own localization.; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasOwnLocalization(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field != null && Attribute.GetCustomAttribute(field, typeof(DisplayAttribute)) is DisplayAttribute;
        }

        private static string Join(this IEnumerable<string> values, string separator)
        {
            return string.Join(separator, values);
        }

        private static Enum GetDefaultValue(this Enum enumValue)
        {
            var enumType = enumValue.GetType();
            var customAttributes = (DefaultValueAttribute[])enumType.GetCustomAttributes(typeof(DefaultValueAttribute), false);

            // DefaultValueAttribute on the enum type wins; otherwise the first value returned by
            // Enum.GetValues, which sorts by underlying value.
            return customAttributes.Any() ? (Enum)customAttributes[0].Value : (Enum)Enum.GetValues(enumType).GetValue(0);
        }
    }
}
