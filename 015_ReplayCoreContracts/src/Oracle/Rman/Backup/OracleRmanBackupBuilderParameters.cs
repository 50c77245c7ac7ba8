/*
 * In-memory parameter set with no data contract: the target repository, the agent, the backup
 * header, dedupe and compression switches, and capacity and image size values.
 */
using System;

using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.Oracle.Rman.Backup
{
    public class OracleRmanBackupBuilderParameters
    {
        public IRepository Repository { get; set; }

        public Guid AgentId { get; set; }

        public String AgentDisplayName { get; set; }

        public OracleRmanBackupHeader Header { get; set; }

        public Boolean EnableDedupe { get; set; }
        public Boolean EnableCompression { get; set; }

        public UInt64 TotalCapacity { get; set; }

        public UInt64 ImageSize { get; set; }
    }
}
