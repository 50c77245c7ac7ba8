using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// Generic collection provider interface
    /// </summary>
    /// <typeparam name="TKey">Type of keys</typeparam>
    /// <typeparam name="TValue">Type of values</typeparam>
    public interface IProvider<TKey, out TValue> where TValue : class
    {
        #region Public Events

        /// <summary>
        /// Occurs when new item is added to the collection.
        /// </summary>
        event EventHandler<ItemChangedEventArgs<TKey>> ItemAdded;

        /// <summary>
        /// Occurs when item is deleted.
        /// </summary>
        event EventHandler<ItemChangedEventArgs<TKey>> ItemDeleted;

        #endregion Public Events

        #region Public Methods, Properties & Indexers

        /// <summary>
        /// Gets keys set.
        /// </summary>
        IEnumerable<TKey> Keys { get; }

        /// <summary>
        /// Gets values set.
        /// </summary>
        IEnumerable<TValue> Values { get; }

        /// <summary>
        /// Gets the item with a specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        TValue this[TKey key] { get; }

        /// <summary>
        /// Determines whether the provider contains the item with a specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        bool ContainsKey(TKey key);

        #endregion Public Methods, Properties & Indexers
    }
}
