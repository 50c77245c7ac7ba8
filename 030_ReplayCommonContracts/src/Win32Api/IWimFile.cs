/*
 * An opened image file that reports its name and image count, loads an image by index, and accepts
 * a temporary folder.
 */
namespace Replay.Common.Contracts.Win32Api
{
    public interface IWimFile : IWimObject
    {
        string FileName { get; }

        uint ImagesCount { get; }

        IWimImage LoadImage(int imageIndex);

        void SetTemporaryFolder(string temporaryFolder);
    }
}
