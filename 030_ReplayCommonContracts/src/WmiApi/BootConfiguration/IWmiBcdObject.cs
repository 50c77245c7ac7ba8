/*
 * Base of IBcdObject and IBcdStore, exposing the underlying WMI object.
 */
using System.Management;

namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IWmiBcdObject
    {
        ManagementObject WmiObject { get; }
    }
}
