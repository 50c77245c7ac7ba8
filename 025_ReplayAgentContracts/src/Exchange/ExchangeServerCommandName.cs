/*
 * Commands an Exchange server request can carry. Unspecified is 0, the value of an unset field.
 */
namespace Replay.Agent.Contracts.Exchange
{
	public enum ExchangeServerCommandName
	{
		Unspecified,

		Start,

		Stop
	}
}
