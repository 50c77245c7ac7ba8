using System;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.Common.ErrorHandling;

namespace Cloud.Common.Communication.Wcf.ErrorHandling
{
    /// <summary>
    /// Client inspector that turns a JSON fault reply from the web error handler back into an
    /// exception thrown to the caller.
    /// </summary>
    public class CloudWcfErrorInspector : IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply == null)
            {
                return;
            }

            // Get the HttpResponseMessageProperty from the response
            var property = (HttpResponseMessageProperty)reply.Properties[HttpResponseMessageProperty.Name];
            bool isFault;

            // Check if the IsFault header was set in WcfErrorHandler.ProvideJsonFaultInternal
            if (property == null || !bool.TryParse(property.Headers["IsFault"], out isFault) || !isFault)
            {
                return;
            }

            // A reply marked as a fault must have a body; an empty one cannot be turned into an
            // exception.
            if (reply.IsEmpty)
            {
                throw new CloudFaultSerializationException(Localization.TheFaultResponseIsEmpty);
            }

            CloudFault fault;

            // Convert the body of the Message to a CloudFault object
            try
            {
                // The body is read with the same JSON serializer the error handler writes it with.
                fault = reply.GetBody<CloudFault>(new DataContractJsonSerializer(typeof(CloudFault)));
            }
            catch (XmlException e)
            {
                throw new CloudFaultSerializationException(Localization.UnexpectedErrorOccurredDuringFaultDeserialization, e);
            }
            catch (InvalidOperationException e)
            {
                // This might mean that REST is bad configured or something else
                throw new CloudFaultSerializationException(Localization.UnexpectedErrorOccurredDuringFaultHandling, e);
            }

            // If fault is null we could not convert it and fail fast
            if (fault == null)
            {
                throw new CloudFaultSerializationException(Localization.TheFaultResponseIsEmpty);
            }

            // Otherwise we have a valid fault and we can continue executing
            if (fault.Exception != null)
            {
                // The exception carried by the fault is thrown again, so the caller sees the
                // service's exception type.
                throw fault.Exception;
            }

            // With no exception in the fault only its message survives, as a CloudException.
            throw new CloudException(fault.Message);
        }
    }
}
