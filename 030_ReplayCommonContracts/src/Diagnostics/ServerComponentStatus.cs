/*
 * Component severity levels from Ok up to Error, plus Unknown.
 */
namespace Replay.Common.Contracts.Diagnostics
{
    public enum ServerComponentStatus
    {
        Ok = 0,

        Warning = 1,

        Critical = 2,

        Error = 3,

        Unknown = 4,
    }
}
