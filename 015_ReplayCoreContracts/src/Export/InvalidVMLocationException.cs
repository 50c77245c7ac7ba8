using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Specified exception that is thrown when folder selected as VM location 
    /// is Network Shared or if the Agent machine doesn't have access for creating files.
    /// </summary>
    [Serializable]
    public class InvalidVMLocationException : ReplayException
    {
        public InvalidVMLocationException()
        { }

        public InvalidVMLocationException(string message)
            : base(message)
        { }

        public InvalidVMLocationException(string message, Exception innerException)
            : base(message, innerException)
        { }

        protected InvalidVMLocationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
