using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    /// <summary>
    /// Represents object of BCD store with methods to access BCD elements
    /// </summary>
    public interface IBcdObject : IWmiBcdObject
    {
        /// <summary>
        /// BCD object identifier. Guid formatted as "{...}". Empty for <see cref="BcdObjectType.DeviceOptions" />
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Checks if BCD element of defined type exists in BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns><c>true</c> if element with defined type exists in BCD object, otherwise <c>false</c></returns>
        bool IsElementExists(uint type);

        /// <summary>
        /// Sets string value to BCD object element with defined type
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="value">String value</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetString(StringElementType type, string value);

        /// <summary>
        /// Gets string element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access string value of BCD element</returns>
        IBcdStringElement GetString(StringElementType type);

        /// <summary>
        /// Sets boolean value to BCD object element with defined type
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="value">Boolean value</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetBoolean(BooleanElementType type, bool value);

        /// <summary>
        /// Gets boolean element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access boolean value of BCD element</returns>
        IBcdBoolElement GetBoolean(BooleanElementType type);

        /// <summary>
        /// Sets file device element to BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="deviceType">Type of the BCD object device</param>
        /// <param name="path">Path of device file</param>
        /// <param name="additionalOptions">Additional options of device path</param>
        /// <param name="parentDeviceType">Type of the BCD object parent device</param>
        /// <param name="parentPath">Path of parent device file</param>
        /// <param name="parentAdditionalOptions">Additional options of parent device path</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetFileDevice(DeviceElementType type, BcdDeviceType deviceType, string path, string additionalOptions,
            BcdDeviceType parentDeviceType, string parentPath, string parentAdditionalOptions);

        /// <summary>
        /// Gets file device element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access file device value of BCD element</returns>
        IBcdFileDeviceElement GetFileDevice(DeviceElementType type);

        /// <summary>
        /// Sets partition device element to BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="deviceType">Type of the BCD object device</param>
        /// <param name="path">Path of device file</param>
        /// <param name="additionalOptions">Additional options of device path</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetPartitionDevice(DeviceElementType type, BcdDeviceType deviceType, string path, string additionalOptions);

        /// <summary>
        /// Gets partition device element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access partition device value of BCD element</returns>
        IBcdPartitionDeviceElement GetPartitionDevice(DeviceElementType type);

        /// <summary>
        /// Sets object list element to BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="guids">IDs of objects in list</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetObjectList(ObjectListElementType type, string[] guids);

        /// <summary>
        /// Gets object list element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access object list value of BCD element</returns>
        IBcdObjectListElement GetObjectList(ObjectListElementType type);

        /// <summary>
        /// Sets integer (usually 32 bit) value to BCD object element with defined type
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <param name="value">Integer value</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetInteger(IntegerElementType type, int value);

        /// <summary>
        /// Gets integer element from BCD object
        /// </summary>
        /// <param name="type">BCD element type</param>
        /// <returns>Interface to access integer value of BCD element</returns>
        IBcdIntegerElement GetInteger(IntegerElementType type);

        /// <summary>
        /// Sets device partition uniquely identified by GUIDs to BCD object 
        /// </summary>
        /// <param name="deviceElementType">BCD device element type</param>
        /// <param name="partitionStyle">Partition table type</param>
        /// <param name="diskGuid">Disk partition identifier</param>
        /// <param name="partitionGuid">Volume partition identifier</param>
        /// <returns><c>true</c> if element was created or updated successfully, otherwise <c>false</c></returns>
        bool SetQualifiedPartitionDeviceElement(DeviceElementType deviceElementType, PartitionStyle partitionStyle,
            string diskGuid, string partitionGuid);

        /// <summary>
        /// Gets non-specific element from BCD object
        /// </summary>
        /// <param name="elementType">Element Type</param>
        /// <returns>Interface to access object list value of BCD element</returns>
        IBcdElement GetElement(ObjectElementType elementType);
    }
}
