/*
 * Attaches a fixed authentication header to outgoing calls on a WCF client endpoint. The behavior
 * stores the header when it is constructed. When WCF applies it to a client runtime, it registers
 * a ClientMessageInspector built from that header. Validation, binding parameters and the service
 * side are left untouched.
 */
using System.Net.Http.Headers;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Cloud.Common.Communication.Wcf.Authentication
{
    public class ClientAuthenticationBehavior : IEndpointBehavior
    {
        private readonly AuthenticationHeaderValue _authenticationHeader;

        public ClientAuthenticationBehavior(AuthenticationHeaderValue authenticationHeader)
        {
            this._authenticationHeader = authenticationHeader;
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, System.ServiceModel.Channels.BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new ClientMessageInspector(_authenticationHeader));
        }
    }
}
