using System;

namespace Replay.Core.Contracts.Exchange
{
	/// <summary>
	/// Tunables for database integrity checks; all are unsigned, so zero is the only low bound the
	/// type allows.
	/// </summary>
	[Serializable]
	public class ExchangeServiceConfiguration
	{
		public ExchangeServiceConfiguration()
		{
			// These defaults are repeated in the property summaries below; change both together.
			MaxParallelChecks = 4;
			MaxChecksumMismatches = 10;
			MaxEdbPagesExtentSize = 10240;
			MaxParallelReads = 4;
			MaxBuffersCount = 64;
			// Mount check timeout of 60 minutes, against 5 minutes for each network operation.
			MountabilityCheckingProcessTimeoutMinutes = 60;
			NetworkOperationTimeoutMinutes = 5;
		}

		/// <summary>
		/// Defaults value is "4";
		/// </summary>
		public uint MaxParallelChecks { get; set; }

		/// <summary>
		/// Defaults value is "10";
		/// </summary>
		public uint MaxChecksumMismatches { get; set; }

		/// <summary>
		/// Defaults value is "10240";
		/// </summary>
		public uint MaxEdbPagesExtentSize { get; set; }

		/// <summary>
		/// Defaults value is "4";
		/// </summary>
		public uint MaxParallelReads { get; set; }

		/// <summary>
		/// Defaults value is "64";
		/// </summary>
		public uint MaxBuffersCount { get; set; }

		/// <summary>
		/// Defaults value is "60";
		/// </summary>
		public uint MountabilityCheckingProcessTimeoutMinutes { get; set; }

		/// <summary>
		/// Defaults value is "5";
		/// </summary>
		public uint NetworkOperationTimeoutMinutes { get; set; }
	}
}
