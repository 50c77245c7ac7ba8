namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.Resources;
    using Replay.Localization.Base.Contracts;

    /// <summary>
    /// Represents errors that are thrown while indicating a dedupe volume manager initialization failure.
    /// </summary>
    /// <seealso cref="ReplayException" />
    [Serializable]
    public class DvmInitializationFailedException : ReplayException
    {
        #region Fields

        private readonly DvmInitializationErrorCode _errorCode;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DvmInitializationFailedException" /> class.
        /// </summary>
        /// <param name="errorCode">The error code that caused the dedupe volume manager to enter a failed state.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public DvmInitializationFailedException(DvmInitializationErrorCode errorCode, string message)
            : base(message)
        {
            // The code is set only here and in the serialization constructor, so it stays fixed
            // for the life of the exception.
            _errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DvmInitializationFailedException" /> class.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        protected DvmInitializationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Read as UInt32 to match the uint value written in GetObjectData; changing either
            // type breaks the round trip.
            _errorCode = (DvmInitializationErrorCode)info.GetUInt32("errorCode");
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the dedupe volume manager initialization error code.
        /// </summary>
        /// <value>The dedupe volume manager initialization error code.</value>
        public DvmInitializationErrorCode ErrorCode
        {
            get
            {
                return _errorCode;
            }
        }

        #endregion

        #region GetObjectData

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="System.Runtime.Serialization.SerializationInfo" /> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Stored as uint under the key "errorCode", which the serialization constructor reads
            // back.
            info.AddValue("errorCode", (uint)_errorCode);
        }

        #endregion
    }
}
