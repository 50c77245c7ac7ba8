/*
 * Converts stored Azure resource-manager credentials into the Azure management SDK's credential
 * type. ToAzureCredentials builds a service-principal credential from the client id, secret key
 * and tenant id, and calls ToAzureEnvironment to map the stored cloud environment value onto the
 * SDK's environment object.
 */
using System;
using Microsoft.Azure.Management.ResourceManager.Fluent;
using Microsoft.Azure.Management.ResourceManager.Fluent.Authentication;
using Replay.Common.Contracts.Cloud.Credentials;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    /// <summary>
    /// Extensions that convert stored Azure settings to Azure SDK types.
    /// </summary>
    public static class AzureCredentialsExtension
    {
        /// <summary>
        /// Returns a <see cref="AzureCredentials"/> instance
        /// </summary>
        public static AzureCredentials ToAzureCredentials(this WindowsAzureResourceManagerCredentials credentials)
        {
            // A null credentials argument throws NullReferenceException here, because its members
            // are read before the SDK factory is called.
            return SdkContext.AzureCredentialsFactory.FromServicePrincipal(credentials.ClientId, credentials.SecretClientKey, credentials.TenantId, credentials.AzureEnvironment.ToAzureEnvironment());
        }
        /// <summary>
        /// Each of the four known enum values maps one-to-one to its SDK counterpart; any other
        /// value, such as an undefined integer cast to the enum, throws ArgumentOutOfRangeException
        /// carrying that value.
        /// </summary>
        public static AzureEnvironment ToAzureEnvironment(this AzureCloudEnvironment azureCloudEnvironment)
        {
            switch (azureCloudEnvironment)
            {
                case AzureCloudEnvironment.AzureGlobalCloud:
                    return AzureEnvironment.AzureGlobalCloud;
                case AzureCloudEnvironment.AzureChinaCloud:
                    return AzureEnvironment.AzureChinaCloud;
                case AzureCloudEnvironment.AzureGermanCloud:
                    return AzureEnvironment.AzureGermanCloud;
                case AzureCloudEnvironment.AzureUsGovernment:
                    return AzureEnvironment.AzureUSGovernment;
                default:
                    throw new ArgumentOutOfRangeException(null, azureCloudEnvironment, null);
            }
        }
    }
}
