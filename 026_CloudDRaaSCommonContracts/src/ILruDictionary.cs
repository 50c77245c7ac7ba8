/*
 * Extends a disposable dictionary with a batch GetOrAdd. Its factory receives an int with each
 * key, and the values come back as an array.
 */
using System;
using System.Collections.Generic;

namespace Cloud.DRaaS.Common.Contracts
{
    public interface ILruDictionary<TKey, TValue> :
        IDictionary<TKey, TValue>, IDisposable
    {
        TValue[] GetOrAdd(TKey[] keys, Func<int, TKey, TValue> getValueFunc);
    }
}
