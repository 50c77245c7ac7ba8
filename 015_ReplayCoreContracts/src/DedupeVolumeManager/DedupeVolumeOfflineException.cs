namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Resources;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    /// Represents errors that occur when a volume is offline and a operation is attempted on it.
    /// </summary>
    /// <seealso cref="Replay.Common.Contracts.ReplayException" />
    [Serializable]
    public class DedupeVolumeOfflineException : ReplayException
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOfflineException" /> class.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="exception">The inner exception.</param>
        public DedupeVolumeOfflineException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOfflineException" /> class.
        /// </summary>
        /// <param name="volumeId">The volume ID of the offline volume.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public DedupeVolumeOfflineException(byte volumeId, string message)
            : base(message)
        {
            // VolumeId is left at 0 by the message-and-inner-exception constructor.
            this.VolumeId = volumeId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOfflineException" /> class.
        /// </summary>
        /// <param name="volumeId">The volume ID.</param>
        public DedupeVolumeOfflineException(byte volumeId)
            : this(volumeId, SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.RequestedVolumeIdIsOffline, volumeId))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DedupeVolumeOfflineException" /> class.</summary>
        /// <param name="innerException">The inner exception.</param>
        public DedupeVolumeOfflineException(DedupeVolumeOfflineException innerException)
            : base(innerException.Message, innerException)
        {
            // Reuses the inner message and volume id so that rethrowing keeps both.
            this.VolumeId = innerException.VolumeId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOfflineException" /> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        protected DedupeVolumeOfflineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the name written in GetObjectData.
            this.VolumeId = info.GetByte("VolumeId");

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the volume ID.
        /// </summary>
        /// <value>
        /// The volume ID.
        /// </value>
        public byte VolumeId
        {
            get;
            private set;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("VolumeId", this.VolumeId);
        }

        #endregion
    }
}
