using System.Collections.ObjectModel;

namespace Replay.Common.Contracts.Metadata.Sql
{
    /// <summary>
    /// Represents collection of the <see cref="NetworkProtocolInfo">network protocols</see>.
    /// </summary>
    public class NetworkProtocolInfoCollection : Collection<NetworkProtocolInfo>
    {
    }
}
