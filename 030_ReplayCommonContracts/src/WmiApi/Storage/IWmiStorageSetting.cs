namespace Replay.Common.Contracts.WmiApi.Storage
{
    /// <summary>
    ///   This interface provides methods to get and set disk settings for the host OS volumes.
    /// </summary>
    public interface IWmiStorageSetting
    {
        /// <summary>
        ///   Get the policy for new disks detected by the host OS.
        /// </summary>
        /// <returns>
        ///   A <see cref="NewDiskPolicy" /> object that represents the policy.
        /// </returns>
        NewDiskPolicy GetNewDiskPolicy();

        /// <summary>
        ///   Set the new disk policy which determines the onlining and read only state of new disks detected by the host OS.
        /// </summary>
        /// <param name="newDiskPolicy">
        ///   A <see cref="NewDiskPolicy" /> object that represents the policy.
        /// </param>
        void SetNewDiskPolicy(NewDiskPolicy newDiskPolicy);
    }
}
