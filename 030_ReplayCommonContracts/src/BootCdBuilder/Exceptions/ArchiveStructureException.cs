/*
 * A ReplayException subtype with no state of its own; every constructor forwards its arguments to
 * the base unchanged, so handlers tell it apart only by type.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class ArchiveStructureException : ReplayException
    {
        public ArchiveStructureException()
        {
        }

        public ArchiveStructureException(string message)
            : base(message)
        {
        }

        public ArchiveStructureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Exception implements ISerializable, so deserializers rebuild an instance through this
        /// constructor.
        /// </summary>
        protected ArchiveStructureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
