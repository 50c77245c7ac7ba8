/*
 * Client contract for reading metadata about one Hyper-V virtual machine and checking the
 * connection to it, with every call keyed by a machineId string. Each read has a blocking form, a
 * Task-returning Start form and two Cached forms that take a knownETag and return a
 * CachedResponse.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IHyperVMachineMetadataManagementAgentClient
    {
        void ResetConnection();
        HyperVVirtualMachineMetadata GetVirtualMachineMetadata(string machineId);
        Task<HyperVVirtualMachineMetadata> StartGetVirtualMachineMetadata(string machineId);
        CachedResponse<HyperVVirtualMachineMetadata> CachedGetVirtualMachineMetadata(string machineId, string knownETag);
        Task<CachedResponse<HyperVVirtualMachineMetadata>> StartCachedGetVirtualMachineMetadata(string machineId, string knownETag);
        /// <summary>
        /// State metadata is a separate read from the general metadata above, with its own result
        /// type and its own Cached forms.
        /// </summary>
        HyperVVirtualMachineStateMetadata GetVirtualMachineStateMetadata(string machineId);
        Task<HyperVVirtualMachineStateMetadata> StartGetVirtualMachineStateMetadata(string machineId);
        CachedResponse<HyperVVirtualMachineStateMetadata> CachedGetVirtualMachineStateMetadata(string machineId, string knownETag);
        Task<CachedResponse<HyperVVirtualMachineStateMetadata>> StartCachedGetVirtualMachineStateMetadata(string machineId, string knownETag);
        Guid VerifyConnect(string machineId);
        Task<Guid> StartVerifyConnect(string machineId);
        CachedResponse<Guid> CachedVerifyConnect(string machineId, string knownETag);
        Task<CachedResponse<Guid>> StartCachedVerifyConnect(string machineId, string knownETag);
        /// <summary>
        /// Works like VerifyConnect above but also takes a useNtlmOnly string; both return a Guid
        /// for the given machineId.
        /// </summary>
        Guid VerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly);
        Task<Guid> StartVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly);
        CachedResponse<Guid> CachedVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly, string knownETag);
        Task<CachedResponse<Guid>> StartCachedVerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly, string knownETag);
    }
}
