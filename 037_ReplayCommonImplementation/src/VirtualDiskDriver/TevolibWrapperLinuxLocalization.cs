namespace Replay.Common.Implementation.VirtualDiskDriver
{
    /// <summary>
    /// Messages of the Linux virtual-disk wrapper.
    /// </summary>
    internal static class TevolibWrapperLinuxLocalization
    {
        public static string ErrorNotValidResponse => "The virtual disk dispatcher did not send the expected response";

        public static string ErrorReceivingDataFromSocket => "Error receiving data from the virtual disk dispatcher socket";

        public static string ErrorReceivingResponsefromAvvdisk => "Error receiving a response from the virtual disk dispatcher";

        public static string ErrorResponseGotfromAvvdisk => "The virtual disk dispatcher returned an error";

        public static string ErrorWhenTryingToOpenSocket => "Error when trying to open the virtual disk dispatcher socket";

        public static string ErrorWhileFindingPartition => "Error while finding the partition of volume";

        public static string ErrorWhileParsingAavdiskConfigFile => "Error while parsing the virtual disk configuration file";

        public static string UnknownCommandGotfromAvvdisk => "The virtual disk dispatcher reported an unknown command";
    }
}
