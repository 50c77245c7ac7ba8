/*
 * Opens image files by name, and registers or unregisters log files by name.
 */
namespace Replay.Common.Contracts.Win32Api
{
    public interface IWimWrapper
    {
        void RegisterLogFile(string logFileName);
        void UnregisterLogFile(string logFileName);

        IWimFile OpenImage(string wimFileName);
    }
}
