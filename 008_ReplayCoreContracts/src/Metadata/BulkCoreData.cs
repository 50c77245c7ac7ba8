/*
 * Contract that bundles a core's metadata, settings, phone-home data and flag, scheduler state,
 * agent ids, repository data and portal client version into one payload.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.PhoneHome.RequestData;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Settings;

namespace Replay.Core.Contracts.Metadata
{
    [DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "bulkCoreData")]
    public class BulkCoreData
    {
        [DataMember(Name = "coreMetadata")]
        public CoreMetadata CoreMetadata { get; set; }

        [DataMember(Name = "coreSettings")]
        public CoreSettings CoreSettings { get; set; }

        [DataMember(Name = "phoneHomeData")]
        public PhoneHomeData PhoneHomeData { get; set; }

        [DataMember(Name = "forcePhoneHome")]
        public bool ForcePhoneHome { get; set; }

        /// <summary>
        /// Nullable, so an absent scheduler state stays distinct from any enum value.
        /// </summary>
        [DataMember(Name = "schedulerState")]
        public BackgroundJosProcessingState? SchedulerState { get; set; }

        [DataMember(Name = "agentsIds")]
        public IEnumerable<Guid> AgentsIds { get; set; }

        /// <summary>
        /// Serialized as "repositoriesInfo" even though the property is named BulkRepositoriesData.
        /// </summary>
        [DataMember(Name = "repositoriesInfo")]
        public IEnumerable<BulkRepositoryData> BulkRepositoriesData { get; set; }

        [DataMember(Name = "portalClientVersion")]
        public Version PortalClientVersion { get; set; }
    }
}
