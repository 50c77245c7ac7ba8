/*
 * Holds a disk info cache timeout and an auto-refresh flag, which default to ten minutes and
 * false.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Appliance.Virtual
{    
    [DataContract(Name = "virtualApplianceServiceConfiguration", Namespace ="http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class VirtualApplianceServiceConfiguration
    {
        private const bool DefaultAutoRefreshCacheOnExpire = false;

        /// <summary>
        /// Instance field read only by the constructor.
        /// </summary>
        private readonly TimeSpan _defaultDiskInfoCacheTimeout = TimeSpan.FromMinutes(10);        
        
        /// <summary>
        /// DataContractSerializer does not run this constructor, so a document missing these
        /// members yields TimeSpan.Zero and false instead.
        /// </summary>
        public VirtualApplianceServiceConfiguration()
        {
            DiskInfoCacheTimeout = _defaultDiskInfoCacheTimeout;
            AutoRefreshCacheOnExpire = DefaultAutoRefreshCacheOnExpire;
        }

        [DataMember(Name = "diskInfoCacheTimeout")]
        public TimeSpan DiskInfoCacheTimeout
        {
            get; 
            set;
        }

        [DataMember(Name = "autoRefreshCacheOnExpire")]
        public bool AutoRefreshCacheOnExpire
        {
            get; 
            set;
        }
    }
}
