/*
 * Pairs a network protocol name with a server name for connecting.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
	public class NetworkProtocolInfo
	{
		public string ProtocolName { get; set; }
		public string ServerNameForConnect { get; set; }
	}
}
