/*
 * Service record: the common service fields plus a process identifier.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Services
{
    public class ServiceInfo : ServiceBase
    {
        public UInt32 ProcessId { get; set; }
    }
}
