using System;
using System.Collections.Generic;

namespace Replay.Common.Contracts.HyperV.Protection
{
    /// <summary>
    /// Shadow copy of a virtual machine. Dispose releases it.
    /// </summary>
    public interface IVirtualMachineShadowCopy : IDisposable
    {
        Guid Id { get; }

        /// <summary>
        /// Is application-consistent shadow copy. If Virtual Machine Shadow copy components failed,
        /// returns false, displays error message into EventLog and returns Crash consistent shadow copy. 
        /// </summary>
        bool IsApplicationConsistent();

        IEnumerable<string> GetShadowCopyDiskFilesPaths();

        /// <summary>
        /// Reports whether the backup succeeded.
        /// </summary>
        void SetBackupResult(bool success);

        /// <summary>
        /// Get path to file in original volume while it was used in shadow copy snapshot to
        /// get data from shadow copy and unfreeze it.
        /// </summary>
        string GetOriginalPath(string shadowCopyPath);

        /// <summary>
        /// Get file Paths on Shadow Copy to read from snapshot
        /// </summary>
        IEnumerable<string> GetFilesShadowCopyPaths(IEnumerable<string> files);
    }
}
