using System;
using Replay.Common.Contracts.Transfer;

namespace Replay.Common.Contracts.TevoLib
{
	/// <summary>
	/// Describes delta Extent for Tevo
	/// </summary>
	public class TevoDeltaExtent
	{
		/// <summary>
		/// Gets or sets the start.
		/// </summary>
		/// <value>The start.</value>
		public UInt64 Start
		{
			// Start and Size are unsigned 64-bit values, so the extent covers the range from Start
			// up to Start + Size.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the size.
		/// </summary>
		/// <value>The size.</value>
		public UInt64 Size
		{
			get;
			set;
		}
	}
}
