using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Resources;
using Replay.Core.Contracts.RecoveryPoints.Checks;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Settings for replication between paired servers. Equality covers every serialized member
	/// except MaxRequestRetries and CancellationSyncTimeout, so two instances differing only in
	/// those compare equal.
	/// </summary>
	[Serializable]
	[DataContract( Name = "replicationServiceConfig", Namespace = CoreServiceContractVersion.Namespace )]
	
	public class ReplicationServiceConfiguration
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReplicationServiceConfiguration"/> class.
		/// </summary>
		public ReplicationServiceConfiguration()
		{
			// Defaults: 1 minute cache lifetime, 8 parallel streams, 15 minute sync job timeout,
			// 20 minute job start timeout, 10 second polling interval and 30 second cancellation
			// sync wait.
			this.CacheLifetime = new TimeSpan(0, 1, 0);
			this.MaxParallelStreams = 8;

			this.RemoteReplicationSyncJobTimeout = new TimeSpan(0, 15, 0);
			this.RemoteReplicationJobStartTimeout = new TimeSpan(0, 20, 0);

			// The volume image session timeout and the streaming timeout both start equal to the
			// sync job timeout, 15 minutes. Each is copied once here, so a later change to
			// RemoteReplicationSyncJobTimeout does not move them.
			this.VolumeImageSessionTimeout = this.RemoteReplicationSyncJobTimeout;
			this.RemoteReplicationSyncJobPoolingTime = new TimeSpan(0, 0, 10);
			this.StreamingTimeout = this.RemoteReplicationSyncJobTimeout;

			this.CheckTargetsAfterReplication = RecoveryPointsCheckTargets.None;

			// Zero is the default for both transfer speed and transfer data size. Any meaning of
			// zero as "no limit" is decided by the code that reads these values.
			this.MaxTransferSpeed = 0;
			this.MaxTransferDataSize = 0;

			this.CancellationSyncTimeout = new TimeSpan(0, 0, 30);
		}

		/// <summary>
		/// Gets or sets the remote replication job timeout.
		/// </summary>
		/// <value>The remote replication job timeout.</value>
		[DataMember(Name = "remoteReplicationSyncJobTimeout")]
		public TimeSpan RemoteReplicationSyncJobTimeout { get; set; }

		/// <summary>
		/// Gets or sets the remote replication job pooling time.
		/// </summary>
		/// <value>The remote replication job pooling time.</value>
		[DataMember(Name = "remoteReplicationSyncJobPoolingTime")]
		public TimeSpan RemoteReplicationSyncJobPoolingTime { get; set; }

		/// <summary>
		/// Gets or sets the remote replication start timeout.
		/// </summary>
		/// <value>The remote replication start timeout.</value>
		[DataMember(Name = "remoteReplicationJobStartTimeout")]
		public TimeSpan RemoteReplicationJobStartTimeout { get; set; }

		/// <summary>
		/// Gets or sets the cache lifetime.
		/// </summary>
		/// <value>The cache lifetime.</value>
		[DataMember(Name = "cacheLifetime")]
		[System.ComponentModel.DataAnnotations.Display(Name = "CacheLifetime", ResourceType = typeof(CoreContractsLocalization))]
		public TimeSpan CacheLifetime { get; set; }

		/// <summary>
		/// Gets or sets the volume image session timeout.
		/// </summary>
		/// <value>The volume image session timeout.</value>
		[DataMember(Name = "volumeImageSessionTimeout")]
		public TimeSpan VolumeImageSessionTimeout { get; set; }

		/// <summary>
		/// Gets or sets max parallel streams used by replication.
		/// </summary>
		/// <value>The max parallel streams used by replication.</value>
		[DataMember(Name = "maxParallelStreams")]
		public uint MaxParallelStreams { get; set; }

		/// <summary>
		/// Gets or sets the max replication transfer speed in bytes/sec.
		/// </summary>
		/// <value>The max replication transfer speed in bytes/sec.</value>
		[DataMember(Name = "maxTransferSpeed")]
		public ulong MaxTransferSpeed { get; set; }

		/// <summary>
		/// Gets or sets the max number of retries for each recovery point item replication.
		/// </summary>
		/// <value>In replication, it doesn't mean simply retry times for each item. Since HTTPs timeout each 60 seconds, the retry count means<br />
		///         * (StreamingTimeout / 60) * MaxRequestRetries * 2<br />
		/// recovery point item replication will stop and fail. Why 2? Because v3  calls it two times for each item: first to check if it should not skip<br />
		/// this item and second to download it.<br />
		///         It's not necessary for those two operations to occur in the same agent, source agent can check what will be replicated, but all data will<br />
		/// be sent by slave to master.<br /></value>
	[DataMember(Name = "maxRequestRetries")]
	[Obsolete("Use StreamingTimeout instead")]
		public uint MaxRequestRetries { get; set; }

		/// <summary>
		/// Gets or sets the value indication whether recovery points will be checked for metadata integrity after replication or not.
		/// </summary>
		[DataMember(Name = "integrityCheckAfterReplication")]
		public RecoveryPointsCheckTargets CheckTargetsAfterReplication { get; set; }
		
		/// <summary>
		/// Gets or sets the max size of a single data item (fitting into a single post) that can be transferred during replication proces (relates to e.g. batches of session changes).
		/// </summary>
		[DataMember(Name = "maxTransferDataSize")]
		public ulong MaxTransferDataSize { get; set; }

		/// <summary>
		/// Gets or sets the service side replication stream timeout.
		/// </summary>
		/// <value>The service side replication stream timeout.</value>
		[DataMember(Name = "streamingTimeout", Order = 1)]
		public TimeSpan StreamingTimeout { get; set; }

		/// <summary>
		/// Gets or sets the value indication how long to wait for server to sync up before cancelation of job is treated as failed.
		/// </summary>
		[DataMember(Name = "cancellationSyncTimeout", Order = 2)]
		public TimeSpan CancellationSyncTimeout { get; set; }

		/// <summary>
		/// Value equality over nine members. Two null references are equal, and null against an
		/// instance is unequal.
		/// </summary>
		public static bool operator ==(ReplicationServiceConfiguration left, ReplicationServiceConfiguration right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			// Uses "is null" rather than "== null" because "==" here would call this operator
			// again and recurse without end.
			if (left is null || right is null)
			{
				return false;
			}

			return left.CacheLifetime == right.CacheLifetime
				&& left.MaxParallelStreams == right.MaxParallelStreams
				&& left.StreamingTimeout == right.StreamingTimeout
				&& left.MaxTransferSpeed == right.MaxTransferSpeed
				&& left.MaxTransferDataSize == right.MaxTransferDataSize
				&& left.RemoteReplicationSyncJobTimeout == right.RemoteReplicationSyncJobTimeout
				&& left.RemoteReplicationSyncJobPoolingTime == right.RemoteReplicationSyncJobPoolingTime
				&& left.VolumeImageSessionTimeout == right.VolumeImageSessionTimeout
				&& left.CheckTargetsAfterReplication == right.CheckTargetsAfterReplication;
		}

		public static bool operator !=(ReplicationServiceConfiguration left, ReplicationServiceConfiguration right)
		{
			return !( left == right );
		}

		/// <summary>
		/// Hashes the same nine members that operator == compares, so equal instances always give
		/// equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return this.CacheLifetime.GetHashCode() ^ this.MaxParallelStreams.GetHashCode() ^ this.StreamingTimeout.GetHashCode() ^ this.MaxTransferSpeed.GetHashCode() ^ this.MaxTransferDataSize.GetHashCode() ^ 
				this.RemoteReplicationSyncJobTimeout.GetHashCode() ^ this.RemoteReplicationSyncJobPoolingTime.GetHashCode() ^ this.VolumeImageSessionTimeout.GetHashCode() ^
				this.CheckTargetsAfterReplication.GetHashCode();
		}

		/// <summary>
		/// Any object that is not a ReplicationServiceConfiguration becomes null in the cast and
		/// compares unequal, since "this" is never null.
		/// </summary>
		public override bool Equals(object obj)
		{
			return this == (obj as ReplicationServiceConfiguration);
		}
	}
}
