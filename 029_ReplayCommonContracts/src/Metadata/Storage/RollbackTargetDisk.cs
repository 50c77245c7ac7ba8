/*
 * Extends Disk with a shared VHDX flag and an owner list. Code can build it only from an existing
 * Disk, whose fields and lists Disk's copy constructor copies. SharedVhdxOwners then starts empty
 * and IsSharedVhdx starts false.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [DataContract(Name = "rollbackTargetDisk", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackTargetDisk : Disk
    {
        public RollbackTargetDisk(Disk disk) : base(disk)
        {
            SharedVhdxOwners = new StringCollection();
        }

        [DataMember(Name = "isSharedVhdx")]
        public bool IsSharedVhdx { get; set; }

        [DataMember(Name = "sharedVhdxOwners")]
        public StringCollection SharedVhdxOwners { get; set; }
    }
}
