using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Represents 'Virtual Machine not exists' exception.
    /// </summary>
    [Serializable]
    public class VirtualMachineNotExistsException : ReplayException
    {
        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException
        /// </summary>
        /// <param name="message">Exception message</param>
        public VirtualMachineNotExistsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException for the FC VM case
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="newOwnerName">FC VM new owner name</param>
        /// <param name="virtualMachineId">Virtual Machine id</param>
        public VirtualMachineNotExistsException(string message, string newOwnerName, Guid virtualMachineId)
            : base(message)
        {
            // NewOwnerName is set only here and in the (Guid, string) constructor. Every other
            // constructor leaves it null.
            NewOwnerName = newOwnerName;
            VirtualMachineId = virtualMachineId;
        }

        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Exception inner exception</param>
        public VirtualMachineNotExistsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException
        /// </summary>
        /// <param name="virtualMachineId">Virtual Machine id</param>
        /// <param name="newOwnerName">FC VM new owner name</param>
        public VirtualMachineNotExistsException(Guid virtualMachineId, string newOwnerName)
        {
            // This constructor uses the base default message. Constructors that do not take an id
            // leave VirtualMachineId as Guid.Empty.
            VirtualMachineId = virtualMachineId;
            NewOwnerName = newOwnerName;
        }

        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="virtualMachineId">Virtual Machine id</param>
        /// <param name="innerException">Exception inner exception</param>
        public VirtualMachineNotExistsException(string message, Guid virtualMachineId, Exception innerException)
            : base(message, innerException)
        {
            VirtualMachineId = virtualMachineId;
        }

        /// <summary>
        /// Constructs a new VirtualMachineNotExistsException
        /// </summary>
        /// <param name="virtualMachineId">Virtual Machine id</param>
        /// <param name="innerException">Exception inner exception</param>
        public VirtualMachineNotExistsException(Guid virtualMachineId, Exception innerException)
            : base(virtualMachineId.ToString(), innerException)
        {
            // The message is only the machine id's string form.
            VirtualMachineId = virtualMachineId;
        }

        /// <summary>
        /// Leaves both VirtualMachineId as Guid.Empty and NewOwnerName as null.
        /// </summary>
        public VirtualMachineNotExistsException()
        {
        }

        /// <summary>
        /// Deserialization constructor, needed because the type is [Serializable]. This class
        /// writes no extra serialization data for VirtualMachineId or NewOwnerName.
        /// </summary>
        protected VirtualMachineNotExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets invalid Virtual Machine id
        /// </summary>
        public Guid VirtualMachineId { get; private set; }

        /// <summary>
        /// Gets invalid VM owner name
        /// </summary>
        public string NewOwnerName { get; private set; }
    }
}
