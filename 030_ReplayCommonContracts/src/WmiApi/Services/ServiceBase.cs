/*
 * Shared base record for services and drivers: names, path name, description, start account,
 * started flag, current state and start mode, all settable.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Services
{
    public class ServiceBase
    {
        public String Name { get; set; }

        public String PathName { get; set; }

        public String Description { get; set; }

        public String DisplayName { get; set; }

        public Boolean Started { get; set; }

        public String StartName { get; set; }

        public State State { get; set; }

        public StartMode StartMode { get; set; }
    }
}
