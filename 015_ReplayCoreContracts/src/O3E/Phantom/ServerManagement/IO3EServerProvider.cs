namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    using System.Collections.Generic;

    /// <summary>
    /// The O3E servers that the core knows, by host name.
    /// </summary>
    public interface IO3EServerProvider : IReadOnlyDictionary<string, IO3EServer>
    {
    }
}
