/*
 * Serializable dictionary that maps a core identifier to a core name, with contract names for its
 * entries, keys and values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Reporting
{
    [Serializable]
    [CollectionDataContract(Name = "databaseCoresIdentity", ItemName = "databaseCoreIdentity", KeyName = "coreId", ValueName = "coreName", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DatabaseCoresIdentityDictionary : Dictionary<Guid, string>
    {
        public DatabaseCoresIdentityDictionary()
        {
        }
        /// <summary>
        /// Lets binary deserialization rebuild the dictionary through the Dictionary base
        /// constructor.
        /// </summary>
        protected DatabaseCoresIdentityDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
