/*
 * Data contract for one key length entry: the key length, the largest possible volume size and the
 * dictionary size that go with it, and whether this entry is the default one.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    [DataContract(
        Name = "keyLengthMapPhantom",
        Namespace = "http://backupvendor.example/management/api/2010/05"
    ),
     Serializable]
    public class KeyLengthMap
    {
        [DataMember(Name = "keyLength")]
        public int KeyLength { get; set; }

        [DataMember(Name = "maximalPossibleVolumeSize")]
        public ulong MaximalPossibleVolumeSize { get; set; }

        [DataMember(Name = "dictionarySize")]
        public ulong DictionarySize { get; set; }

        [DataMember(Name = "isDefault")]
        public bool IsDefault { get; set; }
    }
}
