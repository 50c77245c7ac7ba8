/*
 * Settable operating system record: caption, version string, service pack major number, numeric
 * product type and operating system family.
 */
using System;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public class OSInfo
    {
        public String Caption { get; set; }
        public String Version { get; set; }
        public UInt16 ServicePackMajor { get; set; }
        public UInt32 ProductType { get; set; }
        public OperatingSystemFamily OperatingSystemFamily { get; set; }
    }
}
