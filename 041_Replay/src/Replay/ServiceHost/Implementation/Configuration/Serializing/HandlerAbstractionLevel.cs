namespace Replay.ServiceHost.Implementation.Configuration.Serializing
{
    /// <summary>
    /// Order in which groups of serializing handlers are searched: a lower level is asked first.
    /// </summary>
    public enum HandlerAbstractionLevel
    {
        First,
        Second,
        Last
    }
}
