/*
 * Packs an exception's type and message into a serializable fault contract for the service's
 * callers.
 */
using System;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    [DataContract(Namespace = @"http://service-host.example/FaultMessage")]
    public class FaultMessage
    {
        public FaultMessage(Exception exception)
        {
            // Name is the short type name, without namespace; a null exception throws here.
            TypeName = exception.GetType().Name;
            Message = exception.Message;
        }

        [DataMember]
        public string TypeName { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
