/*
 * Summary of one ESXi host, with its connection state, product version and an IsSupportedVersion
 * flag. The flag is stored, not computed from ProductVersion, so whoever fills the summary decides
 * it. EsxObjectBaseSummary lists this type as known, so it can appear where the base type is
 * declared.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Virtualization.VSphereApi;

    [DataContract(Name = "esxHostSystemSummary ", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxHostSystemSummary : EsxObjectBaseSummary
    {
        [DataMember(Name = "connectionState")]
        public EsxHostSystemConnectionState ConnectionState
        {
            get;

            set;
        }

        [DataMember(Name = "productVersion")]
        public Version ProductVersion
        {
            get;

            set;
        }

        [DataMember(Name = "isSupportedVersion")]
        public bool IsSupportedVersion
        {
            get;

            set;
        }
    }
}
