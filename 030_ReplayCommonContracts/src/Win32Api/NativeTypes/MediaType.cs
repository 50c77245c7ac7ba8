namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The media type of a disk, with the values of the native disk geometry.
    /// </summary>
    public enum MediaType
    {
        Unknown = 0,
        RemovableMedia = 11,
        FixedMedia = 12
    }
}
