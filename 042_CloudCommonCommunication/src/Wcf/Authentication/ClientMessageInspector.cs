/*
 * Adds an Authorization header to each outgoing WCF HTTP request, using the header value given to
 * the constructor, and leaves replies alone. If the request already carries HTTP request
 * properties, a non-empty Authorization header in them is kept and only a missing or empty one is
 * filled in. Otherwise a new property holding just this header is attached to the request.
 */
using System.Net.Http.Headers;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Cloud.Common.Communication.Wcf.Authentication
{
    public class ClientMessageInspector : IClientMessageInspector
    {
        private readonly AuthenticationHeaderValue _authenticationHeader;

        public ClientMessageInspector(AuthenticationHeaderValue authenticationHeader)
        {
            _authenticationHeader = authenticationHeader;
        }

        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            HttpRequestMessageProperty httpRequestMessageProperty;
            object requestMessageProperty;

            if (request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out requestMessageProperty))
            {
                httpRequestMessageProperty = (HttpRequestMessageProperty)requestMessageProperty;

                if (string.IsNullOrEmpty(httpRequestMessageProperty.Headers["Authorization"]))
                {
                    httpRequestMessageProperty.Headers["Authorization"] = _authenticationHeader.ToString();
                }
            }
            else
            {
                httpRequestMessageProperty = new HttpRequestMessageProperty();
                httpRequestMessageProperty.Headers.Add("Authorization", _authenticationHeader.ToString());
                request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestMessageProperty);
            }

            // Null means no correlation state is handed to AfterReceiveReply, which does nothing
            // with replies anyway.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }
}
