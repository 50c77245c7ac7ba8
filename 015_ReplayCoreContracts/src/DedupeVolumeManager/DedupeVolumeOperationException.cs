namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Runtime.Serialization;
    using Replay.Common.Containers.Contracts;
    using Replay.Common.Containers.Contracts.Buffers;
    
    /// <summary>
    /// Represents errors that are thrown while performing Dedupe Volume Manager operations for which some portion of the request succeeded and some portion failed.
    /// </summary>
    [Serializable]
    public class DedupeVolumeOperationException : DedupeVolumeManagerException
    {
        #region Fields

        private IVolumeOperationResult _result;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOperationException" /> class.
        /// </summary>
        /// <param name="resultCodes">The dedupe volume manager result code set.</param>
        /// <param name="result">The volume operation result.</param>
        public DedupeVolumeOperationException(IBuffer<ulong> resultCodes, IVolumeOperationResult result)
            : this(resultCodes, result, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOperationException" /> class.
        /// </summary>
        /// <param name="innerException">The error that the exception wraps.</param>
        public DedupeVolumeOperationException(DedupeVolumeOperationException innerException)
            : base(innerException)
        {
            this._result = innerException.Result;
            this.FailedRecordIds = innerException.FailedRecordIds;
            this.SucceededRecordIds = innerException.SucceededRecordIds;
            this.FailedRecordResultCodes = innerException.FailedRecordResultCodes;
            this.AllRecordResultCodes = innerException.AllRecordResultCodes;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOperationException" /> class.
        /// </summary>
        /// <param name="resultCodes">The dedupe volume manager result code set.</param>
        /// <param name="result">The volume operation result.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        public DedupeVolumeOperationException(IBuffer<ulong> resultCodes, IVolumeOperationResult result, string message)
            : base((ResultCodes)resultCodes.Block[(int)resultCodes.StartingOffset], message)
        {
            this.BuildResultCodesLists(resultCodes, result);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOperationException" /> class.
        /// </summary>
        /// <param name="resultCodes">The dedupe volume manager result code set.</param>
        /// <param name="result">The volume operation result.</param>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        public DedupeVolumeOperationException(IBuffer<ulong> resultCodes, IVolumeOperationResult result, string message, params object[] args)
            : this(resultCodes, result, string.Format(CultureInfo.InvariantCulture, message, args))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DedupeVolumeOperationException" /> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="streamingContext">The streaming context.</param>
        protected DedupeVolumeOperationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        {
            this.FailedRecordIds = (Collection<ulong>)serializationInfo.GetValue("FailedRecordIds", typeof(Collection<ulong>));
            this.SucceededRecordIds = (Collection<ulong>)serializationInfo.GetValue("SucceededRecordIds", typeof(Collection<ulong>));
            this.FailedRecordResultCodes = (Dictionary<ulong, ResultCodes>)serializationInfo.GetValue("FailedRecordResultCodes", typeof(Dictionary<ulong, ResultCodes>));
            this.AllRecordResultCodes = (ResultCodes[])serializationInfo.GetValue("AllRecordResultCodes", typeof(ResultCodes[]));
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the IDs for the records that failed.
        /// </summary>
        /// <value>The IDs for the records that failed.</value>
        public Collection<ulong> FailedRecordIds { get; private set; }

        /// <summary>
        /// Gets the IDs for the records that succeeded.
        /// </summary>
        /// <value>The IDs for the records that succeeded.</value>
        public Collection<ulong> SucceededRecordIds { get; private set; }

        /// <summary>
        /// Gets the result codes for the records that failed.
        /// </summary>
        /// <value>The result codes for the records that failed, keyed by record ID.</value>
        public Dictionary<ulong, ResultCodes> FailedRecordResultCodes { get; private set; }

        /// <summary>
        /// Gets the result code for each record.
        /// </summary>
        /// <value>The result code for each record.</value>
        public ResultCodes[] AllRecordResultCodes { get; private set; }

        /// <summary>
        /// Gets the dvm operation result VNHRDataStore_VolumeOperationResult_Vol of this operation.
        /// </summary>
        /// <value>The dvm operation result VNHRDataStore_VolumeOperationResult_Vol of this operation.</value> 
        public IVolumeOperationResult Result
        {
            get 
            {
                return _result; 
            }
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

            info.AddValue("FailedRecordIds", this.FailedRecordIds);
            info.AddValue("SucceededRecordIds", this.SucceededRecordIds);
            info.AddValue("FailedRecordResultCodes", this.FailedRecordResultCodes);
            info.AddValue("AllRecordResultCodes", this.AllRecordResultCodes);
        }

        #endregion

        #region Methods

        private void BuildResultCodesLists(IBuffer<ulong> resultCodes, IVolumeOperationResult result)
        {
            _result = result;

            this.FailedRecordIds = new Collection<ulong>();
            this.SucceededRecordIds = new Collection<ulong>();
            this.FailedRecordResultCodes = new Dictionary<ulong, ResultCodes>();
            // The array is sized to RecordCount even when the length check below fails, leaving
            // zeros (success) in every slot.
            this.AllRecordResultCodes = new ResultCodes[result.RecordCount];

            // Lists stay empty when the buffers are too short, so callers must not assume one
            // entry per record. For RecordCount 3, resultCodes needs at least 4 entries and
            // RecordIds at least 3.
            if (resultCodes.Length >= result.RecordCount + 1 && result.RecordIds.Length >= result.RecordCount)
            {
                // Skip the first vnh_data_store-defined result code that indicates the outside client-specified result code
                // for the operation as a whole.
                for (ulong index = 1; index <= result.RecordCount; index++)
                {
                    // Record ids are zero-based while codes are shifted by one for the overall
                    // entry; for index 1 the id is at StartingOffset and the code at
                    // StartingOffset + 1.
                    var recordId = result.RecordIds.Block[(long)(result.RecordIds.StartingOffset + index) - 1];
                    var recordResultCode = resultCodes.Block[(long)(resultCodes.StartingOffset + index)];
                    this.AllRecordResultCodes[index - 1] = (ResultCodes)recordResultCode;
                    // A zero code is success; a record id can be added to SucceededRecordIds more
                    // than once.
                    if (recordResultCode == 0)
                    {
                        this.SucceededRecordIds.Add(recordId);
                    }
                    else
                    {
                        // A record id that fails several times is listed once, with its codes ORed
                        // together.
                        if (!this.FailedRecordResultCodes.ContainsKey(recordId))
                        {
                            this.FailedRecordIds.Add(recordId);
                            this.FailedRecordResultCodes.Add(recordId, (ResultCodes)recordResultCode);
                        }
                        else
                        {
                            this.FailedRecordResultCodes[recordId] |= (ResultCodes)recordResultCode;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
