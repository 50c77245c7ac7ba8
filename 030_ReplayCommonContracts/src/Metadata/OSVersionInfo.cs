using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Metadata
{
	/// <summary>
	/// Carries no data contract attributes, so OsFamily is not serialized by DataContractSerializer
	/// unless a derived type adds them.
	/// </summary>
	public abstract class OSVersionInfo
	{
		/// <summary> Gets or sets the os family. </summary>
		///
		/// <value> The Operating System family. </value>
		public OperatingSystemFamily OsFamily { get; set; }
	}
}
