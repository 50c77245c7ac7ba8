/*
 * Integer-list element identifiers; IBcdObject offers no getter or setter taking this type.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum IntegerListElementType
    {
        BadMemoryList = 385875978,
        AllowedInMemorySettings = 385876087,
        CustomActionsList = 654311472
    }
}
