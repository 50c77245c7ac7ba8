/*
 * Base for clients that call a service over HTTP with JSON. Each call builds a URL from the
 * service URL, '/', a method name, optional GET parameters and an optional shared query string. It
 * then sends a GET, or a POST with a JSON or raw byte body, and returns the response, its body
 * stream or a JSON-deserialized result. Every request passes through GetResponse, which turns
 * transport failures and selected HTTP error statuses into System.ServiceModel exceptions or
 * TimeoutException, and hands other error responses back. Both constructors replace the
 * process-wide certificate validation callback.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Text;
using System.Web.Script.Serialization;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public abstract class CloudServiceCommunicationClientMono
    {
        private readonly string _serviceUrl;
        /// <summary>
        /// Shared query string added to every URL. It either opens the query with '?' or continues
        /// it with '&amp;'; empty means nothing is added.
        /// </summary>
        private readonly string _commonQueryString;
        /// <summary>
        /// One serializer used for both the POST bodies and the POST replies of this client.
        /// </summary>
        private readonly JavaScriptSerializer _javaScriptSerializer;

        protected CloudServiceCommunicationClientMono(string serviceUrl)
        {
            _serviceUrl = serviceUrl;
            _commonQueryString = string.Empty;
            _javaScriptSerializer = new JavaScriptSerializer();
            // ServicePointManager is static, so this sets the callback for every HttpWebRequest in
            // the process, and the most recently constructed client wins. A server certificate is
            // accepted only when SslPolicyErrors is None.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// commonQueryString goes into URLs as given, without encoding. For example, "k=v" turns a
        /// call to method M with no parameters into {serviceUrl}/M?k=v.
        /// </summary>
        protected CloudServiceCommunicationClientMono(string serviceUrl, string commonQueryString)
        {
            _serviceUrl = serviceUrl;
            _commonQueryString = commonQueryString;
            _javaScriptSerializer = new JavaScriptSerializer();
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns the normal response on success. On a WebException it either throws a mapped
        /// exception or returns the error response itself, so a returned response does not prove
        /// the call succeeded.
        /// </summary>
        protected static WebResponse GetResponse(WebRequest request)
        {
            try
            {
                return request.GetResponse();
            }
            catch (WebException exception)
            {
                HttpWebResponse response = null;
                // Success and ProtocolError carry an HTTP response that is inspected below. The
                // connection-level statuses listed here throw at once, and any other status leaves
                // response null.
                switch (exception.Status)
                {
                    case WebExceptionStatus.Success:
                    case WebExceptionStatus.ProtocolError:
                        response = (HttpWebResponse)exception.Response;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        throw new EndpointNotFoundException(CultureInfo.InvariantCulture + "EndpointNotFound" + request.RequestUri.AbsoluteUri, exception);
                    case WebExceptionStatus.ReceiveFailure:
                        throw new CommunicationException(CultureInfo.InvariantCulture + "HttpReceiveFailure " + request.RequestUri, exception);
                    case WebExceptionStatus.SendFailure:
                        throw new CommunicationException(CultureInfo.InvariantCulture + "HttpSendFailure" + request.RequestUri, exception);
                    case WebExceptionStatus.RequestCanceled:
                        throw new CommunicationException(CultureInfo.InvariantCulture + "HttpRequestCanceled " + request.RequestUri, exception);
                    case WebExceptionStatus.TrustFailure:
                        // A certificate rejected by the callback set in the constructor surfaces
                        // through these trust or secure channel statuses.
                        throw new SecurityNegotiationException(CultureInfo.InvariantCulture + "TrustFailure" + request.RequestUri.Authority, exception);
                    case WebExceptionStatus.SecureChannelFailure:
                        throw new SecurityNegotiationException(CultureInfo.InvariantCulture + "SecureChannelFailure" + request.RequestUri.Authority, exception);
                    case WebExceptionStatus.Timeout:
                        throw new TimeoutException(request.RequestUri.AbsoluteUri, exception);
                }
                // Reached for unlisted statuses, or for a protocol error that came without a
                // response object.
                if (response == null)
                {
                    throw new CommunicationException(exception.Message, exception);
                }
                // A 404 is reported the same way as a host that cannot be resolved or reached.
                if (response.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new EndpointNotFoundException(CultureInfo.InvariantCulture + "EndpointNotFound" + request.RequestUri.AbsoluteUri, exception);
                }
                if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    throw new ServerTooBusyException(CultureInfo.InvariantCulture + "HttpServerTooBusy" + request.RequestUri.AbsoluteUri, exception);
                }
                // For 415 the message depends on the status description: exactly 'Missing Content
                // Type' (ignoring case), or anything else, in which case the message names the
                // request's content type.
                if (response.StatusCode == HttpStatusCode.UnsupportedMediaType)
                {
                    var statusDescription = response.StatusDescription;
                    if (!string.IsNullOrEmpty(statusDescription) &&
                        string.Compare(statusDescription, "Missing Content Type", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        throw new ProtocolException(CultureInfo.InvariantCulture + "MissingContentType" + request.RequestUri, exception);
                    }
                    throw new ProtocolException(CultureInfo.InvariantCulture + "FramingContentTypeMismatch" + request.ContentType + request.RequestUri, exception);
                }
                // A 504 becomes TimeoutException, which is not a CommunicationException.
                if (response.StatusCode == HttpStatusCode.GatewayTimeout)
                {
                    throw new TimeoutException(exception.Message, exception);
                }
                // A 400 becomes EndpointNotFoundException only when its ContentLength equals the
                // length of one of the two known invalid-hostname pages. The body is never read;
                // only lengths are compared.
                if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    string invalidHostnamePage = null;
                    if (response.ContentLength == ("<h1>Bad Request (Invalid Hostname)</h1>").Length)
                    {
                        invalidHostnamePage = "<h1>Bad Request (Invalid Hostname)</h1>";
                    }
                    else if (response.ContentLength == ("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"" +
                                                       "\"http://www.w3.org/TR/html4/strict.dtd\">\r\n" +
                                                       "<HTML><HEAD><TITLE>Bad Request</TITLE>\r\n" +
                                                       "<META HTTP-EQUIV=\"Content-Type\" Content=\"text/html; charset=us-ascii\"></HEAD>\r\n" +
                                                       "<BODY><h2>Bad Request - Invalid Hostname</h2>\r\n" +
                                                       "<hr><p>HTTP Error 400. The request hostname is invalid.</p>\r\n" +
                                                       "</BODY></HTML>\r\n").Length)
                    {
                        invalidHostnamePage = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"" +
                               "\"http://www.w3.org/TR/html4/strict.dtd\">\r\n" +
                               "<HTML><HEAD><TITLE>Bad Request</TITLE>\r\n" +
                               "<META HTTP-EQUIV=\"Content-Type\" Content=\"text/html; charset=us-ascii\"></HEAD>\r\n" +
                               "<BODY><h2>Bad Request - Invalid Hostname</h2>\r\n" +
                               "<hr><p>HTTP Error 400. The request hostname is invalid.</p>\r\n" +
                               "</BODY></HTML>\r\n";
                    }
                    if (invalidHostnamePage != null)
                    {
                        throw new EndpointNotFoundException(CultureInfo.InvariantCulture + "EndpointNotFound" +
                                                            request.RequestUri.AbsoluteUri, exception);
                    }
                }
                // Every other status, such as 500 or a 400 of another length, is handed back like
                // a success, and its stream holds the server's error body.
                return response;
            }
        }

        /// <summary>
        /// Ensures a seekable stream. A non-seekable one is read fully into memory and the copy is
        /// rewound to 0; a seekable one is returned unchanged at its current position.
        /// </summary>
        protected static Stream MessageBodyStreamToMemoryStream(Stream stream)
        {
            if (!stream.CanSeek)
            {
                var memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
                // Closing the response's stream gives its connection back for the next request.
                stream.Close();
                memoryStream.Seek(0, SeekOrigin.Begin);

                return memoryStream;
            }

            return stream;
        }

        /// <summary>
        /// Reads the whole body as JSON text and deserializes it with a new serializer. The using
        /// block disposes the response, and a null body stream gives default(TResult).
        /// </summary>
        protected TResult SendGetRequest<TResult>(string methodName, params Tuple<string, object>[] parameters)
        {
            using (var response = SendGetRequest(methodName, parameters))
            {
                var body = response.GetResponseStream();
                if (body != null)
                {
                    using (var sr = new StreamReader(body))
                    {
                        var text = sr.ReadToEnd();
                        var js = new JavaScriptSerializer();
                        return js.Deserialize<TResult>(text);
                    }
                }
                return default(TResult);
            }
        }

        /// <summary>
        /// Parameters become name=value&amp; pairs built from each value's ToString, without
        /// encoding. For example, method Get with ("id", 5) and no shared query string gives
        /// {serviceUrl}/Get?id=5&amp;.
        /// </summary>
        protected HttpWebResponse SendGetRequest(string methodName, params Tuple<string, object>[] parameters)
        {
            var url = new StringBuilder(_serviceUrl + '/' + methodName);
            if (parameters != null && parameters.Length != 0)
            {
                url.Append('?');
                foreach (var parameter in parameters)
                {
                    url.Append(parameter.Item1 + '=' + parameter.Item2 + '&');
                }
                url.Append(FormAdditionalQueryString());
            }
            else
            {
                // With no parameters, the shared query string, if set, opens the query with '?'.
                url.Append(FormStandaloneAdditionalQueryString());
            }
            var request = WebRequest.Create(url.ToString()) as HttpWebRequest;
            // The as-cast yields null when WebRequest.Create returns a non-HTTP request, as it
            // does for a file: URL.
            if (request == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to create http request", Array.Empty<object>()));
            }

            request.Method = "GET";
            request.ContentType = "application/json";
            var response = GetResponse(request) as HttpWebResponse;
            if (response == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to get http response", Array.Empty<object>()));
            }

            return response;
        }

        /// <summary>
        /// Closing the reader closes the response stream, which returns the connection. A missing
        /// body stream gives default(TResult).
        /// </summary>
        protected TResult SendPostRequest<TResult>(string methodName, object data)
        {
            var body = SendPostRequest(methodName, data).GetResponseStream();
            if (body != null)
            {
                TResult result;
                using (var sr = new StreamReader(body))
                {
                    string text = sr.ReadToEnd();
                    result = _javaScriptSerializer.Deserialize<TResult>(text);
                }

                return result;
            }
            return default(TResult);
        }

        /// <summary>
        /// Sends the stream's bytes as application/octet-stream; the shared query string is the
        /// only query part.
        /// </summary>
        protected HttpWebResponse SendPostRequest(string methodName, Stream stream)
        {
            var request = (HttpWebRequest) WebRequest.Create(_serviceUrl + '/' + methodName + FormStandaloneAdditionalQueryString());
            request.Method = "POST";
            request.ContentType = "application/octet-stream";
            // The stream must support Length and sit at its start, so that the bytes copied match
            // the declared ContentLength.
            request.ContentLength = stream.Length;

            var requestStream = request.GetRequestStream();
            stream.CopyTo(requestStream);
            // The request stream must be closed before GetResponse so that the body is complete.
            requestStream.Close();

            var response = GetResponse(request) as HttpWebResponse;
            if (response == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to get http response", Array.Empty<object>()));
            }

            return response;
        }

        /// <summary>
        /// The caller owns the returned stream and must close it to release the connection; the
        /// response object itself is not disposed here.
        /// </summary>
        protected Stream SendPostRequestReceiveStream(string methodName, object request)
        {
            return SendPostRequest(methodName, request).GetResponseStream();
        }

        protected Stream SendPostRequestReceiveStream(string methodName, Stream stream)
        {
            return SendPostRequest(methodName, stream).GetResponseStream();
        }

        /// <summary>
        /// The empty using block disposes the response at once, dropping any body and freeing the
        /// connection.
        /// </summary>
        protected void SendPostRequestReceiveNothing(string methodName, Stream stream)
        {
            using (SendPostRequest(methodName, stream))
            {
            }
        }

        /// <summary>
        /// GET counterpart that hands the open body stream to the caller, who must close it.
        /// </summary>
        protected Stream SendGetRequestReceiveStream(string methodName, params Tuple<string, object>[] parameters)
        {
            return SendGetRequest(methodName, parameters).GetResponseStream();
        }


        /// <summary>
        /// Serializes data to JSON and sends it as UTF-8. Overloads are chosen by static type, so
        /// an argument typed as Stream goes to the octet-stream overload instead.
        /// </summary>
        protected HttpWebResponse SendPostRequest(string methodName, object data)
        {
            var url = _serviceUrl + '/' + methodName + FormStandaloneAdditionalQueryString();
            var jsonStr = _javaScriptSerializer.Serialize(data);
            var content = Encoding.UTF8.GetBytes(jsonStr);

            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";

            var dataStream = request.GetRequestStream();
            dataStream.Write(content, 0, content.Length);
            dataStream.Close();

            var response = GetResponse(request) as HttpWebResponse;
            if (response == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Failed to get http response", Array.Empty<object>()));
            }

            return response;
        }

        /// <summary>
        /// Used when the URL has no query yet: "k=v" gives "?k=v", and an empty or null string
        /// gives an empty result.
        /// </summary>
        private string FormStandaloneAdditionalQueryString()
        {
            if (!string.IsNullOrEmpty(_commonQueryString))
            {
                return "?" + _commonQueryString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Used after parameters have already opened the query, so the shared string is joined with
        /// '&amp;'.
        /// </summary>
        private string FormAdditionalQueryString()
        {
            if (!string.IsNullOrEmpty(_commonQueryString))
            {
                return "&" + _commonQueryString;
            }
            return string.Empty;
        }
    }
}
