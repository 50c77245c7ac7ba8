/*
 * Turns any exception thrown by a web HTTP service operation into a JSON reply holding a
 * CloudFault. ProvideFault first hands the exception to an optional callback, then wraps it
 * through the configured strategy and serializes it with DataContractJsonSerializer. It marks the
 * reply as JSON, sets an IsFault header to true, and uses an HTTP status taken from the exception
 * when the exception has one.
 */
using System;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Cloud.Common.Contracts.Common.ErrorHandling;

namespace Cloud.Common.Communication.Wcf.ErrorHandling
{
    public class CloudWcfErrorHandler : IErrorHandler
    {
        /// <summary>
        /// Client inspectors read this header to tell a fault reply from a normal one.
        /// </summary>
        public const string IsFaultHeaderName = "IsFault";
        private readonly Action<Exception> _exceptionCallback;
        private readonly IWcfExceptionWrappingStrategy _exceptionWrappingStrategy;

        public CloudWcfErrorHandler(IWcfExceptionWrappingStrategy exceptionWrappingStrategy, Action<Exception> exceptionCallback)
        {
            if (exceptionWrappingStrategy == null)
            {
                throw new ArgumentNullException("exceptionWrappingStrategy");
            }

            _exceptionWrappingStrategy = exceptionWrappingStrategy;
            _exceptionCallback = exceptionCallback;
        }

        public bool HandleError(Exception error)
        {
            // Returning true tells WCF the error has been dealt with, so it does not abort the
            // session or instance context.
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            if (_exceptionCallback != null)
            {
                // If the callback throws, that exception propagates and the fault message is never
                // replaced.
                _exceptionCallback(error);
            }
            fault = ProvideJsonFaultInternal(version, error);
            ApplyResponseSettings(fault, error);
        }

        private static void ApplyResponseSettings(Message fault, Exception exception)
        {
            // Here we can modify the body format, the content type and the status code we want to return to the caller
            var bodyFormat = new WebBodyFormatMessageProperty(WebContentFormat.Json);
            fault.Properties.Add("WebBodyFormatMessageProperty", bodyFormat);
            var httpResponse = new HttpResponseMessageProperty
            {
                StatusCode = exception.GetType().GetProperty("StatusCode", typeof(System.Net.HttpStatusCode)) != null
                    ? (System.Net.HttpStatusCode)exception.GetType().GetProperty("StatusCode").GetValue(exception)
                    : System.Net.HttpStatusCode.InternalServerError
            };

            httpResponse.Headers[System.Net.HttpResponseHeader.ContentType] = "application/json";
            httpResponse.Headers[IsFaultHeaderName] = "true";
            fault.Properties.Add(HttpResponseMessageProperty.Name, httpResponse);
        }

        private Message ProvideJsonFaultInternal(MessageVersion version, Exception exception)
        {
            var response = new CloudFault(_exceptionWrappingStrategy.Wrap(exception));
            return Message.CreateMessage(version, string.Empty, response, new DataContractJsonSerializer(typeof(CloudFault)));
        }
    }
}
