using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Replay.Common.Contracts.Utilities
{
    /// <summary>
    /// Provides helper methods for working with <see cref="Enum"/>s.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Reads attribute T from the enum member named by the value. Returns null when the value
        /// has no named member, such as an undefined number or a combination of flags.
        /// </summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            MemberInfo[] memberInfo = value.GetType().GetMember(value.ToString());

            return memberInfo == null || memberInfo.Length <= 0 ? default(T) : memberInfo[0].GetCustomAttribute<T>();
        }

        /// <summary>
        /// Get the description from the values of a given <see cref="Enum"/>.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            // Falls back to the member name when no Description attribute is present.
            var descriptionAttribute = GetAttribute<DescriptionAttribute>(value);

            return descriptionAttribute != null
                       ? descriptionAttribute.Description
                       : value.ToString();
        }

        /// <summary>
        /// Return the <see cref="Enum"/> value based on the given description.
        /// </summary>
        public static T GetEnumName<T>(Type enumType, string description)
        {
            // Scans the fields of the given type, not of T. The match is parsed as T by name, so
            // both types must share the member name.
            foreach (FieldInfo fi in enumType.GetFields())
            {
                var attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                // Only the first Description attribute counts, and the comparison is exact and
                // case-sensitive.
                if (attributes.Length > 0 && attributes[0].Description == description)
                {
                    return (T)Enum.Parse(typeof(T), fi.Name);
                }
            }

            // Without a match this gives default(T), which for an enum is the zero value whether
            // or not zero is defined.
            return default(T);
        }

        /// <summary>
        /// Check if the <see cref="Enum"/> is defined
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <returns>True if the value is defined, false if its not.</returns>
        public static bool IsEnumDefined<TEnum>(int value) where TEnum : struct
        {
            var enumType = typeof(TEnum);
            // Flags enums accept any combination of defined bits. With members 1, 2 and 4 the mask
            // is 7, so 5 passes and 8 fails. Zero always passes this check.
            if (enumType.GetCustomAttributes(typeof(FlagsAttribute), false).Any())
            {
                // The cast to int assumes the enum's underlying type is int.
                var accumulatedValue = enumType.GetEnumValues().Cast<int>().Aggregate((a, b) => a | b);

                return (value & accumulatedValue) == value;
            }
            return enumType.IsEnumDefined(value);
        }

        /// <summary>
        /// Check if the <see cref="Enum"/> is defined. 
        /// </summary>
        /// <param name="value">The value to check</param>
        /// <returns>True if the value is defined, false if its not.</returns>
        public static bool IsEnumDefined<TEnum>(ushort value) where TEnum : struct
        {
            var enumType = typeof(TEnum);
            if (enumType.GetCustomAttributes(typeof(FlagsAttribute), false).Any())
            {
                // The cast to ushort assumes the enum's underlying type is ushort.
                var accumulatedValue = enumType.GetEnumValues().Cast<ushort>().Aggregate((a, b) => (ushort)(a | b));

                return (value & accumulatedValue) == value;
            }
            // Non-flags enums need an exact match with one declared value.
            return enumType.IsEnumDefined(value);
        }

        /// <summary>
        /// Gets the attribute set as the default value of an enumeration or if no default set the first in the list
        /// </summary>
        /// <typeparam name="TEnum">The enumeration type</typeparam>
        /// <returns>The enumeration value</returns>
        public static TEnum GetDefaultValue<TEnum>() where TEnum : struct
        {
            // Reads DefaultValue from the enum type itself, not from its members.
            var defaultValueAttributes = (DefaultValueAttribute[])typeof(TEnum).GetCustomAttributes(typeof(DefaultValueAttribute), false);
            // Without the attribute, this takes the first item from Enum.GetValues, which is
            // ordered by value, not by declaration.
            return defaultValueAttributes.Any() ? (TEnum)defaultValueAttributes[0].Value : (TEnum)Enum.GetValues(typeof(TEnum)).GetValue(0);
        }
    }
}
