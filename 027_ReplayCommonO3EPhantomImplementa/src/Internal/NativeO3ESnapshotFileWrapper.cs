namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// An open native snapshot file with the information it was opened with.
    /// </summary>
    public sealed class NativeO3ESnapshotFileWrapper : NativeO3EFileWrapper, INativeO3ESnapshotFileWrapper
    {
        public NativeO3ESnapshotFileWrapper(ISnapshotFile file, string fullPath, O3ESnapshotFileOpenInfo openInfo, bool forReplication, bool writable, IO3EDeviceInternal device)
            : base(file, fullPath, forReplication, writable, device)
        {
            SnapshotFileOpenInfo = openInfo;
            OpenAsWritable = writable;
        }

        public bool OpenAsWritable { get; private set; }

        public O3ESnapshotFileOpenInfo SnapshotFileOpenInfo { get; private set; }

        public new ISnapshotFile GetFile()
        {
            return (ISnapshotFile)base.GetFile();
        }

        public new ISnapshotFile GetWritableFile()
        {
            return (ISnapshotFile)base.GetWritableFile();
        }
    }
}
