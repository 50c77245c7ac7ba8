/*
 * Reports a repository configuration error. It can name the repository and its RepositoryStatus,
 * and it carries both through serialization. Two constructors build their message from a localized
 * template; the others take the caller's text.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositoryConfigurationException : ReplayException
    {
        public RepositoryConfigurationException()
            :base(string.Empty)
        {
        }
        
        public RepositoryConfigurationException(string message)
            :base(message)
        {
        }
        
        public RepositoryConfigurationException(string message, Exception exception)
            :base(message, exception)
        {
        }

        /// <summary>
        /// Keeps the caller's message as given, unlike the two overloads below, which compose a
        /// message from the status.
        /// </summary>
        public RepositoryConfigurationException(string message, string repository, RepositoryStatus status, Exception exception)
            : base(message, exception)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// Fills the localized template with the repository as the first argument and the status
        /// member name from Enum.GetName as the second. For repository "R1" the text holds "R1" and
        /// that member name. A status value with no defined member gives a null name.
        /// </summary>
        public RepositoryConfigurationException(string repository, RepositoryStatus status, Exception exception)
            : base(SafeFormatter.Format(Core.Contracts.Resources.CoreContractsLocalization.Culture, CoreContractsLocalization.RequestedRepositoryHasStatusAndIsNotAvailable,
                    repository, System.Enum.GetName(typeof(RepositoryStatus), status)), exception)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// Builds the same message as the overload above, with null passed as the inner exception.
        /// </summary>
        public RepositoryConfigurationException(string repository, RepositoryStatus status)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.RequestedRepositoryHasStatusAndIsNotAvailable,
                    repository, System.Enum.GetName(typeof(RepositoryStatus), status)), null)
        {
            Status = status;
            Repository = repository;
        }

        /// <summary>
        /// Status is read back as its member name and parsed with Enum.Parse. Renaming a
        /// RepositoryStatus member therefore stops data that was serialized under the old name from
        /// loading.
        /// </summary>
        protected RepositoryConfigurationException(SerializationInfo info, StreamingContext context)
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
