/*
 * Object kinds, with None as the implicit zero value.
 */
namespace Replay.Common.Contracts.Metadata
{
    public enum PbmObjectType
    {
        None,
        VirtualMachine,
        VirtualDiskId,
        Datastore,
    }
}
