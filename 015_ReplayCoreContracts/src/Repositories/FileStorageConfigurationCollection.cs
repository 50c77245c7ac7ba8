using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Configuration of parameters of file storage corresponded to Repository used by
    /// Repository file storage lock provider.
    /// Whole file storage lock provider used file storage allocation for Repository.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "fileStorageConfigurationCollection ", ItemName = "fileStorageConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class FileStorageConfigurationCollection : System.Collections.ObjectModel.Collection<FileStorageConfiguration>
    {
        
        /// <summary>
        /// The data contract serializer needs this parameterless constructor to create an empty
        /// collection before it adds the deserialized items.
        /// </summary>
        public FileStorageConfigurationCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to
        /// either one are seen through both. A null list throws ArgumentNullException.
        /// </summary>
        public FileStorageConfigurationCollection(IList<FileStorageConfiguration> list):base(list)
        {
        }
    }
}
