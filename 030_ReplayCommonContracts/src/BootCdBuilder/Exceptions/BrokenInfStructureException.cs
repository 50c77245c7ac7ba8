/*
 * A ReplayException subtype whose constructors pass their arguments through untouched; catch
 * blocks can select it by type because it holds no data of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class BrokenInfStructureException : ReplayException
    {
        public BrokenInfStructureException()
        {
        }

        public BrokenInfStructureException(string message)
            : base(message)
        {
        }

        public BrokenInfStructureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserializers of ISerializable exceptions call this constructor to restore the base's
        /// message and inner exception.
        /// </summary>
        protected BrokenInfStructureException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
