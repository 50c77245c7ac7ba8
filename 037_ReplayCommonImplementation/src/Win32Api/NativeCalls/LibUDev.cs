using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Win32Api.NativeCalls
{
    /// <summary>
    /// Class exposes linux libUdev library functions
    /// </summary>
    public static class LibUDev
    {
        /// <summary>
        /// The library is loaded by this exact file name, so the plain libudev.so link must be
        /// present on the system.
        /// </summary>
        private const string LibUdev = "libudev.so";

        /// <summary>
        /// Linux call libudev API : Create Udev context
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_new();

        /// <summary>
        /// Linux call libudev API : Release ubev structure
        /// </summary>
        /// <param name="udev"></param>
        [DllImport(LibUdev)]
        public static extern void udev_unref(IntPtr udev);

        /// <summary>
        /// Linux call libudev API : Create enum structure
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_enumerate_new(IntPtr udev);

        /// <summary>
        /// Linux call libudev API : Release Enum structure
        /// </summary>
        /// <param name="enumerate"></param>
        [DllImport(LibUdev)]
        public static extern void udev_enumerate_unref(IntPtr enumerate);
       
        /// <summary>
        /// Linux call libudev API : Add matching sybsystem string
        /// </summary>
        [DllImport(LibUdev)]
        public static extern Int32 udev_enumerate_add_match_subsystem(IntPtr enumerate, [MarshalAs(UnmanagedType.LPStr)]string subsystem);

        /// <summary>
        /// Linux call libudev API : Execute scanning for all devices
        /// </summary>
        [DllImport(LibUdev)]
        public static extern Int32 udev_enumerate_scan_devices(IntPtr enumerate);

        /// <summary>
        /// Linux call libudev API : Get the list entry from enumerated structure
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_enumerate_get_list_entry(IntPtr enumerate);

        /// <summary>
        /// Linux call libudev API : Get the next list entry from enumerated structure
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_list_entry_get_next(IntPtr listEntry);

        /// <summary>
        /// Linux call libudev API : Get the name from the list entry
        /// </summary>
        public static string udev_list_entry_get_name(IntPtr devListEntry)
        {
            return Marshal.PtrToStringAnsi(udev_list_entry_get_name_native(devListEntry));
        }

        [DllImport(LibUdev, EntryPoint = "udev_list_entry_get_name")]
        private static extern IntPtr udev_list_entry_get_name_native(IntPtr devListEntry);

        /// <summary>
        /// Linux call libudev API : Create device object from sysname path string
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_device_new_from_syspath(IntPtr udev, [MarshalAs(UnmanagedType.LPStr)]string subsystem);
        
        /// <summary>
        /// Linux call libudev API : Gets system path to existing device
        /// </summary>
        public static string udev_device_get_devnode(IntPtr devListEntry)
        {
            return Marshal.PtrToStringAnsi(udev_device_get_devnode_native(devListEntry));
        }

        [DllImport(LibUdev, EntryPoint = "udev_device_get_devnode")]
        private static extern IntPtr udev_device_get_devnode_native(IntPtr devListEntry);

        /// <summary>
        /// Linux call libudev API : Gets the value of device's proberty
        /// </summary>
        public static string udev_device_get_property_value(IntPtr devListEntry, string propName)
        {
            return Marshal.PtrToStringAnsi(udev_device_get_property_value_native(devListEntry, propName));
        }

        [DllImport(LibUdev, EntryPoint = "udev_device_get_property_value")]
        private static extern IntPtr udev_device_get_property_value_native(IntPtr devListEntry, [MarshalAs(UnmanagedType.LPStr)]string propName);

        /// <summary>
        /// Linux call libudev API : Gets device sysfs name
        /// </summary>
        public static string udev_device_get_sysname(IntPtr devListEntry)
        {
            return Marshal.PtrToStringAnsi(udev_device_get_sysname_native(devListEntry));
        }

        [DllImport(LibUdev, EntryPoint = "udev_device_get_sysname")]
        private static extern IntPtr udev_device_get_sysname_native(IntPtr devListEntry);

        /// <summary>
        /// Linux call libudev API : Destroyes device object 
        /// </summary>
        [DllImport(LibUdev)]
        public static extern IntPtr udev_device_unref(IntPtr devListEntry);
    }
}
