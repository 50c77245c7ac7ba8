/*
 * An endpoint behavior that brings Cloud fault handling to endpoints that mark faults with a
 * message header rather than HTTP headers. On the service side it adds a CloudWcfTcpErrorHandler;
 * on the client side it adds a CloudWcfTcpErrorInspector that rethrows faults. Binding parameters
 * and validation are left unchanged.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Cloud.Common.Communication.Wcf.ErrorHandling.Tcp
{
    public class CloudWcfTcpBehavior : IEndpointBehavior
    {
        private readonly Action<Exception> _exceptionCallback;
        private readonly IWcfExceptionWrappingStrategy _exceptionWrappingStrategy;

        public CloudWcfTcpBehavior(IWcfExceptionWrappingStrategy exceptionWrappingStrategy, Action<Exception> exceptionCallback)
        {
            _exceptionWrappingStrategy = exceptionWrappingStrategy;
            _exceptionCallback = exceptionCallback;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new CloudWcfTcpErrorInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // The handler is added next to any existing ones, unlike the web HTTP behavior, which
            // clears them first.
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new CloudWcfTcpErrorHandler(_exceptionWrappingStrategy, _exceptionCallback));
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
