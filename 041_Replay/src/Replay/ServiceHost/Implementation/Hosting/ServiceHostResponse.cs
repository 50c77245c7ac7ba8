/*
 * Wraps an optional listener response. When one is given, ContentLength, ContentType and Headers
 * read and write straight through to it. When it is null, the same members use local fields and a
 * private header collection instead. Code can then set response metadata without a live listener.
 */
using Replay.ServiceHost.Contracts.Hosting;
using System.Net;

namespace Replay.ServiceHost.Implementation.Hosting
{
    public class ServiceHostResponse
    {
        private readonly IHttpListenerResponse _listenerResponse;
        private readonly WebHeaderCollection _headers;
        private long _contentLength;
        private string _contentType;

        public ServiceHostResponse(IHttpListenerResponse listenerResponse)
        {
            // Only one of _listenerResponse and _headers is ever assigned; Headers and both
            // properties choose their branch by that.
            if (listenerResponse != null)
            {
                _listenerResponse = listenerResponse;
            }
            else
            {
                _headers = new WebHeaderCollection();
            }
        }

        public long ContentLength
        {
            // When detached, the length starts at 0 until it is set.
            get => _listenerResponse == null ? _contentLength : _listenerResponse.ContentLength64;
            set
            {
                if (_listenerResponse == null)
                {
                    _contentLength = value;
                }
                else
                {
                    _listenerResponse.ContentLength64 = value;
                }
            }
        }

        public string ContentType
        {
            // When detached, the content type is null until it is set.
            get => _listenerResponse == null ? _contentType : _listenerResponse.ContentType;
            set
            {
                if (_listenerResponse == null)
                {
                    _contentType = value;
                }
                else
                {
                    _listenerResponse.ContentType = value;
                }
            }
        }

        /// <summary>
        /// When detached, the same collection instance is returned on every read, so added headers
        /// persist.
        /// </summary>
        public WebHeaderCollection Headers => _listenerResponse == null ? _headers : _listenerResponse.Headers;
    }
}
