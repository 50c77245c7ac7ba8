namespace Replay.Core.Contracts.AutomaticUpdate
{
    using System;

    /// <summary>
    /// Carries the manifest of an update that was found.
    /// </summary>
    public class NewUpdateEventArgs : EventArgs
    {
        public NewUpdateEventArgs(UpdateManifest manifest)
        {
            Manifest = manifest;
        }

        public UpdateManifest Manifest { get; private set; }
    }
}
