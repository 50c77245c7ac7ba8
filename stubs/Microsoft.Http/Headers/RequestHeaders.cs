// Stand-in for the old Microsoft.Http REST client library (not served by any registry): the headers sent with each request.
using System;
using System.Collections.Generic;

namespace Microsoft.Http.Headers
{
    /// <summary>
    /// Request headers by name; setting a header to null removes it.
    /// </summary>
    public class RequestHeaders
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public RequestHeaders()
        {
            IfNoneMatch = new HeaderValues();
        }

        public HeaderValues IfNoneMatch { get; private set; }

        public string this[string name]
        {
            get
            {
                string value;
                return _values.TryGetValue(name, out value) ? value : null;
            }
            set
            {
                if (value == null)
                {
                    _values.Remove(name);
                }
                else
                {
                    _values[name] = value;
                }
            }
        }

        public void Add(string name, string value)
        {
            string existing = this[name];
            this[name] = existing == null ? value : existing + ", " + value;
        }

        /// <summary>
        /// Gets every header to send, If-None-Match included.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetAll()
        {
            foreach (var pair in _values)
            {
                yield return pair;
            }

            if (IfNoneMatch.Count > 0)
            {
                yield return new KeyValuePair<string, string>("If-None-Match", string.Join(", ", IfNoneMatch));
            }
        }
    }
}
