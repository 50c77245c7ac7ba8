using System;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Marks a type to be stored in a file in a metadata folder.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StoreMetadataInFileVersionSpecificationAttribute : Attribute
    {
    }
}
