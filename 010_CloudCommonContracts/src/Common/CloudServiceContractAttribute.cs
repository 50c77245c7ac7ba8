/*
 * An attribute allowed only on interfaces that carries per-contract hosting settings; the
 * constructor gives non-default values only to the HTTP message format and the service type.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Cloud.Common.Contracts.Common
{
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class CloudServiceContractAttribute : Attribute
    {
        public CloudServiceContractAttribute()
        {
            // HTTP messages default to JSON; numeric settings left unset stay zero.
            HttpMessageFormat = WebMessageFormat.Json;

            ServiceType = ServiceType.Stateless;
        }

        public string Namespace { get; set; }

        public string ApplicationName { get; set; }

        public TransferMode TransferMode { get; set; }

        public long MaxReceivedMessageSize { get; set; }

        /// <summary>
        /// Timeouts are given in whole minutes as unsigned values.
        /// </summary>
        public uint SendTimeoutMinutes { get; set; }

        public uint ReceiveTimeoutMinutes { get; set; }

        public uint MaxTcpConnections { get; set; }

        public AuthenticationMethods AuthenticationMethods { get; set; }

        public ListenerOptions ListenerOptions { get; set; }

        public WebMessageFormat HttpMessageFormat { get; set; }

        public ServiceType ServiceType { get; set; }
    }
}
