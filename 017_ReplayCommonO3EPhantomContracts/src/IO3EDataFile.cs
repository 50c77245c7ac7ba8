/*
 * A data file at a full path that hands out plain and stashed readers and writers and can be
 * deleted or renamed; readers default to Medium priority.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public interface IO3EDataFile
    {
        string FullPath { get; }

        ulong DataSize { get; }

        IO3EDataFileReader StartReading(ReadPriority priority = ReadPriority.Medium);

        IO3EDataFileStashedReader StartReadingStashed(ReadPriority priority = ReadPriority.Medium);

        IO3EDataFileStashedReaderWriter StartWritingStashed();

        IO3EDataFileWriter StartWriting();

        void Delete();

        void Rename(string fullDataFilePath);
    }
}
