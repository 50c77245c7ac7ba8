using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// The class defining event arguments for repository events, that can require only repository id as argument.
    /// </summary>
    public class RepositoryEventArgs : EventArgs
    {
        /// <summary>
        /// The list is owned by this instance. The constructor copies the given ids into it.
        /// </summary>
        private readonly List<Guid> _repositoryIds = new List<Guid>();

        public RepositoryEventArgs()
        {
        }

        public RepositoryEventArgs(IEnumerable<Guid> repositoryIds)
        {
            // AddRange copies the ids once. A null sequence throws ArgumentNullException.
            _repositoryIds.AddRange(repositoryIds);
        }

        /// <summary>
        /// The live list is returned, so handlers can add or remove ids and other handlers will see
        /// the change.
        /// </summary>
        public ICollection<Guid> RepositoryIds
        {
            get { return _repositoryIds; }
        }
    }
}
