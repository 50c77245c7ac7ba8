/*
 * Extends the basic repository configuration with a password, so it inherits the base defaults and
 * is one of the known types declared there.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    [DataContract(Name = "o3ePhantomRepositoryBackupConfiguration", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryBackupConfiguration : O3ERepositoryBasicConfiguration
    {
        [DataMember(Name = "password")]        
        public String Password { get; set; }
    }
}
