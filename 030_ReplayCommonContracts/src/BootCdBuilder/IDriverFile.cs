/*
 * One driver file: its path, whether it exists, and its PE platform.
 */
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.BootCdBuilder
{
    public interface IDriverFile
    {
        string Path { get; }
        bool Exists { get; }

        PeFilePlatform SupportedPlatform { get; }
    }
}
