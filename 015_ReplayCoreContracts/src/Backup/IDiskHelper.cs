/*
 * Abstracts storage access, with IsCloud telling whether the target is cloud storage. It covers
 * sizes, existence checks, stream readers and writers, typed object reads and writes, directory
 * creation and deletion, and file copy. Reader, writer and WriteObject take a CancellationToken;
 * the other calls do not.
 */
using System.IO;
using System.Threading;

namespace Replay.Core.Contracts.Backup
{
    public interface IDiskHelper
    {
        bool IsCloud
        { get; }

        long GetFileSize(string fileName);

        long GetDirectorySize(string directoryPath);

        Stream GetReader(string filePath, CancellationToken cancellationToken);

        Stream GetWriter(string filePath, CancellationToken cancellationToken);

        bool IsDirectory(string path);

        bool IsDirectoryExists(string directoryPath);

        bool IsFileExists(string filePath);

        T ReadObject<T>(string filePath);

        void WriteObject<T>(T item, string filePath, CancellationToken cancellationToken);

        void DeleteDirectory(string path);

        void CreateDirectory(string path);

        void CopyFile(string sourcePath, string targetPath);
    }
}
