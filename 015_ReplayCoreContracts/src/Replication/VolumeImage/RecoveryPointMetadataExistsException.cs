/*
 * Exception that derives directly from Exception, not from the replication or Replay bases. Each
 * of its standard constructors passes its arguments to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	[Serializable]
	public class RecoveryPointMetadataExistsException : Exception
	{
		public RecoveryPointMetadataExistsException(string message)
			: base(message)
		{
		}

		public RecoveryPointMetadataExistsException(string message, Exception innerException)
			: base(message, innerException)
		{
		}


		public RecoveryPointMetadataExistsException()
		{
		}

		/// <summary>
		/// Lets runtime deserialization rebuild the [Serializable] type.
		/// </summary>
		protected RecoveryPointMetadataExistsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
