namespace Replay.Common.Contracts.WmiApi.Environment
{
    /// <summary>
    /// Well-known BCD object ids and element type codes as raw constants, for calls that take a
    /// plain uint or string. Ids are written with curly brackets, as IBcdStore.OpenObject expects.
    /// CreateObject, by contrast, needs them without brackets.
    /// </summary>
    public static class BcdConstants
    {
        /// <summary>
        /// Represents the Windows Boot Manager object and contains
        /// display options, timeout value, and the default and the display order object to use.
        /// </summary>
        public const string BcdBootMgrGuid = "{9dea862c-5cdd-4e70-acc1-f32b344d4795}";

        /// <summary>
        /// {default} - This object represents a pointer to the loader object that the system should boot when BootMgr times out and proceeds to boot normally.
        /// </summary>
        public const string BcdDefaultGuid = "{1cae1eb7-a0df-4d4d-9851-4860e34ef535}";

        public const string BcdRamDiskOptionsGuid = "{ae5534e0-a924-466c-b836-758539a3ee3a}";

        public const string BcdMemDiagGuid = "{b2721d73-1db4-4c62-bf78-c548a880142d}";

        /// <summary>
        /// Type of the object list containing objects used during OS recovery
        /// </summary>
        public const uint BcdLibraryObjectListRecoverySequence = 0x14000008;

        /// <summary>
        /// Type of the element containing device parameters (like local volume or device file)
        /// </summary>
        public const uint BcdLibraryDeviceApplicationDevice = 0x11000001;

        /// <summary>
        /// Same value as DeviceElementType.OsDevice and as BcdResumeElementTypesReserved1.
        /// </summary>
        public const uint BcdOSLoaderDeviceOSDevice = 0x21000001;

        public const uint BcdBootMgrDeviceBcdDevice = 0x21000022;

        public const uint BcdResumeElementTypesReserved1 = 0x21000001;

        public const uint BcdLibraryApplicationOSLoader = 0x10200003;

        public const uint BcdDeviceSdiDevice = 0x31000003;

        public const uint BcdLibraryRamDiskOptions = 0x30000000;
    }
}
