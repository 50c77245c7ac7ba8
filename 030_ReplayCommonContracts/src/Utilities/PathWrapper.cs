using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Replay.Common.Contracts.WindowsServices;

namespace Replay.Common.Contracts.Utilities
{
	public static class PathWrapper
	{
		private const string ClusterStorage = "ClusterStorage";

		public static string GetPathRoot(string path)
		{
			string root;
			if (IsPathOnCsv(path))
			{
				// For "C:\ClusterStorage\Volume1\vm\a.vhdx", the root is
				// "C:\ClusterStorage\Volume1". When no backslash follows the volume name, the
				// whole path is the root.
				int index = path.IndexOf(ClusterStorage, StringComparison.OrdinalIgnoreCase) + ClusterStorage.Length + 1; // +1 for '\'
				int rootEnd = path.IndexOf("\\", index, StringComparison.OrdinalIgnoreCase);
				if (rootEnd < 0)
				{
					rootEnd = path.Length;
				}

				root = path.Substring(0, rootEnd);
			}
			else
			{
				root = Path.GetPathRoot(path);
			}

			return root;
		}

		/// <summary>
		/// The match ignores case and can occur anywhere after a drive letter.
		/// </summary>
		public static bool IsPathOnCsv(string path)
		{
			return path.ToUpper(CultureInfo.InvariantCulture).Contains(":\\" + ClusterStorage.ToUpperInvariant());
		}

		/// <summary>
		/// Check if the Virtual HardDisk  is under UNC path. Is so, the virtual disk is in a shared folder.
		/// It is important to know if this virtual disk is clustered or not. 
		/// </summary>
		/// <param name="virtualDiskPath">virtual disk path</param>
		public static bool IsPathInSharedFolder(string virtualDiskPath)
		{
			bool isUNCPath = true;
			try
			{
				// "\\server\share\a.vhdx" is UNC. "C:\vm\a.vhdx" parses as a non-UNC file URI.
				// Paths Uri cannot parse, such as relative ones, count as not shared.
				isUNCPath = new Uri(virtualDiskPath).IsUnc;
			}
			catch (UriFormatException) //only if localPath
			{
				isUNCPath = false;
			}

			return isUNCPath;
		}

        public static String ExtractPath(string path)
        {
			string[] args = CommandLineToArgs(path);

			// Only the first argument is kept, with environment variables expanded. For example,
			// "\"%windir%\x.exe\" -s" yields the expanded x.exe path. No arguments gives null.
			return args.Any() ? Environment.ExpandEnvironmentVariables(args[0]) : null;
        }

	    private static string[] CommandLineToArgs(string commandLine)
	    {
		    int argc;

		    var argv = NativeMethods.CommandLineToArgvW(commandLine, out argc);

		    if (argv == IntPtr.Zero)
			    throw new Win32Exception();
		    try
		    {
			    var args = new string[argc];
			    for (var i = 0; i < args.Length; i++)
			    {
				    // argv is an array of pointers, so element i sits at offset i times the
				    // pointer size.
				    var argPointer = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
				    args[i] = Marshal.PtrToStringUni(argPointer);
			    }

			    return args;
		    }
		    finally
		    {
			    // The pointer array and its strings were returned as one block. It is freed once,
			    // after every string has been copied out.
			    Marshal.FreeHGlobal(argv);
		    }
	    }
    }
}
