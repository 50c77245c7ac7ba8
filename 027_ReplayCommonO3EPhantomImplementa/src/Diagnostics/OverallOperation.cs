namespace Replay.Common.O3E.Phantom.Implementation.Diagnostics
{
    using System;
    using System.Globalization;

    /// <summary>
    /// One operation in flight, with what the diagnostics know about it.
    /// </summary>
    public class OverallOperation
    {
        public Type OperationType { get; set; }

        public string DeviceName { get; set; }

        public string FileSystemObjectName { get; set; }

        public string TargetFile { get; set; }

        public ulong Scid { get; set; }

        public ulong TargetScid { get; set; }

        public ulong Offset { get; set; }

        public ulong Length { get; set; }

        public ulong DataSize { get; set; }

        public ulong OldSize { get; set; }

        public ulong NewSize { get; set; }

        public string Message { get; set; }

        public DateTime StartTime { get; set; }

        public override string ToString()
        {
            if (Message != null)
            {
                return Message;
            }

            return string.Format(
                CultureInfo.InvariantCulture,
                "{0} on device '{1}' object '{2}' scid '{3}' target '{4}' target scid '{5}' offset '{6}' length '{7}'",
                OperationType == null ? string.Empty : OperationType.Name,
                DeviceName,
                FileSystemObjectName,
                Scid,
                TargetFile,
                TargetScid,
                Offset,
                Length);
        }
    }
}
