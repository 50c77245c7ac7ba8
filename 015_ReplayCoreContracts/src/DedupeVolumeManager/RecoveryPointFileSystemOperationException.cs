namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Represents errors that are thrown during adding, renaming, and deleting recovery points.
    /// </summary>
    /// <seealso cref="DedupeVolumeManagerException" />
    [Serializable]
    public class RecoveryPointFileSystemOperationException : DedupeVolumeManagerException
    {
        #region Fields

        /// <summary>
        /// The result is not written by GetObjectData or read by the serialization constructor, so
        /// it is null after deserialization.
        /// </summary>
        private IRpfsOperationResult _result;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryPointFileSystemOperationException" /> class.
        /// </summary>
        /// <param name="innerException">The error that the exception wraps.</param>
        public RecoveryPointFileSystemOperationException(RecoveryPointFileSystemOperationException innerException)
            : base(innerException)
        {
            // The wrapped exception's result object is shared, not copied.
            _result = innerException.Result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryPointFileSystemOperationException" /> class.
        /// </summary>
        /// <param name="resultCode">The dedupe volume manager or OS result code.</param>
        /// <param name="result">The recovery point file system operation result.</param>
        public RecoveryPointFileSystemOperationException(ulong resultCode, IRpfsOperationResult result)
            : this(resultCode, result, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryPointFileSystemOperationException" /> class.
        /// </summary>
        /// <param name="resultCode">The dedupe volume manager or OS result code.</param>
        /// <param name="result">The recovery point file system operation result.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public RecoveryPointFileSystemOperationException(ulong resultCode, IRpfsOperationResult result, string message)
            : base((ResultCodes)resultCode, message)
        {
            // The result code goes to the base, which normalizes it; the operation result is kept
            // as given and may be null.
            _result = result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryPointFileSystemOperationException" /> class.
        /// </summary>
        /// <param name="resultCode">The dedupe volume manager or OS result code.</param>
        /// <param name="result">The recovery point file system operation result.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public RecoveryPointFileSystemOperationException(ulong resultCode, IRpfsOperationResult result, string message, params object[] args)
            : this(resultCode, result, string.Format(CultureInfo.InvariantCulture, message, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryPointFileSystemOperationException" /> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected RecoveryPointFileSystemOperationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the recovery point file system operation result VNHRDataStore_VolumeOperationResult_Rpfs.
        /// </summary> 
        /// <value> The recovery point file system operation result. </value>
        public IRpfsOperationResult Result
        {
            get
            {
                return _result;
            }
        }
        #endregion
    }
}
