using System.Text;
using System.Web;

namespace WCFClientBase
{
    public static class ParameterEncoder
    {
        // According to https://msdn.microsoft.com/library/system.web.httputility.urlencode(v=vs.100).aspx
        // "The UrlEncode and UrlDecode methods are not idempotent; therefore, repeated calls using the same URL-encoded string 
        // will return different results for each call. If you want to ensure that a string is URL-encoded only once, consider 
        // using the UrlPathEncode method or the HtmlEncode method instead. UrlPathEncode does not encode the query portion of 
        // a URL string. The HtmlEncode method does not perform URL encoding or decoding."
        //
        // URL parameters are encoded to handle special characters/slashes/backslashes/pluses
        // UrlEncode converts '&' to '%26' for example, which the receiving site decodes back to a separator, so 
        // UrlEncode must be called twice to ensure the params are treated correctly when parsed 
        // at the receiving site 
        // (i.e. the first iteration converts & to %26, second converts to %2526 to avoid '&' being detected as a separator
        //
        // This works fine except when '\' or '/' characters are converted by UrlEncode - the second UrlEncode
        // converts % to %25 so identical prefixes are incorrectly generated.  This code replaces the double encoded
        // '\', '/' and '+' characters with marker sequences and Decode replaces the markers with the encoded strings again.

        public static string Encode(string value)
        {
            // Double encoding turns '&' into %2526, so one decode at the receiving site still
            // leaves %26 rather than a separator.
            StringBuilder encodedValue = new StringBuilder(HttpUtility.UrlEncode(HttpUtility.UrlEncode(value)));

            // After double encoding, '\', '/' and '+' become %255c, %252f and %252b; these are
            // swapped for markers so the second pass's %25 prefix does not reach the receiver. For
            // example "a/b" becomes "a%252fb" and then "a<.^b".
            return encodedValue.Replace("%255c", "~|~")
                               .Replace("%252f", "<.^")
                               .Replace("%252b", "<|^") // Encode for + char (\+) (/+)
                               .ToString();
        }

        /// <summary>
        /// Reverses Encode: markers go back to their double-encoded form first, then two UrlDecode
        /// passes run. A null value throws NullReferenceException on Replace.
        /// </summary>
        public static string Decode(string value)
        {
            return HttpUtility.UrlDecode(HttpUtility.UrlDecode(value.Replace("~|~", "%255c")
                .Replace("<.^", "%252f")
                .Replace("<|^", "%252b")));               
        }
    }
}
