/*
 * Reports a repository that is not available. It can carry the repository's name and
 * RepositoryStatus, and it keeps both across serialization. It derives from
 * ReplayObjectNotFoundException, so handlers for missing objects catch it. Otherwise it matches
 * RepositoryConfigurationException member for member, message template included.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositoryUnavailableException : ReplayObjectNotFoundException
    {
        public RepositoryUnavailableException()
            :base(string.Empty)
        {
        }
        
        public RepositoryUnavailableException(string message)
            :base(message)
        {
        }
        
        public RepositoryUnavailableException(string message, Exception exception)
            :base(message, exception)
        {
        }

        /// <summary>
        /// Takes the caller's message as given. The overloads without a repository and status leave
        /// Repository null and Status at the enum's default value.
        /// </summary>
        public RepositoryUnavailableException(string message, string repository, RepositoryStatus status, Exception exception)
            : base(message, exception)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// The message is the localized template with two arguments: the repository name and the
        /// member name from Enum.GetName. A status with no defined member yields a null name.
        /// </summary>
        public RepositoryUnavailableException(string repository, RepositoryStatus status, Exception exception)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.RequestedRepositoryHasStatusAndIsNotAvailable, 
                    repository, System.Enum.GetName(typeof(RepositoryStatus), status)), exception)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// Builds the same message and passes null as the inner exception.
        /// </summary>
        public RepositoryUnavailableException(string repository, RepositoryStatus status)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.RequestedRepositoryHasStatusAndIsNotAvailable, 
                    repository, System.Enum.GetName(typeof(RepositoryStatus), status)), null)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// Reads Status back by member name. Data written under a member name that no longer exists
        /// makes Enum.Parse throw.
        /// </summary>
        protected RepositoryUnavailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Repository = info.GetString(CoreContractsLocalization.Repository);
            Status = (RepositoryStatus) System.Enum.Parse(typeof (RepositoryStatus), info.GetString(CoreContractsLocalization.Status));
        }

        public RepositoryStatus Status {get; private set;}
        public string Repository { get; private set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CoreContractsLocalization.Status, System.Enum.GetName(typeof(RepositoryStatus), Status));
            info.AddValue( CoreContractsLocalization.Repository, Repository);
        }
    }
}
