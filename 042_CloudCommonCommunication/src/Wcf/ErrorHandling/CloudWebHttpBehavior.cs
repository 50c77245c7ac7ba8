/*
 * A WebHttpBehavior that replaces WCF's web error handling with the Cloud fault format on both
 * sides. Services get a CloudWcfErrorHandler built from the strategy and callback given here.
 * Clients get a CloudWcfErrorInspector that turns fault replies back into exceptions.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Cloud.Common.Communication.Wcf.ErrorHandling
{
    public class CloudWebHttpBehavior : WebHttpBehavior
    {
        private readonly Action<Exception> _exceptionCallback;
        private readonly IWcfExceptionWrappingStrategy _exceptionWrappingStrategy;

        public CloudWebHttpBehavior(IWcfExceptionWrappingStrategy exceptionWrappingStrategy, Action<Exception> exceptionCallback)
        {
            _exceptionWrappingStrategy = exceptionWrappingStrategy;
            _exceptionCallback = exceptionCallback;
        }

        protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            // Clearing first removes any handlers already registered, so only the Cloud handler
            // produces faults.
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Clear();
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new CloudWcfErrorHandler(_exceptionWrappingStrategy, _exceptionCallback));
        }

        protected override void AddClientErrorInspector(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new CloudWcfErrorInspector());
        }
    }
}
