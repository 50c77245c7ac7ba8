/*
 * Object-list element identifiers for IBcdObject.SetObjectList and GetObjectList, whose results
 * expose IDs through IBcdObjectListElement.ObjectIds.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum ObjectListElementType
    {
        InheritedObjects = 335544326,
        RecoverySequence = 335544328,
        DisplayOrder = 603979777,
        BootSequence = 603979778,
        ToolsDisplayOrder = 603979792
    }
}
