using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Common.WhiteLabeling.Contracts
{
    /// <summary>
    ///     The string to string dictionary.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "stringToStringDictionary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class StringToStringDictionary : Dictionary<string, string>
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public StringToStringDictionary()
        {
        }

        /// <summary>
        /// Creates a new dictionary based on an existing dictionary.
        /// </summary>
        /// <param name="dictionary">
        /// The source Dictionary item.
        /// </param>
        public StringToStringDictionary(IDictionary<string, string> dictionary)
            : base(dictionary)
        {
        }

        /// <summary>
        /// Used for serialization
        /// </summary>
        /// <param name="info">
        /// The source serialization information.
        /// </param>
        /// <param name="context">
        /// The streaming context.
        /// </param>
        protected StringToStringDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
