/*
 * Reports a network repository that cannot be reached. It can name the repository and the path,
 * and it carries both values across serialization.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class NetworkRepositoryUnreachableException : ReplayException
    {
        /// <summary>
        /// The parameterless and message-only constructors leave Repository and Path null. The
        /// parameterless one passes an empty string as the message.
        /// </summary>
        public NetworkRepositoryUnreachableException()
            :base(string.Empty)
        {
        }
        
        public NetworkRepositoryUnreachableException(string message)
            :base(message)
        {
        }
        
        public NetworkRepositoryUnreachableException(string message, Exception exception)
            :base(message, exception)
        {
        }

        public NetworkRepositoryUnreachableException(string message, string repository, string path,  Exception exception)
            : base(message, exception)
        {
            Repository = repository;
            Path = path;
        }

        /// <summary>
        /// Reads back the two values that GetObjectData stored, using the same resource-string
        /// keys. The write side and the read side must therefore resolve those keys to the same
        /// strings.
        /// </summary>
        protected NetworkRepositoryUnreachableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Repository = info.GetString(CoreContractsLocalization.Repository);
            Path = info.GetString(CoreContractsLocalization.Path);
        }
        
        public string Repository { get; private set; }
        public string Path { get; private set; }
        
        /// <summary>
        /// Adds Repository and Path after the base data. Null values round-trip as null.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CoreContractsLocalization.Repository, Repository);
            info.AddValue(CoreContractsLocalization.Path, Path);
        }
    }
}
