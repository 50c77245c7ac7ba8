/*
 * Settable host name, version and Guid, passed to the metadata service for filling.
 */
using System;

namespace Replay.Common.Contracts.Metadata
{
    public interface ICommonBasicMetadata
    {
        string HostName { get; set; }

        Version Version { get; set; }

        Guid Id { get; set; }
    }
}
