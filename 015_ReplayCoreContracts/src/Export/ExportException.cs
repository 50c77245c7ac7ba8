/*
 * A serializable export exception with the four standard constructors; the protected one rebuilds
 * an instance from serialized data.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Localization.Base.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class ExportException : ReplayException
    {
        public ExportException()
        {
        }

        public ExportException(string message) : base(message)
        {
        }

        public ExportException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Protected so that subclasses and the serialization runtime can rebuild the base state
        /// from SerializationInfo.
        /// </summary>
        protected ExportException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
