using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;

namespace Replay.Common.Contracts.TevoLib
{
	/// <summary>
	/// Defines query volume output.
	/// </summary>
	public class QueryVolumeOutput
	{
		/// <summary>
		/// Volume epoch.
		/// </summary>
		public uint Epoch
		{
			get; set;
		}

		/// <summary>
		/// Volume start epoch.
		/// </summary>
		public uint StartEpoch
		{
			get; set;
		}

		/// <summary>
		/// Store IPv4 address as a 32-bit unsigned integer.
		/// </summary>
		public uint ReplayEngineIPAddress
		{
			// The IPv4 address is packed into one 32-bit value and is paired with
			// ReplayEnginePort.
			get; set;
		}

		/// <summary>
		/// Replay Engine communication port.
		/// </summary>
		public ushort ReplayEnginePort
		{
			get; set;
		}

		/// <summary>
		/// Volume flags.
		/// </summary>
		public ushort Flags
		{
			get; set;
		}

		/// <summary>
		/// Number of streams for prefetch.
		/// </summary>
		public byte StreamCount
		{
			// The stream count is a byte, so at most 255 streams can be given for prefetch.
			get; set;
		}

		/// <summary>
		/// Store a Protection Point ID.
		/// </summary>
		public Guid Guid 
		{
			get; set;
		}

		/// <summary>
		/// Volume name.
		/// <para>Can be: <see cref="Guid"/> volume name (with curly braces) or mounting point (with backslash or colon at the end).</para>
		/// </summary>
		public VolumeName VolumeName
		{
			get; set;
		}

		/// <summary>
		/// Image file/path name.
		/// </summary>
		public string ImageFile
		{
			get; set;
		}

		/// <summary>
		/// Volume header.
		/// </summary>
		public byte[] Header
		{
			// The header bytes are stored as the array given, with no copy made.
			get; set;
		}
	}
}
