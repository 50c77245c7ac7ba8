namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    /// <summary> DuplicateVolumeImageException </summary>
    [Serializable]
    public class DuplicateVolumeImageException : ReplayException
    {
        /// <summary>Initializes a new instance of the DuplicateVolumeImageException class.</summary>
        public DuplicateVolumeImageException()
        {           
        }

        /// <summary>Initializes a new instance of the DuplicateVolumeImageException class.</summary>
        public DuplicateVolumeImageException(string message) : base(message)
        {
        }

        /// <summary>Initializes a new instance of the DuplicateVolumeImageException class.</summary>
        public DuplicateVolumeImageException(string message, Exception innerException
                )
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DuplicateVolumeImageException class with serialized data.
        /// </summary>
        protected DuplicateVolumeImageException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
