/*
 * An exception that can hold warning strings, mirroring the warnings pattern of the Linux export
 * exception. The list is saved in GetObjectData under "Warnings" and read back by the protected
 * constructor, so renaming the key in one place breaks deserialization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class OracleExportValidationException : ReplayException
    {
        public OracleExportValidationException()
        {
        }

        /// <summary>
        /// Keeps the given collection by reference and uses the base default message.
        /// </summary>
        public OracleExportValidationException(ICollection<string> warnings)
        {
            Warnings = warnings;
        }

        public OracleExportValidationException(string message) : base(message)
        {
        }

        public OracleExportValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected OracleExportValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // A stored value that is not an ICollection<string> becomes null after the as-cast.
            Warnings = info.GetValue("Warnings", typeof(ICollection<string>)) as ICollection<string>;
        }

        public ICollection<string> Warnings { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calling the base first keeps the standard exception fields in the payload before the
            // extra warnings entry.
            base.GetObjectData(info, context);
            info.AddValue("Warnings", Warnings);
        }
    }
}
