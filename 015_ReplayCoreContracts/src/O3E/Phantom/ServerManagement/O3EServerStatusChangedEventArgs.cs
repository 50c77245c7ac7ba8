/*
 * Event data for a change in server state, giving the server id and its new and old state.
 */
using Replay.Common.O3E.Phantom.Contracts;
using System;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	public class O3EServerStatusChangedEventArgs : EventArgs
	{
		public Guid ServerId { get; set; }
		public ServerState NewState { get; set; }
		public ServerState OldState { get; set; }
	}

}
