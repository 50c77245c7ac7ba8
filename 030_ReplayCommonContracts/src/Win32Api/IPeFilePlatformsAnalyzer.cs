/*
 * Returns the PeFilePlatform for the file with the given name.
 */
namespace Replay.Common.Contracts.Win32Api
{
    public interface IPeFilePlatformsAnalyzer
    {
        PeFilePlatform GetPlatformForFile(string fileName);
    }
}
