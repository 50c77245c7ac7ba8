/*
 * Tracks one volume's export progress; ExportPhase starts as DataExport and FailureReason stays
 * null until it is set.
 */
using System;

namespace Replay.Common.Contracts.Virtualization
{
    public class VolumeExportStatus
    {
        public ulong BytesToProcess { get; set; }
        public ulong BytesProcessed { get; set; }
        public ExportPhase ExportPhase { get; set; }
        public Exception FailureReason { get; set; }
    }
}
