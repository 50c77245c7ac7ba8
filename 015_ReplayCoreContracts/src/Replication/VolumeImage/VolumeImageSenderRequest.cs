/*
 * In-memory parameter set for a volume image sender: the remote agent and replication client to
 * talk to, the data provider to read from, session and job ids, pipeline and speed limits, the
 * repository types at each end and a cancellation token.
 */
using System;
using System.Threading;
using Replay.Agent.Contracts.Transfer;
using Replay.Core.Contracts.Agents;
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public class VolumeImageSenderRequest
	{
		public IRemoteReplicatedSlaveAgent RemoteReplicatedSlaveAgent { get; set; }
		public ICoreReplicationClient CoreReplicationClient { get; set; }
		public Guid SessionId { get; set; }
		public String DisplayName { get; set; }
		public IReplicationDataProvider DataProvider { get; set; }
		public IVolumeImage VolumeImage { get; set; }
		/// <summary>
		/// Unsigned, so it starts at zero when unset.
		/// </summary>
		public uint NumberParallelPipelines { get; set; }
		public Guid JobId { get; set; }
		public UInt64 MaxTransferSpeed { get; set; }
		public RepositoryType LocalRepositoryType { get; set; }
		public RepositoryType RemoteRepositoryType { get; set; }
		public CancellationToken CancellationToken { get; set; }
	}
}
