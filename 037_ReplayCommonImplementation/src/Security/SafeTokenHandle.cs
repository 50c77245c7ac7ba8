/*
 * Owns a token handle and closes it with CloseHandle when released. Zero and -1 count as invalid,
 * so InvalidHandle is never closed.
 */
using System;
using Microsoft.Win32.SafeHandles;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Security
{
	public sealed class SafeTokenHandle : SafeHandleZeroOrMinusOneIsInvalid
	{
		internal SafeTokenHandle(IntPtr handle)
			: base(true)
		{
			SetHandle(handle);
		}

		/// <summary>
		/// Parameterless constructor for interop marshaling of returned handles.
		/// </summary>
		private SafeTokenHandle()
			: base(true) { }

		internal static SafeTokenHandle InvalidHandle
		{
			get { return new SafeTokenHandle(IntPtr.Zero); }
		}

		protected override bool ReleaseHandle()
		{
			return NativeMethods.CloseHandle(handle);
		}
	}
}
