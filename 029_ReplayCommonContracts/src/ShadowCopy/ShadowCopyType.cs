using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.ShadowCopy
{
	/// <summary>
	///	Specifies on which VSS-level snapshot operation is based.
	/// </summary>
	[ComVisible(true), Guid("F91E4743-59B7-479E-B846-0E40F1D7070B")]
	public enum ShadowCopyType
	{
		/// <summary>
		/// Snapshot type is undefined.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Snapshot is base on VSS_CTX_BACKUP context.
		/// </summary>
		Copy = 1,

		/// <summary>
		/// Snapshot is based on VSS_CTX_FILE_SHARE_BACKUP context.
		/// </summary>
		Full = 2,

		/// <summary>
		/// Snapshot that holds only the changes since the previous one.
		/// </summary>
		Differential = 3,

		/// <summary>
		/// Snapshot taken to clone the whole volume.
		/// </summary>
		Clone = 4
	}
}
