/*
 * Holds buffer service settings: a leak checking switch, limits on records per operation and cache
 * memory, and the zero buffer size used for read zeros replacement. It carries both data contract
 * and binary serialization attributes.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Buffers
{
	[DataContract(Name = "bufferConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class BufferServiceConfiguration
	{
		/// <summary>
		/// Leak checking starts off, and the numeric limits keep their zero defaults.
		/// </summary>
		public BufferServiceConfiguration()
		{
			EnableEnhancedLeakChecking = false;
		}

		[DataMember(Name = "enableEnhancedLeakChecking")]
		public bool EnableEnhancedLeakChecking { get; set; }

		[DataMember(Name = "maxRecordsPerOperation")]
		public uint MaxRecordsPerOperation { get; set; }

		[DataMember(Name = "maxCacheMemoryUsage")]
		public ulong MaxCacheMemoryUsage { get; set; }

#region Read zeros replacement

		[DataMember(Name = "zeroBufferSize")]
		public uint ZeroBufferSize { get; set; }

#endregion Read zeros replacement
	}
}
