namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// How the engine's library is configured for a session.
    /// </summary>
    public class O3ELibraryConfiguration
    {
        public uint ProcessorCount { get; set; }

        public ulong MemorySize { get; set; }

        public O3EDedupeModes DedupeMode { get; set; }

        public bool CaptureStackTraces { get; set; }
    }
}
