/*
 * Collects Exchange storage groups and mail stores for a volume without duplicates, matched by
 * ObjectGuid. Storage groups are added as empty copies, then legacy stores are attached to them by
 * group id.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Exchange;

using LegacyStorageGroupsCollection = Replay.Common.Contracts.Metadata.Exchange.LegacyStorageGroupCollection;

namespace Replay.Common.Contracts.Metadata.VolumeGroups
{
    [DataContract(
        Name = "exchangeComponents",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExchangeComponents : ComponentsBase
    {
        public ExchangeComponents()
        {
            // Both lists start empty for code-built instances; deserialization skips this
            // constructor.
            LegacyStorageGroups = new LegacyStorageGroupsCollection();
            MailStores = new MailStoreCollection();
        }

        [DataMember (Name = "legacyStorageGroups")]
        public LegacyStorageGroupsCollection LegacyStorageGroups { get; private set; }

        [DataMember (Name = "mailStores")]
        public MailStoreCollection MailStores { get; private set; }

        public void AddLegacyStorageGroupToComponent(LegacyStorageGroup storageGroup)
        {
            if(LegacyStorageGroups.Any(lsg => lsg.ObjectGuid == storageGroup.ObjectGuid))
            {
                return;
            }

            // The clone keeps the caller's object unchanged when its mail stores are cleared
            // below.
            var clonedStorageGroup = CloneDataContract(storageGroup);

            // Only the group itself is recorded; its stores come in one at a time through
            // AddLegacyMailStoreToComponent.
            clonedStorageGroup.MailStores.Clear();

            LegacyStorageGroups.Add(clonedStorageGroup);
        }

        public void AddLegacyMailStoreToComponent(Guid storageGroupId, LegacyMailStore store)
        {
            // A store whose ObjectGuid already sits under any group is ignored, not just one under
            // the target group.
            if(LegacyStorageGroups.SelectMany(lsg => lsg.MailStores).Any(s => s.ObjectGuid == store.ObjectGuid))
            {
                return;
            }

            // Single throws InvalidOperationException unless exactly one group has this id, so the
            // group must be added first. The store is added as given, not cloned.
            var storageGroup = LegacyStorageGroups.Single(lsg => lsg.ObjectGuid == storageGroupId);

            storageGroup.MailStores.Add(store);
        }

        public void AddMailStoreToComponent(MailStore store)
        {
            if(MailStores.Any(s => s.ObjectGuid == store.ObjectGuid))
            {
                return;
            }

            // Stores a copy, so later changes to the caller's instance do not reach this list.
            var clonedMailStore = CloneDataContract(store);

            MailStores.Add(clonedMailStore);
        }
    }
}
