/*
 * Copies count bytes from source to destination memory through the native MemCpy binding.
 */
using System;
using Replay.Common.O3E.Phantom.Implementation.Internal;

namespace Replay.Common.O3E.Phantom.Implementation
{
	public static class O3ENative
	{
		public static void MemoryCopy(IntPtr destination, IntPtr source, uint count)
		{
			NativeMethods.MemCpy(destination, source, new UIntPtr(count));
		}
	}
}
