/*
 * File create-or-open choices; members after None number themselves implicitly from 1 to 5.
 */
namespace Replay.Common.Implementation.Win32Api.NativeTypes
{
    public enum CreationDisposition : int
    {
        None = 0,
        New,
        CreateAlways,
        OpenExisting,
        OpenAlways,
        TruncateExisting
    }
}
