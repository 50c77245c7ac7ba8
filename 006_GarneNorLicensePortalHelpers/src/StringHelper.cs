/*
 * Returns true for a null or empty argument list, or when every string passed is null or
 * whitespace.
 */
using System.Linq;

namespace GarneNor.LicensePortal.Helpers
{
    public static class StringHelper
    {
        public static bool AreNullOrWhiteSpace(params string[] values)
        {
            if (values == null || values.Length == 0)
            {
                return true;
            }

            return values.All(string.IsNullOrWhiteSpace);
        }
    }
}
