/*
 * Dictionary from repository Guid to repository info that serializes as a list of repository
 * entries named o3eRepositories; it adds no behavior of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    [CollectionDataContract(Name = "o3eRepositories", ItemName = "repository", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryInfoDictionary: System.Collections.Generic.Dictionary<System.Guid, O3ERepositoryInfo>
    {
        
        public O3ERepositoryInfoDictionary()
        {
        }

        /// <summary>
        /// Copies every entry of the given dictionary; the Dictionary base throws
        /// ArgumentNullException for a null source.
        /// </summary>
        public O3ERepositoryInfoDictionary( IDictionary<System.Guid, O3ERepositoryInfo> infos )
            : base(infos)

        {
        }

        
        /// <summary>
        /// Binary serialization needs this constructor, because Dictionary implements ISerializable
        /// and restores its entries through it.
        /// </summary>
        protected O3ERepositoryInfoDictionary( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base(info, context)
        {
        }    
    }
}
