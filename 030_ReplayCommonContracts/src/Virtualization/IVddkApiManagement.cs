using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.VddkApi;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// This interface defines the Vddk functionality.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("vddk/")]
    [Description("This interface allows working with a virtual disk via a network. Through this interface, operations like creating, opening, closing, reading from, and writing to a virtual disk are possible.")]
    public interface IVddkApiManagement
    {
        /// <summary>
        /// Connects to VDDK.
        /// </summary>
        /// <param name="connectParameters">Connection parameters.</param>
        /// <returns>Created disk handle.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "connect")]
        [Description("Connects to Vddk.")]
        [FaultContract(typeof(ServerError))]
        long Connect(ConnectParameters connectParameters);

        /// <summary>
        /// Extended connection to VDDK.
        /// </summary>
        /// <param name="readOnly">Flag for readonly connection.</param>
        /// <param name="snapshotRef">Id for snapshot reference</param>
        /// <param name="transportModes">Comma separated transport modes.</param>
        /// <param name="connectParameters">Connection parameters.</param>
        /// <returns>Created disk handle.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "connectEx?readonly={readonly}&snapshotRef={snapshotRef}&transportModes={transportModes}")]
        [Description("Extended connection to Vddk.")]
        [FaultContract(typeof(ServerError))]
        long ConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);

        /// <summary>
        /// Creates VMDK.
        /// </summary>
        /// <param Name="path">Path to disk.</param>
        /// <param Name="createParameters">Creation parameters.</param>
        [WebInvoke(Method = "POST", UriTemplate = "create/{path}")]
        [Description("Creates vmdk.")]
        [FaultContract(typeof(ServerError))]
        void Create(string path, CreateParameters createParameters);

        /// <summary>
        /// Creates a child disk.
        /// </summary>
        /// <param Name="childPath">The path to a child disk.</param>
        /// <param Name="diskType">The new child's disk type.</param>
        /// <param Name="diskHandle">The disk handle.</param>
        [WebInvoke(Method = "POST", UriTemplate = "createchild/{diskHandle}/{childPath}/{diskType}")]
        [Description("Creates child vmdk.")]
        [FaultContract(typeof(ServerError))]
        void CreateChild(string childPath, string diskType, string diskHandle);

        /// <summary>
        /// Attaches a child's disk to the parent's disk.
        /// </summary>
        /// <param Name="parentDiskHandle">The parent's disk handle.</param>
        /// <param Name="childDiskHandle">The child's disk handle.</param>
        [WebInvoke(Method = "POST", UriTemplate = "attach/{parentDiskHandle}/{childDiskHandle}")]
        [Description("Attaches to disk.")]
        [FaultContract(typeof(ServerError))]
        void Attach(string parentDiskHandle, string childDiskHandle);

        /// <summary>
        /// Opens disk.
        /// </summary>
        /// <param Name="diskParameters">Disk opening parameters.</param>
        /// <returns>Disk handle.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "open")]
        [Description("Opens disk.")]
        [FaultContract(typeof(ServerError))]
        long Open(OpenDiskParameters diskParameters);

        /// <summary>
        /// Determines if a disk with the specified path exists.
        /// </summary>
        /// <param Name="path">Path to the disk.</param>
        /// <param Name="connectionHandle">Handle to the VddkConnection</param>
        /// <returns>True if exists.</returns>
        [WebGet(UriTemplate = "isexists/{connectionHandle}/{path}")]
        [Description("Determines if disk exists.")]
        [FaultContract(typeof(ServerError))]
        bool DiskExists(string path, string connectionHandle);

        /// <summary>
        /// Deletes disk.
        /// </summary>
        /// <param name="path">Disk path.</param>
        /// <param name="connectionHandle">Handle to the VddkConnection</param>
        [WebInvoke(Method = "POST", UriTemplate = "delete/{connectionHandle}/{path}")]
        [Description("Deletes disk.")]
        [FaultContract(typeof(ServerError))]
        void Delete(string path, string connectionHandle);

        /// <summary>
        /// Gets metadata keys.
        /// </summary>
        /// <param name="diskHandle">Disk handle.</param>
        /// <returns>Metadata keys.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getmetadatakeys/{diskHandle}")]
        [Description("Gets metadata keys.")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetMetadataKeys(string diskHandle);

        /// <summary>
        /// Reads the metadata with the specified key in the specified disk.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="key">The metadata key to be read.</param>
        /// <returns>Metadata value.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "readMetadata/{diskHandle}/{key}")]
        [Description("Reads metadata.")]
        [FaultContract(typeof(ServerError))]
        string ReadMetadata(string diskHandle, string key);

        /// <summary>
        /// Writes specified metadata to the specified disk.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="diskMetadata">The metadata to be written.</param>
        [WebInvoke(Method = "POST", UriTemplate = "writeMetadata/{diskHandle}")]
        [Description("Writes metadata.")]
        [FaultContract(typeof(ServerError))]
        void WriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata);

        /// <summary>
        /// Gets the information about the disk with the specified handle.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Disk information.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "diskInfo/{diskHandle}")]
        [Description("Gets disk info.")]
        [FaultContract(typeof(ServerError))]
        DiskInfo GetDiskInfo(string diskHandle);

        /// <summary>
        /// Tries to prepare for access.
        /// </summary>
        /// <param name="accessParameters">Access parameters.</param>
        /// <returns>True if successful; otherwise, false.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "prepareforaccess")]
        [Description("Tries prepare for access.")]
        [FaultContract(typeof(ServerError))]
        bool TryPrepareForAccess(AccessParameters accessParameters);

        /// <summary>
        /// Ends access.
        /// </summary>
        /// <param name="accessParameters">Access parameters.</param>
        [WebInvoke(Method = "POST", UriTemplate = "endaccess")]
        [Description("Ends access.")]
        [FaultContract(typeof(ServerError))]
        void EndAccess(AccessParameters accessParameters);

        /// <summary>
        /// Gets transport mode.
        /// </summary>
        /// <param name="diskHandle">Disk handle.</param>
        /// <returns>Transport mode.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "gettransportmode/{diskHandle}")]
        [Description("Gets transport mode.")]
        [FaultContract(typeof(ServerError))]
        String GetTransportMode(string diskHandle);

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="connectionHandle">The connection handle</param>
        [WebInvoke(Method = "POST", UriTemplate = "disconnect/{connectionHandle}")]
        [Description("Closes connection.")]
        [FaultContract(typeof(ServerError))]
        void Disconnect(string connectionHandle);

        /// <summary>
        /// Performs initialization cleanup.
        /// </summary>
        /// <param name="shouldLog">The should log.</param>
        /// <param name="connectionParameters">
        /// Connection parameters to determine VDDK host configuration
        /// </param>
        /// <returns>Connected disks count</returns>
        [WebInvoke(Method = "POST", UriTemplate = "cleanup/{shouldLog}")]
        [Description("Cleans up.")]
        [FaultContract(typeof(ServerError))]
        long Cleanup(string shouldLog, ConnectParameters connectionParameters);

        /// <summary>
        /// Closes the specified disk.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        [WebInvoke(Method = "POST", UriTemplate = "close/{diskHandle}")]
        [Description("Closes disk.")]
        [FaultContract(typeof(ServerError))]
        void Close(string diskHandle);

        /// <summary>
        /// Changes the port.
        /// </summary>
        /// <param name="newPort">The new port value.</param>
        [WebInvoke(Method = "POST", UriTemplate = "changePort/{newPort}")]
        [Description("Change port.")]
        [FaultContract(typeof(ServerError))]
        void ChangePort(string newPort);

        /// <summary>
        /// Determines whether the specified disk handle exists.
        /// </summary>
        /// <param name="handle">The disk handle.</param>
        /// <returns>
        /// <c>true</c> if the specified disk handle exists; otherwise, <c>false</c>.
        /// </returns>
        [WebInvoke(Method = "POST", UriTemplate = "handleExists/{handle}")]
        [Description("Determines whether the handle exists")]
        [FaultContract(typeof(ServerError))]
        bool HandleExists(string handle);

        /// <summary>
        /// Writes the specified data into the disk.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">Number of sectors.</param>
        /// <param name="data">The data to be written.</param>
        [WebInvoke(Method = "POST", UriTemplate = "write/{diskHandle}/{startSector}/{numberOfSectors}")]
        [Description("Writes data.")]
        [FaultContract(typeof(ServerError))]
        void Write(string diskHandle, string startSector, string numberOfSectors, [RequestStream]Stream data);

        /// <summary>
        /// Reads data from disk.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">Number of sectors.</param>
        /// <param name="data">The data to be read.</param>
        [WebGet(UriTemplate = "read/{diskHandle}/{startSector}/{numberOfSectors}")]
        [Description("Reads data.")]
        [FaultContract(typeof(ServerError))]
        void Read(string diskHandle, string startSector, string numberOfSectors, [ResponseStream]Stream data);

        /// <summary>
        /// Exits the application.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "exitApplication")]
        [Description("Exit application.")]
        [FaultContract(typeof(ServerError))]
        void ExitApplication();

        /// <summary>
        /// Clones a vmdk disks from source destination to target
        /// </summary>
        /// <param Name="request">Request with parameters</param>
        /// <returns>Identifier for async operation</returns>
        [WebInvoke(Method = "POST", UriTemplate = "cloneDiskFromLocalToRemote")]
        [Description("Clones a vmdk disks from source destination to target")]
        [FaultContract(typeof(ServerError))]
        string CloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);

        /// <summary>
        /// Gets a clone operation progress based on operation identifier
        /// </summary>
        /// <param Name="id">Operation identifier</param>
        /// <returns Name="CloneDiskFromLocalToRemoteProgressResponse">Progress response</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getCloneDiskProgress/{id}")]
        [Description("Gets a clone operation progress based on operation identifier")]
        [FaultContract(typeof(ServerError))]
        CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id);

        /// <summary>
        /// Requests a Vddk cloning operation cancellation
        /// </summary>
        /// <param Name="id">Operation identifier</param>
        [WebInvoke(Method = "POST", UriTemplate = "cancelCloneDisk/{id}")]
        [Description("Requests cancellation for a clone operation")]
        [FaultContract(typeof(ServerError))]
        void CancelCloneDisk(string id);
    }
}
