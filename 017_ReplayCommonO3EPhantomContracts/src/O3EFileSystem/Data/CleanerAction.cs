/*
 * Cleaner commands; the Cleaner-prefixed names alias Start, StartAuto, Stop and Disable.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public enum CleanerAction
    {
        None,
        Start,
        StartAuto,
        Stop,
        Disable,
        CleanerStart = Start,
        CleanerAuto = StartAuto,
        CleanerCancel = Stop,
        CleanerDisable = Disable
    }
}
