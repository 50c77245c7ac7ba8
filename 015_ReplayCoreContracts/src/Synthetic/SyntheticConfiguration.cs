/*
 * Serializable data contract that holds one flag switching synthetic incremental on or off. The
 * flag is false on a new instance.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Synthetic
{
    [Serializable]
    [DataContract(Name = "SyntheticConfiguration", Namespace = ServiceContractConstants.Core.ManagementNamespace)]
    public class SyntheticConfiguration
    {
        [DataMember(Name = "EnableSyntheticIncremental")]
        public bool EnableSyntheticIncremental { get; set; }
    }
}
