namespace Replay.Common.VddkApi.Contracts
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The volumes of a disk set; disposing the collection frees their handles.
    /// </summary>
    public interface IVddkVolumeHandlesCollection : IEnumerable<IVddkVolumeHandle>, IDisposable
    {
    }
}
