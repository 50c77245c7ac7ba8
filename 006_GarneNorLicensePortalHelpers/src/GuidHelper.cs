/*
 * Parses a string into a Guid and wraps any failure, a null input included, in a FormatException
 * that quotes the input and keeps the original exception as its inner exception.
 */
using System;
using System.Globalization;

namespace GarneNor.LicensePortal.Helpers
{
    public static class GuidHelper
    {
        private const string FormatExceptionTemplate = "The format of \"{0}\" is invalid.";

        public static Guid ConvertToGuid(string value)
        {
            try
            {
                return Guid.Parse(value);
            }
            catch (Exception exc)
            {
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, FormatExceptionTemplate, value), exc);
            }
        }
    }
}
