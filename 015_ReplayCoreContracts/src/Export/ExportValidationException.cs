/*
 * A serializable exception for failed export validation. It has the usual message, inner-exception
 * and parameterless constructors.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Localization.Base.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class ExportValidationException : ReplayException
    {
        public ExportValidationException(string message) : base(message)
        {
        }

        public ExportValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public ExportValidationException()
        {
        }

        /// <summary>
        /// Restores only the base exception state, since this type adds no fields.
        /// </summary>
        protected ExportValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
