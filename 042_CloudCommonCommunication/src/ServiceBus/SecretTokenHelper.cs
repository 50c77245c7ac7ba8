/*
 * Attaches shared access signature credentials to a WCF channel factory. ApplyIssuerSecret either
 * reuses an existing TransportClientEndpointBehavior on the endpoint or adds a new one built by
 * BuildTransportBehavior. Both paths take their provider from BuildTokenProvider, so repeated
 * calls update the same behavior instead of adding another.
 */
using System.Linq;
using Microsoft.ServiceBus;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Cloud.Common.Communication.ServiceBus
{
    public static class SecretTokenHelper
    {
        public static void ApplyIssuerSecret<TChannel>(this ChannelFactory<TChannel> channelFactory, string keyName, string sharedAccessKey)
        {
            var transportBehavior = channelFactory.Endpoint.Behaviors.FirstOrDefault(m => m is TransportClientEndpointBehavior) as TransportClientEndpointBehavior;
            if (transportBehavior == null)
            {
                transportBehavior = BuildTransportBehavior(keyName, sharedAccessKey);

                channelFactory.Endpoint.Behaviors.Add(transportBehavior);
            }
            else
            {
                // Only the token provider is replaced; other settings on the existing behavior
                // stay as they were.
                transportBehavior.TokenProvider = BuildTokenProvider(keyName, sharedAccessKey);
            }
        }

        public static TransportClientEndpointBehavior BuildTransportBehavior(string keyName, string sharedAccessKey)
        {
            var transportBehavior = new TransportClientEndpointBehavior
            {
                TokenProvider = BuildTokenProvider(keyName, sharedAccessKey)
            };

            return transportBehavior;
        }

        public static TokenProvider BuildTokenProvider(string keyName, string sharedAccessKey)
        {
            var issuerTokenProvider = TokenProvider.CreateSharedAccessSignatureTokenProvider(keyName, sharedAccessKey);
            return issuerTokenProvider;
        }
    }
}
