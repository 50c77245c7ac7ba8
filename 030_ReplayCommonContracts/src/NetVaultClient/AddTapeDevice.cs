namespace Replay.Common.Contracts.NetVaultClient
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class for NetVault virtual or physical tape device.
    /// </summary>
    [KnownType(typeof(CreateVirtualDevice))]
    [KnownType(typeof(CreateVirtualTape))]
    [KnownType(typeof(AddPhysicalTape))]
    [KnownType(typeof(OpenVirtualDevice))]
    [KnownType(typeof(OpenVirtualTape))]
    [DataContract(Name = "addTapeDevice", Namespace = ContractNamespace.V_2010_05)]
    public abstract class AddTapeDevice
    {
    }
}
