namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Reads and writes an image header apart from the image itself. The light header holds only
    /// the mandatory fields, so it is the cheaper read.
    /// </summary>
    public interface IVolumeImageHeaderHolder
    {
        /// <summary>
        /// Reads header of volume image
        /// </summary>
        /// <returns></returns>
        VolumeImageHeader ReadVolumeImageHeader();

        /// <summary>
        /// Reads light header of volume image
        /// </summary>
        /// <returns></returns>
        VolumeImageHeaderLight ReadVolumeImageHeaderLight();

        /// <summary>
        /// Writes header of volume image
        /// </summary>
        /// <param name="volumeImageHeader"></param>
        void WriteVolumeImageHeader(VolumeImageHeader volumeImageHeader);
    }
}
