/*
 * Empty base contract. Its KnownType list lets the writable-open, open and mount request subtypes
 * travel where this base is declared, for example in VfsState.Request.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    [DataContract]
    [KnownType(typeof(OpenWritableFileSystemHandleRequest))]
    [KnownType(typeof(OpenFileSystemHandleRequest))]
    [KnownType(typeof(MountFileSystemRequest))]
    public class FileSystemRequest
    {
    }
}
