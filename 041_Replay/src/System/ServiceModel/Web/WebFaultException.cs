/*
 * Carries an HTTP status code on a FaultException and adds it to the serialized data.
 */
using System;
using System.Net;
using System.Runtime.Serialization;



namespace System.ServiceModel.Web
{
    public class WebFaultException : FaultException
    {
        public WebFaultException(HttpStatusCode code)
        {
            this.StatusCode = code;
        }

        public HttpStatusCode StatusCode { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // The enum value is stored under the key "statusCode", alongside whatever the base
            // class writes.
            info.AddValue("statusCode", StatusCode);
        }

        private Type DetailType { get { return null; } }
        private object DetailObject { get { return null; } }
        private Type[] KnownTypes { get { return null; } }
    }

}
