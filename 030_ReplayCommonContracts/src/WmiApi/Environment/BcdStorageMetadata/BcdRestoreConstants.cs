namespace Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata
{
    /// <summary>
    /// Bcd restore constants.
    /// Tihs needed to be able to find exact entry to restore onto win 7.
    /// </summary>
    public static class BcdRestoreConstants
    {
        /// <summary>
        /// Boot manager guid.
        /// </summary>
        public const string BcdBootMgrGuid = @"{9dea862c-5cdd-4e70-acc1-f32b344d4795}";

        /// <summary>
        /// Default guid.
        /// </summary>
        public const string BcdDefaultGuid = @"{1cae1eb7-a0df-4d4d-9851-4860e34ef535}";

        /// <summary>
        /// Memory diagnostic guid.
        /// </summary>
        public const string MemoryDiagnosticGuid = @"{b2721d73-1db4-4c62-bf78-c548a880142d}";

        /// <summary>
        /// BcdLibrary_ObjectListRecoverySequence.
        /// </summary>
        public const uint BcdLibraryObjectListRecoverySequence = 335544328;

        /// <summary>
        /// BcdLibrary_Device_ApplicationDevice.
        /// </summary>
        public const uint BcdLibraryDeviceApplicationDevice = 285212673;

        /// <summary>
        /// BcdOSLoader_Device_OSDevice.
        /// </summary>
        public const uint BcdOSLoaderDeviceOSDevice = 553648129;

        /// <summary>
        /// BcdBootMgrDevice_BcdDevice.
        /// </summary>
        public const uint BcdBootMgrDeviceBcdDevice = 553648162;

        /// <summary>
        /// BcdResumeElement_Types_Reserved1.
        /// </summary>
        public const uint BcdResumeElementTypesReserved1 = 553648129;

        /// <summary>
        /// BcdLibrary_ApplicationOSLoader.
        /// </summary>
        public const uint BcdLibraryApplicationOSLoader = 270532611;

        /// <summary>
        /// BcdDevice_SdiDevice.
        /// </summary>
        public const uint BcdDeviceSdiDevice = 822083587;

        /// <summary>
        /// BcdLibrary_RamDiskOptions.
        /// </summary>
        public const uint BcdLibraryRamDiskOptions = 805306368;
    }
}
