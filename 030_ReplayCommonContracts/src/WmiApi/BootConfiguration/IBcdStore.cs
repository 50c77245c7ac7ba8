namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    /// <summary>
    /// Boot Configuration Data store that contains settings used to control the boot processs
    /// </summary>
    public interface IBcdStore : IWmiBcdObject
    {
        /// <summary>
        /// Opens an object by its ID
        /// </summary>
        /// <param name="objectId">Object identifier guid. Formatted as 8-4-4-4-12 between curly brackets. E.g.:
        /// {11111111-1111-1111-1111-111111111111}</param>
        /// <returns> Object of type <see cref="IBcdObject" /> if the action succeeds; otherwise, null.</returns>
        IBcdObject OpenObject(string objectId);

        /// <summary>
        /// Creates a new BCD object.
        /// </summary>
        /// <param name="objectType"> Type of the object to be created. This input parameter is required and cannot be null. </param>
        /// <param name="guid">
        /// Optional. Guid used to give an ID to the newly generated BCD object. This input parameter is optional and can be null.
        /// If present, the generated object will have an ID matching the specified guid. If the BCD store already has an
        /// object with the same guid, CreateObject will fail. Caller must not include curly brackets around GUID.</param>
        /// <returns> Object of type <see cref="IBcdObject" /> if the action succeeds; otherwise, null.</returns>
        IBcdObject CreateObject(BcdObjectType objectType, string guid);

        /// <summary>
        /// Deletes an object from the BCD store. Upon completion the WMI Object is null. The user must create a new instance
        /// if he wants to perform another bcd store operation.
        /// </summary>
        /// <param name="objectId">
        /// ID of the BCD object to be deleted. This is a required input parameter and can not be null.
        /// </param>
        void DeleteObject(string objectId);
    }
}
