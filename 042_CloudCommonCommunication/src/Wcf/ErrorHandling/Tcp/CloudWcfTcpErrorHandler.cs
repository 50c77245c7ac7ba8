/*
 * Turns an exception thrown by a service operation into a CloudFault reply serialized with
 * DataContractSerializer, after handing the exception to an optional callback. An empty header
 * named FaultHeader is added to the reply so that the matching client inspector recognises it as a
 * fault.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Cloud.Common.Contracts.Common.ErrorHandling;

namespace Cloud.Common.Communication.Wcf.ErrorHandling.Tcp
{
    public class CloudWcfTcpErrorHandler : IErrorHandler
    {
        /// <summary>
        /// The header's presence marks a fault, not its value; the client looks it up by this name
        /// with an empty namespace.
        /// </summary>
        public const string FaultMessageHeaderName = "FaultHeader";
        private readonly Action<Exception> _exceptionCallback;
        private readonly IWcfExceptionWrappingStrategy _exceptionWrappingStrategy;

        public CloudWcfTcpErrorHandler(IWcfExceptionWrappingStrategy exceptionWrappingStrategy, Action<Exception> exceptionCallback)
        {
            _exceptionWrappingStrategy = exceptionWrappingStrategy;
            _exceptionCallback = exceptionCallback;
        }

        public bool HandleError(Exception error)
        {
            // True keeps WCF from aborting the session after the error.
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (_exceptionCallback != null)
            {
                _exceptionCallback(error);
            }

            fault = ProvideFaultInternal(version, error);
            fault.Headers.Add(MessageHeader.CreateHeader(FaultMessageHeaderName, string.Empty, string.Empty));
        }

        private Message ProvideFaultInternal(MessageVersion version, Exception exception)
        {
            var response = new CloudFault(_exceptionWrappingStrategy.Wrap(exception));
            return Message.CreateMessage(version, string.Empty, response, new DataContractSerializer(typeof(CloudFault)));
        }
    }
}
