/*
 * Resource group types in two numbered ranges, Role-prefixed members from 0 to 12 and plain-named
 * ones from 100 up, with Unknown at 9999 as the declared default.
 */
using System.ComponentModel;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DefaultValue(ClusterResourceGroupType.Unknown)]
    public enum ClusterResourceGroupType
    {
        /// <summary>
        /// RoleDHCP is 0, so an uninitialized value reads as RoleDHCP, not Unknown.
        /// </summary>
        RoleDHCP = 0,
        RoleDTC = 1,
        RoleFileServer = 2,
        RoleGenericApplication = 3,
        RoleGenericScript = 4,
        RoleGenericService = 5,
        RoleISCSINameServer = 6,
        RoleMSMQ = 7,
        RoleNFS = 8,
        RolePrintServer = 9,
        RoleStandAloneNamespaceServer = 10,
        RoleVolumeShadowCopyServiceTask = 11,
        RoleWINS = 12,
        FileServer = 100,
        PrintServer = 101,
        DhcpServer = 102,
        Dtc = 103,
        Msmq = 104,
        Wins = 105,
        StandaloneDfs = 106,
        GenericApplication = 107,
        GenericService = 108,
        GenericScript = 109,
        iScsiNameService = 110,
        VirtualMachine = 111,
        TsSessionBroker = 112,
        iScsiTargetServer = 113,
        ScaleOutFileServer = 114,
        HyperVReplica = 115,
        /// <summary>
        /// No member has 116.
        /// </summary>
        NewResource = 117,
        Unknown = 9999,
    }
}
