using System;
namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A interface that must be implemented by FileVersion builders.
    /// </summary>
    public interface IFileVersionBuilderBase : ICustomMetadata
    {
        /// <summary>
        /// Returns the size of the key stored with each record in this file version.
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Commit the newly created file version and make it part of the parent file version chain.
        /// </summary>
        IFileVersion Commit();

        /// <summary>
        /// The zero based file version number of the newly created volume image.
        /// </summary>
        [Obsolete("Only for migration from RPFS to ODD use, not for general use")]
        ulong FileVersionNumber { get; }
    }

    /// <summary>
    /// A interface that must be implemented by FileVersion builders.
    /// </summary>
    public interface IFileVersionBuilderBaseInternal : IFileVersionBuilderBase
    {
        /// <summary>
        /// A function to allow implementation classes to release resources when the write or the raw write are done.
        /// </summary>
        IFileVersion Flush();
    }
}
