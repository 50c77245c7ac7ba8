namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    using System;

    using Replay.Common.O3E.Phantom.Contracts.Internal;

    /// <summary>
    /// Defines a O3E device, which serves as translation of a O3E File Path to real , it contains the root directory
    /// </summary>
    public interface IO3EDevice: IO3EFileOpener, IDisposable
    {
        /// <summary>
        /// The Event to be raised when device is full.
        /// </summary>
        event EventHandler<EventArgs> DeviceIsFull;

        string Name { get; }

        /// <summary>
        /// The new modifier hides the inherited member, so callers holding an IO3EFileOpener
        /// reference get the base member, not this one.
        /// </summary>
        new IO3EDirectory RootDirectory { get; }

        /// <summary>
        /// Also hides the inherited member; which one runs depends on the static type of the
        /// reference.
        /// </summary>
        new O3EDeviceInfo GetDeviceInfo();

        /// <summary>
        /// Create a directory on a device
        /// </summary>
        void CreateDirectory(string fullPath);

        /// <summary>
        /// Open a directory on a device
        /// </summary>
        IO3EDirectory OpenDirectory(string fullPath, bool forceCreateIfDoesNotExist = false, bool checkExistence = true);

        /// <summary>
        /// Presumably raises DeviceIsFull when space runs short; devices created without free-space
        /// monitoring may never call it.
        /// </summary>
        void CheckForFreeSpace();
    }
}
