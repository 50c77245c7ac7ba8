// Stand-in for the old Microsoft.Http REST client library (not served by any registry): sends requests through HttpWebRequest.
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.Http.Headers;

namespace Microsoft.Http
{
    /// <summary>
    /// Sends requests with the default headers and transport settings, and returns each response
    /// whatever its status code; a transport failure throws <see cref="HttpStageProcessingException" />.
    /// </summary>
    public class HttpClient : IDisposable
    {
        public HttpClient()
        {
            DefaultHeaders = new RequestHeaders();
            TransportSettings = new HttpWebRequestTransportSettings();
        }

        public RequestHeaders DefaultHeaders { get; private set; }

        public HttpWebRequestTransportSettings TransportSettings { get; private set; }

        public HttpResponseMessage Get(Uri uri)
        {
            return Send(new HttpRequestMessage("GET", uri));
        }

        public HttpResponseMessage Delete(Uri uri)
        {
            return Send(new HttpRequestMessage("DELETE", uri));
        }

        public HttpResponseMessage Head(Uri uri)
        {
            return Send(new HttpRequestMessage("HEAD", uri));
        }

        public HttpResponseMessage Post(Uri uri, HttpContent content)
        {
            return Send(new HttpRequestMessage("POST", uri, content));
        }

        public HttpResponseMessage Put(Uri uri, HttpContent content)
        {
            return Send(new HttpRequestMessage("PUT", uri, content));
        }

        public HttpResponseMessage Send(HttpMethod method, string uri, RequestHeaders headers, HttpContent content)
        {
            return Send(new HttpRequestMessage(method.ToString(), new Uri(uri), content), headers);
        }

        public IAsyncResult BeginSend(HttpRequestMessage request, AsyncCallback callback, object state)
        {
            var task = new Task<HttpResponseMessage>(_ => Send(request), state, TaskCreationOptions.LongRunning);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t), TaskContinuationOptions.ExecuteSynchronously);
            }

            task.Start();
            return task;
        }

        public HttpResponseMessage EndSend(IAsyncResult result)
        {
            return ((Task<HttpResponseMessage>)result).GetAwaiter().GetResult();
        }

        public HttpResponseMessage Send(HttpRequestMessage request)
        {
            return Send(request, null);
        }

        public void Dispose()
        {
        }

        private HttpResponseMessage Send(HttpRequestMessage request, RequestHeaders headers)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(request.Uri);
            webRequest.Method = request.Method;
            webRequest.Credentials = TransportSettings.Credentials;
            webRequest.ClientCertificates.AddRange(TransportSettings.ClientCertificates);
            // Mono pools connections by host alone: requests that present other client certificates
            // (or none) must not share a connection, which presented its certificate when opened.
            webRequest.ConnectionGroupName = string.Join(",", TransportSettings.ClientCertificates.Cast<X509Certificate>().Select(c => c.GetCertHashString()));
            if (TransportSettings.ConnectionTimeout.HasValue)
            {
                webRequest.Timeout = ToMilliseconds(TransportSettings.ConnectionTimeout.Value);
            }

            if (TransportSettings.ReadWriteTimeout.HasValue)
            {
                webRequest.ReadWriteTimeout = ToMilliseconds(TransportSettings.ReadWriteTimeout.Value);
            }

            SetHeaders(webRequest, DefaultHeaders, request.Content != null);
            if (headers != null)
            {
                SetHeaders(webRequest, headers, request.Content != null);
            }

            try
            {
                if (request.Content != null)
                {
                    if (request.Content.ContentType != null)
                    {
                        webRequest.ContentType = request.Content.ContentType;
                    }

                    webRequest.ContentLength = request.Content.GetLength();
                    using (var body = request.Content.ReadAsStream())
                    using (var requestStream = webRequest.GetRequestStream())
                    {
                        body.CopyTo(requestStream);
                    }
                }

                return new HttpResponseMessage((HttpWebResponse)webRequest.GetResponse());
            }
            catch (WebException e)
            {
                var response = e.Response as HttpWebResponse;
                if (response != null)
                {
                    return new HttpResponseMessage(response);
                }

                throw new HttpStageProcessingException(e.Message, e);
            }
        }

        private static void SetHeaders(HttpWebRequest webRequest, RequestHeaders headers, bool hasContent)
        {
            foreach (var header in headers.GetAll())
            {
                switch (header.Key.ToUpperInvariant())
                {
                    case "CONTENT-TYPE":
                        if (hasContent)
                        {
                            webRequest.ContentType = header.Value;
                        }
                        break;

                    case "CONTENT-LENGTH":
                        // Taken from the body that is sent.
                        break;

                    case "CONNECTION":
                        webRequest.KeepAlive = !string.Equals(header.Value, "close", StringComparison.OrdinalIgnoreCase);
                        break;

                    case "ACCEPT":
                        webRequest.Accept = header.Value;
                        break;

                    case "USER-AGENT":
                        webRequest.UserAgent = header.Value;
                        break;

                    default:
                        webRequest.Headers[header.Key] = header.Value;
                        break;
                }
            }
        }

        private static int ToMilliseconds(TimeSpan timeout)
        {
            return timeout.TotalMilliseconds >= int.MaxValue || timeout < TimeSpan.Zero ? System.Threading.Timeout.Infinite : (int)timeout.TotalMilliseconds;
        }
    }
}
