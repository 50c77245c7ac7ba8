/*
 * Event data for a change to a server's configuration, carrying the server id and the new and old
 * configurations.
 */
using Replay.Common.O3E.Phantom.Contracts;
using System;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
	public class O3EServerConfigurationChangedEventArgs : EventArgs
	{
		public Guid ServerId { get; set; }
		public O3EServerConfiguration Configuration { get; set; }
		public O3EServerConfiguration OldConfiguration { get; set; }
	}
}
