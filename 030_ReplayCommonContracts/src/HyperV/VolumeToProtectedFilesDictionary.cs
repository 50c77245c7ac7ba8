/*
 * Serializable dictionary from a volume string key to that volume's file collection. It has its
 * own data-contract name and namespace so that it serializes as a named collection. Its
 * constructors only forward to the base dictionary, including the copying constructor and the
 * serialization constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Common.Contracts.HyperV
{
    [Serializable]
    [CollectionDataContract(
        Name = "volumeFilesDictionary",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VolumeToProtectedFilesDictionary : Dictionary<String, VolumeFilesCollection>
    {
        public VolumeToProtectedFilesDictionary()
        {
        }

        /// <summary>
        /// Copies the given entries into a new dictionary that uses the default key comparer.
        /// </summary>
        public VolumeToProtectedFilesDictionary(IDictionary<string, VolumeFilesCollection> protectedFilesDictionary)
            : base(protectedFilesDictionary)
        {
        }

        protected VolumeToProtectedFilesDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
