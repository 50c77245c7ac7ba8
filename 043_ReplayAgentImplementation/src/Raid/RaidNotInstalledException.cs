/*
 * ReplayException subtype that RaidVolumeGroupsMetadataReader throws when /proc/mdstat is absent
 * or mdadm fails to run. RaidMetadataService catches it on its own, so missing RAID yields empty
 * metadata instead of null.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Agent.Implementation.Raid
{
    [Serializable]
    public class RaidNotInstalledException : ReplayException
    {
        public RaidNotInstalledException(string message):
            base(message)
        {
        }

        public RaidNotInstalledException(string message, Exception innerException): 
            base(message, innerException)
        {
        }

        public RaidNotInstalledException()
        {
        }

        protected RaidNotInstalledException(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }
    }
}
