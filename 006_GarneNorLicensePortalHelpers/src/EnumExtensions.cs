/*
 * Reads attributes on enum members by reflection, looking up the member named by value.ToString().
 * Only values equal to a single named member therefore work; a combined flags value or an
 * undefined number has no such member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace GarneNor.LicensePortal.Helpers
{
    public static class EnumExtensions
    {
        public static string ToLocalizedString(this Enum value)
        {
            // For such a value GetField returns null, and GetCustomAttribute throws
            // ArgumentNullException instead of reaching the ToString fallback.
            var attribute = Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(DisplayAttribute)) as DisplayAttribute;
            if (attribute == null)
            {
                return value.ToString();
            }

            return attribute.GetName();
        }

        public static string ToStringValue(this Enum value)
        {
            // The "D" format gives the underlying integer as decimal text, so a member with value
            // 3 returns "3".
            return value.ToString("D");
        }

        public static T GetAttributeOfType<T>(this Enum @enum)
            where T : Attribute
        {
            // GetMember(...)[0] throws IndexOutOfRangeException when no member has that name;
            // inherited attributes are not searched.
            object[] attributes = @enum.GetType().GetMember(@enum.ToString())[0].GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0)
            {
                return null;
            }

            return (T)attributes[0];
        }

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1004:GenericMethodsShouldProvideTypeParameter", 
            Justification = "You are wrong we need generic here")]
        public static bool HasAttributeOfType<T>(this Enum @enum)
            where T : Attribute
        {
            return @enum.GetType().GetMember(@enum.ToString())[0].GetCustomAttributes(typeof(T), false).Length != 0;
        }

        public static IEnumerable<T> GetAttributesOfType<T>(this Enum @enum)
            where T : Attribute
        {
            return @enum.GetType().GetMember(@enum.ToString())[0].GetCustomAttributes(typeof(T), false).Cast<T>();
        }

        public static IEnumerable<T> GetValuesWithoutDefault<T>()
            where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Where(
                v =>
                    {
                        // Drops zero-valued members: for None = 0, A = 1, B = 2 this yields A and
                        // B. A long-backed value outside the int range throws OverflowException
                        // here.
                        int value = Convert.ToInt32(v, CultureInfo.InvariantCulture);
                        return value != 0;
                    });
        }
    }
}
