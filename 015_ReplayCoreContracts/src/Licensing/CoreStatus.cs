namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// <para>The various potential values of the license core's status, which is part of the
    /// overall response from a phone home.</para>
    /// <para>Values must match the <see cref="CoreStatus" /> structure defined in the license portal.</para>
    /// </summary>
    public enum CoreStatus
    {
        /// <summary>
        /// Undefined core status.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// An active core status.
        /// </summary>
        Active = 1,

        /// <summary>
        /// A blocked core status.
        /// </summary>
        Blocked = 2
    }
}
