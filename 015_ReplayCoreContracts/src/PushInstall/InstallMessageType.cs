/*
 * Message kinds for install progress, ranging from information and warnings to a fatal error or a
 * required reboot.
 */
namespace Replay.Core.Contracts.PushInstall
{
    public enum InstallMessageType
    {
        Info, Warning, FatalError, RebootRequired
    }
}
