/*
 * Retirement policies as ushort, numbered 1 to 3; zero has no name.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum RetireMissingPhysicalDisks : ushort
    {
        Auto = 1,
        Always = 2,
        Never = 3,
    }
}
