/*
 * Holds the two details types used by the pairing events, one for a remote master core and one for
 * a remote slave core. Each can be built from either the core's Guid or its name, and the
 * properties it sets are inherited rather than declared here.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Pairing
{
    [DataContract(Name = "remoteMasterCoreEventDetails", Namespace = Namespaces.DataContracts)]
    public class RemoteMasterCoreEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Only the id is assigned here, so details built this way carry no name from this class.
        /// </summary>
        public RemoteMasterCoreEventDetailsInfo(Guid remoteMasterCoreId)
        {
            RemoteMasterCoreId = remoteMasterCoreId;
        }

        /// <summary>
        /// Only the name is assigned here, so details built from a name carry no id from this
        /// class; the slave-side type below follows the same rule.
        /// </summary>
        public RemoteMasterCoreEventDetailsInfo(string remoteMasterCoreName)
        {
            RemoteMasterCoreName = remoteMasterCoreName;
        }
    }

    [DataContract(Name = "remoteSlaveCoreEventDetails", Namespace = Namespaces.DataContracts)]
    public class RemoteSlaveCoreEventDetailsInfo : EventDetailsInfo
    {
        public RemoteSlaveCoreEventDetailsInfo(Guid remoteSlaveCoreId)
        {
            RemoteSlaveCoreId = remoteSlaveCoreId;
        }

        public RemoteSlaveCoreEventDetailsInfo(string remoteSlaveCoreName)
        {
            RemoteSlaveCoreName = remoteSlaveCoreName;
        }
    }
}
