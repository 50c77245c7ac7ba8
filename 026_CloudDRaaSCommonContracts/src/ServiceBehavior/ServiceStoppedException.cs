/*
 * Exception built from a service name, a requested method and a stop reason, which it keeps both
 * in its message and as properties. The three values survive serialization because GetObjectData
 * writes them under fixed keys and the protected constructor reads the same keys back.
 */
namespace Cloud.DRaaS.Common.Contracts.ServiceBehavior
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Cloud.DRaaS.Common.Contracts.Common;

    [Serializable]
    public class ServiceStoppedException : Exception
    {
        private const string ExceptionMessageFormat = "Requested method '{0}' fails due to service '{1}' stop. Service stop reason: '{2}'";

        /// <summary>
        /// Passes a null message, so the base supplies its default text and the three properties
        /// stay unset.
        /// </summary>
        public ServiceStoppedException()
            : base(null)
        {
        }

        public ServiceStoppedException(
            string serviceName,
            string requestedMethod,
            ServiceStopReason serviceStopReason)
            : base(string.Format(CultureInfo.InvariantCulture, ExceptionMessageFormat, requestedMethod, serviceName, serviceStopReason.ToString()))
        {
            ServiceName = serviceName;
            RequestedMethod = requestedMethod;
            ServiceStopReason = serviceStopReason;
        }

        protected ServiceStoppedException(
            SerializationInfo serializationInfo,
            StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            ServiceName = serializationInfo.GetString("ServiceName");
            RequestedMethod = serializationInfo.GetString("RequestedMethod");
            ServiceStopReason = (ServiceStopReason)serializationInfo.GetInt32("ServiceStopReason");
        }

        public string ServiceName { get; set; }

        public string RequestedMethod { get; set; }

        public ServiceStopReason ServiceStopReason { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("ServiceName", ServiceName);
            info.AddValue("RequestedMethod", RequestedMethod);
            info.AddValue("ServiceStopReason", ServiceStopReason);

            base.GetObjectData(info, context);
        }
    }
}
