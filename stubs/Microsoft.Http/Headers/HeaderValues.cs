// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the values of a header that may repeat.
using System.Collections.Generic;

namespace Microsoft.Http.Headers
{
    /// <summary>
    /// The values of one request header, sent joined by commas.
    /// </summary>
    public class HeaderValues : List<string>
    {
        /// <summary>
        /// Adds a value; a null or empty one is not sent.
        /// </summary>
        public void AddString(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                Add(value);
            }
        }
    }
}
