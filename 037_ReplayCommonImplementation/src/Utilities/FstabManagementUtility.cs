/*
 * Reads and rewrites fstab-format mount tables by calling libc's setmntent, getmntent, addmntent
 * and endmntent through P/Invoke. GetMountEntries opens the file read-only, walks it one native
 * mntent record at a time and copies each record's strings into a managed MntEntry.
 * SetMountEntries opens the file in "w" mode, so the given list becomes the file's whole content,
 * marshals each entry into one reused unmanaged buffer and appends it. Both methods close the
 * handle in finally and wrap failures in InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Utilities
{
    public class FstabManagementUtility
    {
        /// <summary>
        /// The field order and types mirror C's struct mntent (four char pointers, then two ints);
        /// reordering them breaks PtrToStructure and StructureToPtr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _MntEntryInt
        {
            public IntPtr mnt_fsname;
            public IntPtr mnt_dir;
            public IntPtr mnt_type;
            public IntPtr mnt_opts;
            public int mnt_freq;
            public int mnt_passno;
        }

        [DllImport("libc")]
        static extern IntPtr setmntent([MarshalAs(UnmanagedType.LPStr)]String path, [MarshalAs(UnmanagedType.LPStr)]String type);

        [DllImport("libc")]
        static extern IntPtr getmntent(IntPtr filep);

        [DllImport("libc")]
        static extern int addmntent(IntPtr filep, IntPtr mnt);

        [DllImport("libc")]
        static extern int endmntent(IntPtr filep);

        public static List<MntEntry> GetMountEntries(string path)
        {
            List<MntEntry> ret = new List<MntEntry>();

            // setmntent returns NULL when the file cannot be opened, for example when it does not
            // exist in "r" mode.
            var filep = setmntent(path, "r");
            if (filep == IntPtr.Zero)
            {
                throw new InvalidOperationException($"Error while executing setmntent on file {path}");
            }
            try
            {
                _MntEntryInt nativeEntry;
                var ptr = getmntent(filep);
                while (ptr != IntPtr.Zero)
                {
                    // getmntent reuses one static buffer per stream, so every string is copied to
                    // managed memory here before the next call overwrites it.
                    nativeEntry = (_MntEntryInt)Marshal.PtrToStructure(ptr, typeof(_MntEntryInt));
                    ret.Add(new MntEntry()
                    {
                        fsName = Marshal.PtrToStringAnsi(nativeEntry.mnt_fsname),
                        dir = Marshal.PtrToStringAnsi(nativeEntry.mnt_dir),
                        type = Marshal.PtrToStringAnsi(nativeEntry.mnt_type),
                        opts = Marshal.PtrToStringAnsi(nativeEntry.mnt_opts),
                        frequency = nativeEntry.mnt_freq,
                        passno = nativeEntry.mnt_passno
                    });

                    // A NULL return ends the loop, either at end of file or on a read error.
                    ptr = getmntent(filep);
                }

                // Returning inside try still runs the finally block, so the stream is closed on
                // both success and failure.
                return ret;
            }
            catch (Exception e)
            {
                throw new InvalidOperationException($"Error while getting mount entries from file {path}", e);
            }
            finally
            {
                endmntent(filep);
            }
        }

        public static void SetMountEntries(string path, List<MntEntry> fsEntries)
        {
            // Mode "w" truncates the file, so any entry missing from fsEntries is lost, and an
            // empty list leaves an empty file.
            var filep = setmntent(path, "w");
            if (filep == IntPtr.Zero)
            {
                throw new InvalidOperationException($"Error while executing setmntent on file {path}");
            }

            IntPtr ptr = IntPtr.Zero;
            try
            {
                _MntEntryInt entryInt = new _MntEntryInt();
                // One unmanaged block the size of the native struct is allocated once and refilled
                // for every entry.
                ptr = Marshal.AllocHGlobal(Marshal.SizeOf(entryInt));

                foreach (var entry in fsEntries)
                {
                    entryInt = new _MntEntryInt();

                    // Each string gets its own ANSI copy in unmanaged memory for the length of one
                    // addmntent call.
                    entryInt.mnt_fsname = Marshal.StringToHGlobalAnsi(entry.fsName);
                    entryInt.mnt_dir = Marshal.StringToHGlobalAnsi(entry.dir);
                    entryInt.mnt_type = Marshal.StringToHGlobalAnsi(entry.type);
                    entryInt.mnt_opts = Marshal.StringToHGlobalAnsi(entry.opts);
                    entryInt.mnt_freq = entry.frequency;
                    entryInt.mnt_passno = entry.passno;

                    Marshal.StructureToPtr(entryInt, ptr, true);

                    // addmntent formats the record into the stream straight away, which is why the
                    // string copies can be freed on the next lines.
                    addmntent(filep, ptr);

                    Marshal.FreeHGlobal(entryInt.mnt_fsname);
                    Marshal.FreeHGlobal(entryInt.mnt_dir);
                    Marshal.FreeHGlobal(entryInt.mnt_type);
                    Marshal.FreeHGlobal(entryInt.mnt_opts);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException($"Error while setting mount entries to file {path}", e);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
                // endmntent closes the stream and flushes whatever addmntent has buffered.
                endmntent(filep);
            }
        }
    }
}
