using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// Represents an exception indicating attempt to add or change volume image with
	/// the specific  <see cref="IVolumeImageBuilder.TevoId"/> to the system where
	/// it already exists.
	/// </summary>
	[Serializable]
	public class DuplicateVolumeImageTevoIdException : ReplayException
	{
		/// <summary>
		/// Thrown when a volume image with a TevoId that already exists is added or changed.
		/// </summary>
		public DuplicateVolumeImageTevoIdException()
			: base()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="DuplicateVolumeImageTevoIdException"/>.
		/// </summary>
		public DuplicateVolumeImageTevoIdException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="DuplicateVolumeImageTevoIdException"/>.
		/// </summary>
		public DuplicateVolumeImageTevoIdException(String message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="DuplicateVolumeImageTevoIdException"/>.
		/// </summary>
		protected DuplicateVolumeImageTevoIdException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
