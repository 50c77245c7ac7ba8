/*
 * Compares deduplication keys by both hash fields: two keys are equal only when their 16-byte
 * MD5Key and 32-byte SHA256Key bytes all match. The hash code mixes those same bytes, so keys that
 * are equal get equal hashes.
 */
using System.Collections.Generic;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Replay.Common.Containers.Implementation.Memory;

namespace Cloud.DRaaS.Common.StorageService.Common.Nas
{
    public class NasDedupeKeyEqualityComparer : IEqualityComparer<NasDedupeKey>
    {
        public unsafe bool Equals(NasDedupeKey x, NasDedupeKey y)
        {
            return MemoryHelpers.MemoryCompare(x.MD5Key, y.MD5Key, 16u) == 0
                   && MemoryHelpers.MemoryCompare(x.SHA256Key, y.SHA256Key, 32u) == 0;
        }

        /// <summary>
        /// XORs the twelve 4-byte words of the keys, four from MD5Key and eight from SHA256Key,
        /// read as ints through pointers.
        /// </summary>
        public unsafe int GetHashCode(NasDedupeKey obj)
        {
            return *(int*)obj.MD5Key ^ *(int*)(obj.MD5Key + 4) ^ *(int*)(obj.MD5Key + 8) ^ *(int*)(obj.MD5Key + 12) ^
                   *(int*)obj.SHA256Key ^ *(int*)(obj.SHA256Key + 4) ^ *(int*)(obj.SHA256Key + 8) ^
                   *(int*)(obj.SHA256Key + 12) ^ *(int*)(obj.SHA256Key + 16) ^ *(int*)(obj.SHA256Key + 20) ^
                   *(int*)(obj.SHA256Key + 24) ^ *(int*)(obj.SHA256Key + 28);
        }
    }
}
