/*
 * Exception derived from ReplayException that also carries an IsUefi flag. The flag survives
 * serialization because GetObjectData writes it under the key IsUefi and the protected constructor
 * reads the same key back.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class SystemVolumeIsMissingException : ReplayException
    {
        /// <summary>
        /// False unless set through the property or restored during deserialization.
        /// </summary>
        private bool _isUefi;

        public SystemVolumeIsMissingException()
        {
        }

        public SystemVolumeIsMissingException(string message)
            : base(message)
        {
        }

        public SystemVolumeIsMissingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SystemVolumeIsMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetBoolean throws SerializationException when the IsUefi entry is absent, so data
            // written without that key cannot be restored.
            this._isUefi = info.GetBoolean("IsUefi");
        }

        public bool IsUefi
        {
            get
            {
                return this._isUefi;
            }

            set
            {
                this._isUefi = value;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first; the IsUefi key string must match the one read in the
            // protected constructor.
            base.GetObjectData(info, context);

            info.AddValue("IsUefi", this._isUefi);
        }
    }
}
