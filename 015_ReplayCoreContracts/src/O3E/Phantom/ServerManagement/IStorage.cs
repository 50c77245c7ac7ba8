using System;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// Storage interface
    /// </summary>
    /// <typeparam name="TKey">Type of key.</typeparam>
    /// <typeparam name="TValue">Type of value.</typeparam>
    public interface IStorage<TKey, TValue> : IDisposable
        where TValue : class
    {
        #region Public Methods, Properties & Indexers

        /// <summary>
        /// Gets or sets the item with a specified key
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        TValue this[TKey key] { get; set; }

        /// <summary>
        /// Adds item with given key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void Add(TKey key, TValue value);

        /// <summary>
        /// Removes item with given key.
        /// </summary>
        /// <param name="key">The key.</param>
        void Delete(TKey key);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();

        #endregion Public Methods, Properties & Indexers
    }
}
