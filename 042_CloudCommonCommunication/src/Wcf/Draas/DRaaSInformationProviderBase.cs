/*
 * Base for types that fetch DRaaS connection details, leaving the certificate, the two service
 * addresses and the source preference to subclasses. By coreId, it asks either the
 * certificate-providing service directly or the on-premise apps service at the portal address. In
 * the second case any exception makes it fall back to the first, and it then calls
 * ValidateOrInstallClientCertificate on the result. By user name and password, it sends MD5 hashes
 * of both to the certificate-providing service. Each remote call is repeated once with a new
 * factory and channel if the first throws CommunicationException.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.DRaaSPlugin;
using Cloud.Common.Contracts.OnPremiseApps;

namespace Cloud.Common.Communication.Wcf.Draas
{
    public abstract class DRaaSInformationProviderBase
    {
        #region Fields

        /// <summary>
        /// One static instance, shared by all instances and subclasses, computes both hashes.
        /// </summary>
        private static readonly MD5 _hasher = new MD5CryptoServiceProvider();

        #endregion

        #region Abstract properties

        public abstract X509Certificate2 ClientCertificate { get; }
        public abstract String PortalAddress { get; }
        public abstract String DRaaSAddress { get; }
        public abstract Boolean PreferPredefinedValues { get; }

        #endregion

        #region Protected methods

        protected DRaaSConnectionInfo GetConnectionInfo(Guid coreId)
        {
            DRaaSConnectionInfo connectionInfo;
            // When PreferPredefinedValues is true the portal is never contacted.
            if (PreferPredefinedValues)
            {
                connectionInfo = this.GetDRaaSInfoFromCertificateProvidingService();
            }
            else
            {
                try
                {
                    connectionInfo = this.GetDRaaSInfoFromOnPremiseAppsService(coreId);
                }
                catch (Exception)
                {
                    //if exception was raised maybe application is not able to comunicate with draas
                    //reasons:
                    //  no such service
                    //  draas data was invalid
                    connectionInfo = this.GetDRaaSInfoFromCertificateProvidingService();
                }
            }

            // Runs on the result of whichever source answered; if both sources fail, the
            // fallback's exception propagates and this line is not reached.
            connectionInfo.ValidateOrInstallClientCertificate();
            return connectionInfo;
        }

        protected DRaaSConnectionInfo GetConnectionInfo(string userName, string password)
        {
            return this.GetDRaaSInfoFromCertificateProvidingService(userName, password);
        }

        private DRaaSConnectionInfo GetDRaaSInfoFromOnPremiseAppsService(Guid coreId)
        {
            try
            {
                var channelFactory = new CloudChannelFactory<IOnPremiseAppsService>(PortalAddress);

                IOnPremiseAppsService channelWithCertificate;

                // The portal call authenticates with the subclass's client certificate; the
                // certificate-providing service calls below use a channel without one.
                channelWithCertificate = channelFactory.CreateChannel(ClientCertificate);

                return channelWithCertificate.GetDRaaSConnectionInfo(coreId);
            }
            catch (CommunicationException)
            {
                // A second CommunicationException, or any other exception, leaves this method, and
                // GetConnectionInfo then falls back.
                var channelFactory = new CloudChannelFactory<IOnPremiseAppsService>(PortalAddress);

                IOnPremiseAppsService channelWithCertificate;

                channelWithCertificate = channelFactory.CreateChannel(ClientCertificate);

                return channelWithCertificate.GetDRaaSConnectionInfo(coreId);
            }
        }

        private DRaaSConnectionInfo GetDRaaSInfoFromCertificateProvidingService()
        {
            try
            {
                var channelFactory = new CloudChannelFactory<ICertificateProvidingService>(DRaaSAddress);

                ICertificateProvidingService channel;

                channel = channelFactory.CreateChannel();

                return channel.GetConnectionDetails();
            }
            catch (CommunicationException)
            {
                var channelFactory = new CloudChannelFactory<ICertificateProvidingService>(DRaaSAddress);

                ICertificateProvidingService channel;

                channel = channelFactory.CreateChannel();

                return channel.GetConnectionDetails();
            }
        }

        private DRaaSConnectionInfo GetDRaaSInfoFromCertificateProvidingService(string userName, string password)
        {
            try
            {
                // The hash covers the UTF-16 little-endian bytes of the text, and the 16-byte MD5
                // digest becomes a 24-character Base64 string; the service receives only these
                // strings.
                var hashedUserName =
                    Convert.ToBase64String(_hasher.ComputeHash(Encoding.Unicode.GetBytes(userName)));

                var hashedPassword =
                    Convert.ToBase64String(_hasher.ComputeHash(Encoding.Unicode.GetBytes(password)));

                var channelFactory = new CloudChannelFactory<ICertificateProvidingService>(DRaaSAddress);

                ICertificateProvidingService channel = channelFactory.CreateChannel();

                return channel.PerformUserNamePasswordAuthentication(hashedUserName, hashedPassword);
            }
            catch (CommunicationException)
            {
                // Only CommunicationException triggers this repeat; other exceptions, including
                // ArgumentNullException from a null user name or password, reach the caller.
                var hashedUserName =
                    Convert.ToBase64String(_hasher.ComputeHash(Encoding.Unicode.GetBytes(userName)));

                var hashedPassword =
                    Convert.ToBase64String(_hasher.ComputeHash(Encoding.Unicode.GetBytes(password)));

                var channelFactory = new CloudChannelFactory<ICertificateProvidingService>(DRaaSAddress);

                ICertificateProvidingService channel = channelFactory.CreateChannel();

                return channel.PerformUserNamePasswordAuthentication(hashedUserName, hashedPassword);
            }
        }

        #endregion
    }
}
