/*
 * Replay exception whose parameterless constructor supplies the localized seed drive
 * synchronization failure text. The message constructors pass the caller's text through unchanged,
 * and the protected constructor supports runtime deserialization.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
	[Serializable]
	public class SeedDriveManifestNotFoundException : ReplayException
	{
		/// <summary>
		/// SeedDrivesSynchronizationException uses the same resource text as its default message.
		/// </summary>
		public SeedDriveManifestNotFoundException()
			: base(CoreContractsLocalization.SeedDrivesSynchronizeFailed)
		{
		}

		public SeedDriveManifestNotFoundException(string message)
			: base(message)
		{
		}

		public SeedDriveManifestNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected SeedDriveManifestNotFoundException(
			SerializationInfo serializationInfo, StreamingContext streamingContext)
			: base(serializationInfo, streamingContext)
		{
		}
	}
}
