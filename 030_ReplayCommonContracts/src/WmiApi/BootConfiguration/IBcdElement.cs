/*
 * Common shape of every BCD element, exposing raw WMI properties alongside its numeric type and
 * identifiers.
 */
using System.Management;

namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdElement
    {
        ManagementBaseObject WmiProperties { get; }

        uint ElementType { get; }

        string ObjectId { get; }

        string Id { get; }
    }
}
