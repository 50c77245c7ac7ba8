using Replay.Common.Contracts;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.Encryption;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent;
using Replay.Core.Contracts.Repositories.Caching;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Interface representing access to a cloud repository
	/// </summary>
	public interface ICloudRepository : IRepository
	{
		/// <summary>
		/// Service to use for encryption keys management
		/// </summary>
		IEncryptionKeyService EncryptionKeyService { get; }

		/// <summary>
		/// Constructs a CloudVolumeImageBuilder from the contents of this repository
		/// </summary>
		/// <param name="builderParameters">builder creation parameters</param>
		/// <returns>The new CloudVolumeImageBuilder</returns>
		IImplementationDependentCloudVolumeSnapshotBuilder CreateCloudVolumeSnapshotBuilder(CloudVolumeImageBuilderParameters builderParameters);
	}
}
