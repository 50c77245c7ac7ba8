/*
 * A disposable file-system view. It offers the volume label, directory existence checks, file
 * listing with an optional pattern and recursion, directory deletion with or without recursion,
 * and opening files as sparse streams in a given FileMode.
 */
using System;
using System.IO;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IDiscFileSystem : IDisposable
    {
        string VolumeLabel { get; }

        bool DirectoryExists(string path);

        string[] GetFiles(string path);

        string[] GetFiles(string path, string searchPattern, SearchOption searchOption);

        void DeleteDirectory(string path, bool recursive);

        ISparseStream OpenFile(string path, FileMode fileMode);
    }
}
