/*
 * Exception for cloud virtual machine deployment failures, with the usual constructors: none, a
 * message, a message with an inner exception, and a protected one for deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Cloud.Deployment
{
    [Serializable]
    public class CloudVirtualMachineDeploymentException : Exception
    {
        public CloudVirtualMachineDeploymentException()
        {
        }

        public CloudVirtualMachineDeploymentException(string message)
            : base(message)
        {
        }

        public CloudVirtualMachineDeploymentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed with the Serializable attribute so the exception can be rebuilt from serialized
        /// data.
        /// </summary>
        protected CloudVirtualMachineDeploymentException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
