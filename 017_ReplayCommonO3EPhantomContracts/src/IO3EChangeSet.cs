/*
 * Disposable change set between a start scid and an end scid, given as a bitmap, optionally
 * covering writable changes.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;
    using Replay.Common.Containers.Contracts.Collections;

    public interface IO3EChangeSet : IDisposable
    {
        ulong StartScid { get; }

        ulong EndScid { get; }

        bool IncludeWritableChanges { get; }

        IBitmap Changes { get; }
    }
}
