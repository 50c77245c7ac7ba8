/*
 * Flag values for Exchange server roles. All is 118, the sum 2+4+16+32+64 of every other role.
 */
using System;

namespace Replay.Agent.Contracts.Exchange
{
	[Flags]
	public enum ExchangeServerRoles
	{
		None = 0,

		Mailbox = 2,

		ClientAccess = 4,

		UnifiedMessaging = 16,

		HubTransport = 32,

		Edge = 64,

		All = 118
	}
}
