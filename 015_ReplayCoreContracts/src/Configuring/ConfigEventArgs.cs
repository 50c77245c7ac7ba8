/*
 * Event data that carries one configuration object, set once when constructed and read-only to
 * callers.
 */
using System;

namespace Replay.Core.Contracts.Configuring
{
	public class ConfigEventArgs<TConfig>
		: EventArgs
	{
		public ConfigEventArgs(TConfig config)
		{
			Config = config;
		}

		public TConfig Config { get; private set; }
	}
}
