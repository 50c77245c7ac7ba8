/*
 * A client-side check that turns a reply carrying the FaultHeader header back into an exception.
 * Replies without the header pass through untouched. Fault replies are deserialized as a
 * CloudFault and rethrown: as the wrapped exception when there is one, otherwise as a
 * CloudException carrying the fault's message.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;
using Cloud.Common.Contracts.Common.ErrorHandling;

namespace Cloud.Common.Communication.Wcf.ErrorHandling.Tcp
{
    public class CloudWcfTcpErrorInspector : IClientMessageInspector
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

            var faultHeaderIndex = reply.Headers.FindHeader(CloudWcfTcpErrorHandler.FaultMessageHeaderName,
                string.Empty);

            // FindHeader returns a negative index when the header is absent, which means a normal
            // reply.
            if (faultHeaderIndex < 0)
            {
                return;
            }

            if (reply.IsEmpty)
            {
                throw new CloudFaultSerializationException(Localization.TheFaultResponseIsEmpty);
            }

            CloudFault fault;
            try
            {
                // Reading the body consumes the message, which is acceptable here because every
                // path after it throws.
                fault = reply.GetBody<CloudFault>(new DataContractSerializer(typeof (CloudFault)));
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

            if (fault.Exception != null)
            {
                // Rethrowing the deserialized exception starts its stack trace at this point.
                throw fault.Exception;
            }

            throw new CloudException(fault.Message);
        }
    }
}
