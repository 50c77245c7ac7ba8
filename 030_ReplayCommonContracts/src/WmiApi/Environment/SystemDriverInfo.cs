/*
 * System driver record: the common service fields plus pause and stop acceptance, error control,
 * exit code and service type.
 */
using Replay.Common.Contracts.WmiApi.Services;
using System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public class SystemDriverInfo : ServiceBase
    {
        public Boolean AcceptPause { get; set; }

        public Boolean AcceptStop { get; set; }

        public ErrorControl ErrorControl { get; set; }

        public UInt32 ExitCode { get; set; }

        public ServiceType ServiceType { get; set; }
    }
}
