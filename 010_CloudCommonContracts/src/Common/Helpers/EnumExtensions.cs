/*
 * Returns the name from a value's Display attribute, falling back to its ToString text when no
 * matching member or attribute is found.
 */
using System.Linq;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace Cloud.Common.Contracts.Common.Helpers
{
    public static class EnumExtensions
    {
        public static string GetDisplayName<T>(this T namedObject)
        {
            // A combined flags value prints as 'A, B', matches no member and so falls back to its
            // ToString text.
            var member = namedObject.GetType().GetMember(namedObject.ToString()).FirstOrDefault();
            var displayAttribute = member?.GetCustomAttribute<DisplayAttribute>();

            return displayAttribute == null ? namedObject.ToString() : displayAttribute.GetName();
        }
    }
}
