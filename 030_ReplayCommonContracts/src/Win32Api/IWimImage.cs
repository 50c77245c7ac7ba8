/*
 * One image of an IWimFile. It can be applied to a target path while raising progress events, read
 * as WimMetadata, or cancelled.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IWimImage : IWimObject
    {
        int ImageIndex { get; }
        IWimFile WimFile { get; }

        event EventHandler<WimProgressEventArgs> ProgressChanged;

        void ApplyVolume(string targetPath);

        WimMetadata ReadMetadata();

        void Cancel();
    }
}
