/*
 * Converts bytes to and from base64url text, which is standard base64 with the padding removed and
 * '+' and '/' replaced by '-' and '_'.
 */
using System;

namespace Cloud.Common.Contracts.Common.Helpers
{
    public static class Base64UrlEncoder
    {
        public static string Encode(byte[] arg)
        {
            // Splitting on '=' and keeping the first part drops the trailing padding, so 'AQ=='
            // becomes 'AQ'.
            return Convert.ToBase64String(arg).Split('=')[0].Replace('+', '-').Replace('/', '_');
        }

        public static byte[] Decode(string arg)
        {
            string text = arg.Replace('-', '+').Replace('_', '/');
            // Restores the padding from the length: a remainder of 2 needs two '=' and a remainder
            // of 3 needs one. A remainder of 1 cannot come from any byte count.
            switch (text.Length % 4)
            {
                case 0:
                    {
                        break;
                    }

                case 2:
                    {
                        text += "==";
                        break;
                    }

                case 3:
                    {
                        text += "=";
                        break;
                    }

                default:
                    {
                        throw new FormatException("Illegal base64url string!");
                    }
            }

            return Convert.FromBase64String(text);
        }
    }
}
