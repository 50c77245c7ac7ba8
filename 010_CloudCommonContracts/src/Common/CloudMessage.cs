/*
 * Gives cloud messages a shared abstract base and round-trips them through JSON strings. The
 * KnownType list names the derived types the serializer may meet when a value typed as
 * CloudMessage is written or read. The two extension methods both hand SerializationHelper the
 * CloudMessage base type, so one message serialized here can be read back by the other.
 */
using System.Runtime.Serialization;
using Cloud.Common.Contracts.DRaaSPlugin;
using Cloud.Common.Contracts.OnPremiseApps;
using Cloud.Common.Contracts.OnPremiseApps.RemoteCalls;
using Cloud.Common.Contracts.PortalPluginUpdate;
using Cloud.Common.Contracts.Serialization;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// The data contract serializer only accepts derived types it has been told about, so each new
    /// concrete message type needs an entry here.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    [KnownType(typeof(RemoteCallMessage))]
    [KnownType(typeof(Mount.MountCloudRecoveryPointMessage))]
    [KnownType(typeof(Replication.ForceDirectToCloudReplicationMessage))]
    [KnownType(typeof(Transfers.ForceDirectToCloudTransferMessage))]
    [KnownType(typeof(FeatureToggles.FeatureTogglesChangedMessage))]
    [KnownType(typeof(ForceCoreMetadataUpdateMessage))]
    [KnownType(typeof(Commands.CommandMessage))]
    [KnownType(typeof(UpdateCloudSeedDriveStatusMessage))]
    [KnownType(typeof(DRaaSPluginMessage))]
    [KnownType(typeof(GetDRaaSPluginMetadataMessage))]
    [KnownType(typeof(UpdatePortalPluginServiceMessage))]
    [KnownType(typeof(UpdateStoragePluginServiceMessage))]
    public abstract class CloudMessage
    {
    }

    public static class CloudMessageExtensions
    {
        public static string SerializeToString(this CloudMessage message)
        {
            return SerializationHelper.SerializeToJsonString(message, typeof(CloudMessage));
        }

        public static CloudMessage DeserializeMessageFromString(this string message)
        {
            return SerializationHelper.DeserializeFromJsonString<CloudMessage>(message);
        }
    }
}
