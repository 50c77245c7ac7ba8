/*
 * Reads the identifiers of Linux block devices by calling libblkid through P/Invoke. GetVolumeUuid
 * probes one device path and returns its UUID tag. GetAllDevices walks every device libblkid finds
 * and maps each device name to a quoted UUID/TYPE pair. GetTags turns one device handle into a
 * name-to-value dictionary, which GetVolumeTags returns for a matching device. Each probe, cache
 * and iterator handle is released in a finally block with its matching end, free or put call, and
 * native strings are copied into managed strings before that release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Replay.Logging;
using Marshal = System.Runtime.InteropServices.Marshal;
using LibStrErr = Mono.Unix.Native.Stdlib;

namespace Replay.Common.Implementation.Utilities
{
    /// <summary>
    /// Helper class form obtaining UUID of specified volume via libblkid native utility
    /// </summary>
    public class BlkUuidGenerator
    {
        /// <summary>
        /// The runtime's native loader resolves this library for every DllImport below. If it
        /// cannot be loaded, the first native call throws DllNotFoundException, which GetAllDevices
        /// logs like any other failure.
        /// </summary>
        private const string blkLibName = "libblkid.so";
        private const string cacheFilename = "blkid.tab";

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Only GetVolumeTags reads this cache path. It sits in the user's ApplicationData folder,
        /// under the "ralridor" subfolder.
        /// </summary>
        private static readonly string _blkIdCacheFile = Path.Combine (
            Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData),
            "ralridor",
            cacheFilename);

        /// <summary>
        /// Returns IntPtr.Zero when no probe can be made, and GetVolumeUuid reports that as
        /// SecurityException; a non-zero handle must be passed to blkid_free_probe.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_new_probe_from_filename")]
        private static extern IntPtr blkid_new_probe_from_filename(
            [MarshalAs(UnmanagedType.LPStr)] string path);

        /// <summary>
        /// GetVolumeUuid treats any nonzero result as a failed probe.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_do_probe")]
        private static extern int blkid_do_probe(IntPtr probe);

        /// <summary>
        /// On a 0 result the out pointer refers to the value as a native string, which
        /// GetVolumeUuid copies before it frees the probe.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_probe_lookup_value")]
        private static extern int blkid_probe_lookup_value(
            IntPtr         probe,
            [MarshalAs(UnmanagedType.LPStr)] string name,
            out IntPtr     uuid,
            ref IntPtr     length);

        [DllImport (blkLibName, EntryPoint = "blkid_free_probe")]
        private static extern void blkid_free_probe(IntPtr   probe);

        /// <summary>
        /// A 0 result means the cache handle was filled, and that handle must later go to
        /// blkid_put_cache.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_get_cache")]
        private static extern int blkid_get_cache(
            ref IntPtr cache,
            [MarshalAs(UnmanagedType.LPStr)] string fileName);

        [DllImport (blkLibName, EntryPoint = "blkid_put_cache")]
        private static extern void blkid_put_cache(IntPtr cache);

        [DllImport (blkLibName, EntryPoint = "blkid_gc_cache")]
        private static extern void blkid_gc_cache(IntPtr cache);

        /// <summary>
        /// A 0 result means success; both callers stop before iterating on any other value.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_probe_all")]
        private static extern int blkid_probe_all(IntPtr cache);

        /// <summary>
        /// Every handle this returns is ended with blkid_dev_iterate_end in the callers' finally
        /// blocks.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_dev_iterate_begin")]
        private static extern IntPtr blkid_dev_iterate_begin(IntPtr cache);

        [DllImport (blkLibName, EntryPoint = "blkid_dev_iterate_end")]
        private static extern void blkid_dev_iterate_end(IntPtr iterator);

        [DllImport (blkLibName, EntryPoint = "blkid_dev_set_search")]
        private static extern int blkid_dev_set_search(
            IntPtr         iterator,
            [MarshalAs(UnmanagedType.LPStr)] string search_type,
            [MarshalAs(UnmanagedType.LPStr)] string search_value);

        /// <summary>
        /// Writes the next device handle into dev and returns 0 while one is available, so the
        /// loops below stop at the first nonzero result.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_dev_next")]
        private static extern int blkid_dev_next(
            IntPtr            iterator,
            ref IntPtr        dev);

        [DllImport (blkLibName, EntryPoint = "blkid_dev_devname")]
        private static extern IntPtr blkid_dev_devname(IntPtr dev);

        /// <summary>
        /// IntPtr.Zero means the device's tags cannot be read; a non-zero handle must be ended with
        /// blkid_tag_iterate_end.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_tag_iterate_begin")]
        private static extern IntPtr blkid_tag_iterate_begin(IntPtr dev);

        [DllImport (blkLibName, EntryPoint = "blkid_tag_iterate_end")]
        private static extern void blkid_tag_iterate_end(IntPtr tag_iterator);

        /// <summary>
        /// Writes the tag's name into the first ref argument and its value into the second,
        /// returning 0 while tags remain.
        /// </summary>
        [DllImport (blkLibName, EntryPoint = "blkid_tag_next")]
        private static extern int blkid_tag_next(
            IntPtr            iterate,
            ref IntPtr        type,
            ref IntPtr        value);

        /// <summary>
        /// Gets dictionary of device tags.
        /// </summary>
        /// <returns>The volume tags.</returns>
        /// <param name="dev">Block device.</param>
        public static Dictionary<string,string> GetTags(IntPtr dev)
        {
            // Keys are tag names and values are tag values; the dictionary comes back empty when
            // the iterator cannot be opened or no tag has both parts.
            var tags = new Dictionary<string,string> ();

            var ti = blkid_tag_iterate_begin(dev);
            if (ti == IntPtr.Zero)
            {
                return tags;
            }
            try
            {
                IntPtr typePtr = IntPtr.Zero;
                IntPtr valPtr = IntPtr.Zero;
                // valPtr sits in the name position and so receives the tag name, and typePtr
                // receives the value; the reads below swap them back, so the key is still the
                // name.
                while (blkid_tag_next(ti, ref valPtr, ref typePtr) == 0)
                {
                    var value = "";
                    var type = "";
                    if (valPtr != IntPtr.Zero)
                    {
                        type = Marshal.PtrToStringAnsi(valPtr);
                    }
                    if (typePtr != IntPtr.Zero)
                    {
                        value = Marshal.PtrToStringAnsi(typePtr);
                    }

                    // Tags with an empty name or value are skipped. A repeated name makes Add
                    // throw ArgumentException, which propagates to the caller after the finally
                    // ends the iterator.
                    if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(type))
                    {
                        tags.Add(type, value);
                    }
                }
            }
            finally
            {
                if (ti != IntPtr.Zero)
                {
                    blkid_tag_iterate_end(ti);
                }
            }

            return tags;
        }

        /// <summary>
        /// Finds UUID of specified block device
        /// </summary>
        /// <param name="volumePath">Block device path</param>
        /// <returns>UUID of the device</returns>
        public static string GetVolumeUuid(string volumePath)
        {
            // A missing path is rejected with ArgumentException before any native call.
            if (!File.Exists(volumePath))
            {
                throw new ArgumentException ("Volume does not exist: " + volumePath);
            }

            //Probe
            IntPtr blkid_probe = IntPtr.Zero;
            try
            {
                blkid_probe = blkid_new_probe_from_filename (volumePath);

                if (blkid_probe != IntPtr.Zero)
                {
                    // Probing and the "UUID" lookup each return 0 on success; any other result
                    // throws InvalidOperationException carrying errno and its strerror text, read
                    // through Mono.Unix.
                    int helper = blkid_do_probe (blkid_probe);
                    if (helper == 0)
                    {
                        var uuidLength = new IntPtr ();
                        IntPtr uuidPointer;
                        helper = blkid_probe_lookup_value (blkid_probe, "UUID", out uuidPointer, ref uuidLength);
                        if (helper == 0)
                        {
                            // The native value is copied into a managed string here, before the
                            // finally frees the probe.
                            var uuid = Marshal.PtrToStringAnsi (uuidPointer);
                            _logger.Trace ("Got {0} for {1}", uuid, volumePath);
                            return uuid;
                        }
                        else
                        {
                            // errno is fetched right after the failed call, before any other call
                            // can change it.
                            var errno = LibStrErr.GetLastError ();
                            var errMessage = LibStrErr.strerror (errno);

                            var message = string.Format(
                                "blkid_probe_lookup_value UUUID failed on volume '{0} with error: '{1} - {2}'",
                                volumePath,
                                errno,
                                errMessage);

                            throw new InvalidOperationException (message);
                        }
                    }
                    else
                    {
                        var errno = LibStrErr.GetLastError ();
                        var errMessage = LibStrErr.strerror (errno);

                        var message = string.Format(
                            "blkid_do_probe failed on volume '{0} with error: '{1} - {2}'",
                            volumePath,
                            errno,
                            errMessage);

                        throw new InvalidOperationException (message);
                    }
                }
                else
                {
                    _logger.Debug("Permission denied for path" + volumePath);
                    throw new SecurityException("Permission denied for path " + volumePath);
                }
            }
            finally
            {
                // Runs after the return and after each throw above, so the probe is freed on every
                // path that created one.
                if (blkid_probe != IntPtr.Zero)
                {
                    blkid_free_probe (blkid_probe);
                }
            }
        }

        /// <summary>
        /// Gets all block devices and partitions
        /// </summary>
        /// <returns>The dictionary of all block devices and partitions.</returns>
        public static Dictionary<string, KeyValuePair<string,string>> GetAllDevices()
        {
            // Failures are logged rather than thrown, so the caller gets the devices gathered
            // before the error, possibly none.
            var dict = new Dictionary<string, KeyValuePair<string,string>>();
            var cache = IntPtr.Zero;
            var iterator = IntPtr.Zero;

            try
            {
                // Both a cache and a full probe into it are needed before iteration; a nonzero
                // result from either goes to the outer catch.
                int helper = blkid_get_cache(ref cache, string.Empty);
                if (helper != 0)
                {
                    throw new InvalidOperationException(
                        string.Format("Failed to get cache from libblkid, result = '{0}'.", helper));
                }

                helper = blkid_probe_all(cache);
                if (helper != 0)
                {
                    throw new InvalidOperationException(
                        string.Format("Failed to get all probes from libblkid, result = '{0}'.", helper));
                }

                IntPtr dev = IntPtr.Zero;
                // Only the iterator and the cache are released in the outer finally; device
                // handles are not freed one by one.
                iterator = blkid_dev_iterate_begin(cache);
                while (blkid_dev_next(iterator, ref dev) == 0)
                {
                    var devName = Marshal.PtrToStringAnsi(blkid_dev_devname(dev));
                    // When we have the device name we can get the tags of the
                    // device.

                    var ti = blkid_tag_iterate_begin(dev);
                    // A device whose tag iterator cannot be opened is skipped without a log entry.
                    if (ti == IntPtr.Zero)
                    {
                        continue;
                    }
                    try
                    {
                        // Reset for each device, so tags never carry over from the previous one.
                        string type = string.Empty;
                        string uuid = string.Empty;

                        IntPtr typePtr = IntPtr.Zero;
                        IntPtr valPtr = IntPtr.Zero;
                        while (blkid_tag_next(ti, ref typePtr, ref valPtr) == 0)
                        {
                            string typeS =  string.Empty;
                            // Tags missing either pointer are ignored.
                            if (typePtr != IntPtr.Zero && valPtr != IntPtr.Zero)
                            {
                                typeS = Marshal.PtrToStringAnsi(typePtr);

                                // According to linux man page: blkid contains no library call to determine
                                // the superblock or partition type; that work is done by the independent 
                                //chkdir(8) helpers.Instead, blkid(8) prefers to reuse information
                                // already provided by the kernel/udev or cached in /run/blkid/blkd.tab.

                                if (string.CompareOrdinal(typeS, "TYPE") == 0)
                                  {
                                    // Unconditional, so TYPE replaces a PTTYPE value read earlier;
                                    // because PTTYPE only fills an empty type, TYPE wins in either
                                    // order.
                                    type = Marshal.PtrToStringAnsi (valPtr);
                                }
                                else if (string.CompareOrdinal (typeS, "PTTYPE") == 0)
                                {
                                    if (string.IsNullOrEmpty(type)) // TYPE takes precedence over PTTYPE
                                    {
                                        type = Marshal.PtrToStringAnsi (valPtr);
                                    }
                                }
                                else if (string.CompareOrdinal (typeS, "UUID") == 0)
                                {
                                    // UUID always overwrites, while PTUUID and PARTUUID only fill
                                    // an empty uuid. Example: PTUUID "a" then PARTUUID "b" leaves
                                    // "a"; a UUID "c" anywhere in the list leaves "c".
                                    uuid = Marshal.PtrToStringAnsi (valPtr);
                                }
                                else if (string.CompareOrdinal (typeS, "PTUUID") == 0)
                                {
                                    if (string.IsNullOrEmpty(uuid)) // UUID takes precedence over PTUUID
                                    {
                                        uuid = Marshal.PtrToStringAnsi (valPtr);
                                    }
                                }
                                else if (string.CompareOrdinal (typeS, "PARTUUID") == 0)
                                {
                                    if (string.IsNullOrEmpty(uuid)) // UUID takes precedence over PARTUUID
                                    {
                                        uuid = Marshal.PtrToStringAnsi (valPtr);
                                    }
                                }
                            }
                        }

                        // A device is kept only when it has a name and either a uuid or the type
                        // "isw_raid_member", which may give UUID="". Example: /dev/sda1 with UUID
                        // 1234 and type ext4 maps to the pair (UUID="1234", TYPE="ext4"). The
                        // indexer means a repeated name keeps its last entry.
                        if (!string.IsNullOrEmpty(devName))
                        {
                            if (!string.IsNullOrEmpty(uuid) || string.CompareOrdinal(type, "isw_raid_member") == 0)
                            {
                                // this is a workaround for using the UUID and PARTUUID
                                // as primary tags since libblkid likes to display more 
                                // than one wich we additionally cannot distinguish
                                // in the webgui
                                dict[devName] = new KeyValuePair<string, string>("UUID=\"" + uuid + "\"", "TYPE=\"" + type + "\"");
                                _logger.Trace("Found block device '{0}', uuid '{1}' of type '{2}'.", devName,
                                    uuid, type);
                            }
                        }
                    }
                    catch(Exception exc)
                    {
                        // A failure on one device is logged, and iteration goes on to the next.
                        _logger.WarnException(exc, "Unable to get tags for device '{0}'.", devName);
                    }
                    finally
                    {
                        if (ti != IntPtr.Zero)
                        {
                            blkid_tag_iterate_end(ti);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                _logger.WarnException(exc, "Unable to get devices from libblkid.");
            }
            finally
            {
                // The iterator is ended before the cache is put back, the reverse of the order
                // they were created.
                if (iterator != IntPtr.Zero)
                {
                    blkid_dev_iterate_end(iterator);
                }

                if (cache != IntPtr.Zero)
                {
                    blkid_put_cache(cache);
                }
            }

            return dict;
        }

        /// <summary>
        /// Gets the volume tags.
        /// </summary>
        /// <returns>The volume tags.</returns>
        /// <param name="volumePath">Volume path.</param>
        [Obsolete("Using those method is not recommended because it scans all devices whish is slow", true)]
        public static Dictionary<string, string> GetVolumeTags(string volumePath)
        {
            // Obsolete with error set to true turns any C# call into a compile error. The method
            // returns GetTags for the first device whose name equals volumePath exactly. It
            // returns an empty dictionary when no name matches or when the cache or probe step
            // fails.
            IntPtr cache = IntPtr.Zero;
            IntPtr iterator = IntPtr.Zero;
            var tags = new Dictionary<string, string>();

            try
            {
                if (blkid_get_cache(ref cache, _blkIdCacheFile) == 0)
                {
                    if (blkid_probe_all(cache) == 0)
                    {
                        IntPtr dev = IntPtr.Zero;
                        iterator = blkid_dev_iterate_begin(cache);
                        while (blkid_dev_next(iterator, ref dev) == 0)
                        {
                            if (Marshal.PtrToStringAnsi(blkid_dev_devname(dev)) == volumePath)
                            {
                                // Returning here still runs the finally, after GetTags has copied
                                // the tags into managed strings.
                                return GetTags(dev);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (iterator != IntPtr.Zero)
                {
                    blkid_dev_iterate_end(iterator);
                }

                if (cache != IntPtr.Zero)
                {
                    blkid_put_cache(cache);
                }
            }

            return tags;
        }
    }
}
