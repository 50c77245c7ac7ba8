/*
 * Records where a virtual machine lives or is to be placed on an ESXi server. It holds the host
 * and port; the ids of its datacenter, compute resource, resource pool, datastore, folder and
 * storage profile; and its name, uuid, version and creation options. Uri combines some of these
 * into an https address.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    [DataContract(Name = "virtualMachineLocation ", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualMachineLocation
    {
        public EsxVirtualMachineLocation()
        {
            // CreationDetails starts with its own defaults here, but deserialization skips this
            // constructor.
            CreationDetails = new EsxVirtualMachineCreationDetails();
        }

        [DataMember(Name = "server")]
        public string Server { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "datastoreId")]
        public string DatastoreId { get; set; }

        [DataMember(Name = "resourcePoolId")]
        public string ResourcePoolId { get; set; }

        [DataMember(Name = "computeResourceId")]
        public string ComputeResourceId { get; set; }

        [DataMember(Name = "datacenterId")]
        public string DatacenterId { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "Uuid")]
        public string Uuid { get; set; }

        [DataMember(Name = "virtualMachineVersion")]
        public string VirtualMachineVersion { get; set; }

        [DataMember(Name = "storageProfileId")]
        public string StorageProfileId { get; set; }

        [DataMember(Name = "folderid")]
        public string FolderId { get; set; }

        [DataMember(Name = "creationDetails")]
        public EsxVirtualMachineCreationDetails CreationDetails { get; set; }

        /// <summary>
        /// Not a DataMember, so it is rebuilt from the fields on every read. The port is included
        /// only when Port &gt; -1. Example: Server 'host', Port 443 and ids 'dc', 'cr', 'rp', 'vm'
        /// give host:443/dc/cr/rp/vm after the https scheme, while Port -1 gives host/dc/cr/rp/vm;
        /// Port 0 still counts as given. DatastoreId, FolderId and StorageProfileId are not used.
        /// Null fields format as empty text, and if the result is not a valid absolute URI the Uri
        /// constructor throws UriFormatException.
        /// </summary>
        public Uri Uri
        {
            get
            {
                return new Uri(Port > -1 ?
                    string.Format(CultureInfo.InvariantCulture, "https://{0}:{1}/{2}/{3}/{4}/{5}", Server, Port, DatacenterId, ComputeResourceId, ResourcePoolId, Id) :
                    string.Format(CultureInfo.InvariantCulture, "https://{0}/{1}/{2}/{3}/{4}", Server, DatacenterId, ComputeResourceId, ResourcePoolId, Id));
            }
        }
    }
}
