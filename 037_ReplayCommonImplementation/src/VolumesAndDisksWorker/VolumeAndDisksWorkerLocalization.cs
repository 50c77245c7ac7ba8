namespace Replay.Common.Implementation.VolumesAndDisksWorker
{
    /// <summary>
    /// Messages of the volumes and disks worker.
    /// </summary>
    internal static class VolumeAndDisksWorkerLocalization
    {
        public static string DiskWithTheSameNumberAdded => "A disk with the same number has already been added";

        public static string PrepareMustBeCalledBeforeStart => "Prepare must be called before Start";

        public static string SpecDiskHasntAddedToWorker => "The specified disk has not been added to the worker";

        public static string SpecVolumeHasntAddedToWorker => "The specified volume has not been added to the worker";

        public static string UnablePrepareWorkerWithoutSourceDiskAndVol => "Unable to prepare the worker without source disks and volumes";

        public static string VolumeWithTheSameNameAdded => "A volume with the same name has already been added";

        public static string WorkerTaskIsAlreadyRunning => "The worker task is already running";
    }
}
