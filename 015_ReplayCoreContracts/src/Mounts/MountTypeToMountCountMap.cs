using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Mounts;

namespace Replay.Core.Contracts.Mounts
{
    /// <summary>
    /// This a map which is used for calculating total count of mounts per mount type.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "remoteMountMap", ItemName = "remoteMount", KeyName = "remoteMountType", ValueName = "remoteMountsCount", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class MountTypeToMountCountMap : Dictionary<MountType, int>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="MountTypeToMountCountMap"/> class.
        /// </summary>
        public MountTypeToMountCountMap()
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="MountTypeToMountCountMap"/> class.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> object.</param>
        /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> object.</param>
        protected MountTypeToMountCountMap(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
