/*
 * Holds the address formats and the fixed internal ports that services use to listen and reach
 * each other. The TCP ports run from 7000 to 7017, one distinct port per service, so a listener
 * and its callers must use the same constant.
 */
using System.ServiceModel.Description;

namespace Cloud.DRaaS.Common.Contracts.Configuration
{
    public static class CommunicationConstants
    {
        /// <summary>
        /// Formatted with an application name and then a service name, so "Services" and "Commands"
        /// give "fabric:/Services/Commands".
        /// </summary>
        public const string FabricServiceNameFormat = "fabric:/{0}/{1}";

        /// <summary>
        /// Takes the host in {0} and the port in {1}, and ends with a slash.
        /// </summary>
        public const string TcpLocalAddressFormat = "net.tcp://{0}:{1}/";

        // This port is configured in the ServiceManifest.xml files for both Services (Services/PackageRoot/ServiceManifest.xml)
        //  and Services.StorageService (Services.StorageService/PackageRoot/ServiceManifest.xml) service.
        public const uint StorageServiceInternalHttpPort = 26000;

        public const uint StorageServiceInternalTcpPort = 7000;

        public const uint VirtualFileSystemServiceInternalTcpPort = 7001;

        public const uint VirtualFileSystemGatewayInternalTcpPort = 7002;

        public const uint RollupServiceInternalTcpPort = 7003;

        public const uint ExportServiceInternalTcpPort = 7004;

        public const uint FileStatusServiceInternalTcpPort = 7005;

        public const uint CommandsServiceInternalTcpPort = 7006;

        public const uint ArchiveServiceInternalTcpPort = 7007;

        public const uint TransferServiceInternalTcpPort = 7008;

        public const uint CheckServiceInternalTcpPort = 7009;

        public const uint TestsServiceInternalTcpPort = 7010;

        public const uint ApplicationManagerInternalTcpPort = 7011;

        public const uint ResourceLockInternalTcpPort = 7012;

        public const uint ScalingManagerServiceInternalTcpPort = 7013;

        public const uint EncryptionKeysServiceInternalTcpPort = 7014;

        public const uint InfoServiceInternalTcpPort = 7015;

        /// <summary>
        /// Declared before RecoveryPointsService but given the higher port; 7016 and 7017 are each
        /// used once.
        /// </summary>
        public const uint MetadataServiceInternalTcpPort = 7017;

        public const uint RecoveryPointsServiceInternalTcpPort = 7016;
    }
}
