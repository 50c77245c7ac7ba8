/*
 * Shadow copy exception for a failed writer, recording its name, id and state beside the inherited
 * retryable flag and failure text. The message is built from localized templates before the base
 * constructor runs. The writer fields are serialized under their own keys after the base fields.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Replay.Agent.Contracts.ShadowCopy
{
    [Serializable]
    public class ShadowCopyWriterFailedException : ShadowCopyException
    {
        private Guid _writerId;
        private string _state;
        private string _name;

        /// <summary>
        /// A null inner exception is passed on, so the base wraps an empty-message ReplayException
        /// as the inner exception. The phase appears only in the message and is not stored.
        /// </summary>
        public ShadowCopyWriterFailedException(string name, Guid writerId, string state, string failure, string phase, bool isRetryable)
            : base(BuildErrorMessage(name, state, failure, phase), null, isRetryable, failure)
        {
            _writerId = writerId;
            _state = state;
            _name = name;
        }

        [Obsolete("This ctor is for serialiation only", true)]
        protected ShadowCopyWriterFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetObjectData stores the writer id as a string, and this line parses it back, so the
            // key names and the format on both sides must stay in step.
            _writerId = Guid.Parse(info.GetString("writerid"));
            _state = info.GetString("state");
            _name = info.GetString("name");
        }

        public string WriterName { get { return _name; } }
        public Guid WriterId { get { return _writerId; } }
        public string State { get { return _state; } }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("writerid", _writerId.ToString());
            info.AddValue("state", _state);
            info.AddValue("name", _name);
        }

        private static string BuildErrorMessage(string name, string state, string failure, string phase)
        {
            var message = new StringBuilder();
            // One writer name, matched ignoring case, selects a separate template. The other
            // template also receives the writer name as a fifth format argument.
            if (string.Equals(name, "SqlServerWriter", StringComparison.OrdinalIgnoreCase))
            {
                message.AppendFormat(ShadowCopyLocalization.Culture,
                    ShadowCopyLocalization.SqlWriterServiceNonRetryableError, name, phase, failure, state);
            }
            else
            {
                message.AppendFormat(ShadowCopyLocalization.Culture,
                    ShadowCopyLocalization.VSSWriterFailedException, name, phase, failure, state, name);
            }
            return message.ToString();
        }
    }
}
