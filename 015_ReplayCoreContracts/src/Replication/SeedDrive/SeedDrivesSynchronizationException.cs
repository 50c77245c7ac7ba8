/*
 * Replay exception whose public constructors each end the message with the localized seed drive
 * synchronization failure text. That text stands alone or follows the caller's message. The type
 * also keeps the standard inner-exception and deserialization constructors.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;
using Replay.Core.Contracts.Replication.Exceptions;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
	[Serializable]
	public class SeedDrivesSynchronizationException : ReplayException
	{
		public SeedDrivesSynchronizationException()
			: base(CoreContractsLocalization.SeedDrivesSynchronizeFailed)
		{
		}

		/// <summary>
		/// The caller's message comes first, then a newline, then the resource text, formatted with
		/// the resource culture. For example, "Disk not found" becomes "Disk not found\n" followed
		/// by that text.
		/// </summary>
		public SeedDrivesSynchronizationException(string message)
			: base(string.Format(CoreContractsLocalization.Culture,
				"{0}\n{1}",
				message,
				CoreContractsLocalization.SeedDrivesSynchronizeFailed))
		{
		}

		public SeedDrivesSynchronizationException(Exception innerException)
			: base(CoreContractsLocalization.SeedDrivesSynchronizeFailed, innerException)
		{
		}

		public SeedDrivesSynchronizationException(string message, Exception innerException)
			: base(string.Format(CoreContractsLocalization.Culture,
				"{0}\n{1}",
				message,
				CoreContractsLocalization.SeedDrivesSynchronizeFailed),
				innerException)
		{
		}

		protected SeedDrivesSynchronizationException(
		 	SerializationInfo serializationInfo, StreamingContext streamingContext )
			: base( serializationInfo, streamingContext )
		{
		}
	}
}
