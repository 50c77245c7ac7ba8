#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;

#endregion

namespace Replay.Logging
{
    /// <summary>
    ///     Provides an instance of <see cref="NestedDiagnosticContext" /> scoped to the System.Runtime.Remoting.Messaging.CallContext
    /// </summary>
    public sealed class NestedDiagnosticLogicalContext : IDisposable
    {
        /// <summary>
        ///     Separator of the stack entries
        /// </summary>
        public const char SeparatorChar = '/';

        /// <summary>
        /// This is the prefix of every call-context slot name used by this instance.
        /// </summary>
        private readonly string _baseContextKey;

        private bool _disposed;

        /// <summary>
        /// Recursion is allowed because Pop and Push run the read and write helpers around
        /// call-context access on one thread.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        ///     Initializes a new instance of the <see cref="NestedDiagnosticLogicalContext" /> class.
        /// </summary>
        /// <param name="baseKey">The base context key (used for all entries)</param>
        public NestedDiagnosticLogicalContext(string baseKey)
        {
            _baseContextKey = baseKey;
        }

        /// <summary>
        ///     Returns the stack for the given key
        /// </summary>
        /// <param name="key">NDLC key</param>
        /// <returns><see cref="IEnumerable{T}" /> of stack for given key</returns>
        public IEnumerable<string> GetStackForKey(string key)
        {
            // The whole stack is stored as one string in the logical call context, so it flows to
            // child calls and async work with the call flow, and each flow sees its own copy.
            return WithReadLock(() =>
            {
                // Get the stored collection for the logical context...
                var collection = GetCurrentContextForKey(key);

                // Splitting on the separator gives the entries newest first, because pushes
                // prepend.
                return !string.IsNullOrEmpty(collection)
                    ? collection.Split(SeparatorChar)
                    : Enumerable.Empty<string>();
            });
        }

        /// <summary>
        ///     Pushes the specified context on the <see cref="NestedDiagnosticLogicalContext" /> under the specified key
        /// </summary>
        /// <param name="key">NDLC key</param>
        /// <param name="context">The value to push</param>
        /// <returns>
        ///     <see cref="IDisposable" />, mark needed to pop the stack
        /// </returns>
        /// <exception cref="System.ArgumentException">Thrown when given string contains seperator char</exception>
        public IDisposable Push(string key, string context)
        {
            // An empty context returns a handle that has no context, so disposing it pops nothing
            // and the stack stays balanced.
            if (string.IsNullOrEmpty(context))
                return new PopWhenDisposed(key, null);

            // The separator cannot appear inside a value, or one push would later read back as
            // several entries and a pop would remove only part of it.
            if (context.Contains(SeparatorChar))
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Non empty context without '{0}' inside expected!", SeparatorChar), "context");

            // The stored string is replaced, never changed in place, so a child flow that copied
            // it earlier keeps its own view. For "B" on "A" the result is "B/A".
            WithWriteLock(() =>
            {
                // Get the stored collection for the logical context...
                var collection = GetCurrentContextForKey(key);

                // If the collection is empty, just add one. Otherwise prepend
                // the reference with our seperator.
                var pushContext = string.IsNullOrEmpty(collection) ? context : string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", context, SeparatorChar, collection);
                // The value is written even when nothing was stored before, creating the slot.
                SetCurrentContextForKey(key, pushContext);
            });

            // The handle keeps this instance and the key, so it pops the same stack it pushed.
            return new PopWhenDisposed(key, this);
        }

        /// <summary>
        ///     Dispose the context (only first Dispose invocation)
        /// </summary>
        public void Dispose()
        {
            // Only the first call releases the lock; later calls do nothing.
            if (!_disposed)
            {
                _lock.Dispose();
                _disposed = true;
            }
        }

        /// <summary>
        ///     Get current context on given key, empty string when key doesn't exist
        /// </summary>
        /// <param name="key">The key.</param>
        private string GetCurrentContextForKey(string key)
        {
            // A missing slot reads as the empty string, so callers never deal with null.
            return CallContext.LogicalGetData(ToGlobalKey(key)) as string ?? string.Empty;
        }

        /// <summary>
        ///     Set current context for given key
        /// </summary>
        private void SetCurrentContextForKey(string key, string value)
        {
            CallContext.LogicalSetData(ToGlobalKey(key), value);
        }

        /// <summary>
        ///     Convert given key to global key
        /// </summary>
        /// <param name="key">The local key</param>
        /// <returns>Global key (if given key empty - returns base key)</returns>
        private string ToGlobalKey(string key)
        {
            // A key "Job Id" becomes "<base>.Job Id"; an empty or null key uses the base key
            // alone.
            return !string.IsNullOrEmpty(key) ? string.Format(CultureInfo.InvariantCulture, "{0}.{1}", _baseContextKey, key) : _baseContextKey;
        }

        /// <summary>
        ///     Pops the logical context value off for the specified key.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Pop on empty stack</exception>
        private void Pop(string key)
        {
            // This drops the first, newest entry: "B/A" becomes "A", and "A" becomes empty.
            WithWriteLock(() =>
            {
                // Get the stored collection for the logical context.
                var collectionString = GetCurrentContextForKey(key);

                // A pop with nothing stored throws, which shows more disposals than pushes on this
                // flow.
                if (!collectionString.Any())
                    throw new InvalidOperationException("Pop on empty stack!");

                // Remove last reference from collection.
                var index = collectionString.IndexOf(SeparatorChar.ToString(), StringComparison.Ordinal);

                // Set the new collection to the stored collection minus 1st element...
                var newCollectionString = index != -1 ? collectionString.Substring(index + 1, collectionString.Length - index - 1) : string.Empty;
                // The empty string is written before the slot is freed, so a read in between still
                // sees an empty stack.
                SetCurrentContextForKey(key, newCollectionString);

                // If we have an empty collection delete the item in the logical context.
                if (!newCollectionString.Any())
                    CallContext.FreeNamedDataSlot(ToGlobalKey(key));
            });
        }

        /// <summary>
        ///     Performs an <see cref="System.Func{TResult}" /> inside the read lock.
        /// </summary>
        /// <typeparam name="T">Return value type</typeparam>
        /// <param name="action">The function to perform.</param>
        private T WithReadLock<T>(Func<T> action)
        {
            // A throwing delegate still releases the lock through the finally block.
            _lock.EnterReadLock();
            try
            {
                return action();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }

        /// <summary>
        ///     Performs an <see cref="System.Action" /> inside the write lock.
        /// </summary>
        /// <param name="action">The action to perform.</param>
        private void WithWriteLock(Action action)
        {
            // Writers exclude readers and each other for the read-modify-write of a stack string.
            _lock.EnterWriteLock();
            try
            {
                action();
            }
            finally
            {
                _lock.ExitWriteLock();
            }
        }

        /// <summary>
        ///     Represents <see cref="IDisposable" /> object that pops stack from <see cref="NestedDiagnosticLogicalContext" />
        ///     when disposed.
        /// </summary>
        private sealed class PopWhenDisposed : IDisposable
        {
            // NestedDiagnosticLogicalContext used for this purpose
            private NestedDiagnosticLogicalContext _ctx;

            // NDLC stack name
            private string _key;

            /// <summary>
            ///     Initializes a new instance of the <see cref="PopWhenDisposed" /> class.
            /// </summary>
            /// <param name="key">NDLC stack key</param>
            /// <param name="ctx">NestedDiagnosticLogicalContext used for this purpose</param>
            internal PopWhenDisposed(string key, NestedDiagnosticLogicalContext ctx)
            {
                // A null ctx marks a no-op handle, as returned for an empty push.
                _key = key;
                _ctx = ctx;
            }

            /// <summary>
            ///     Reverts the effect of a Push operation on the NDLC stack.
            /// </summary>
            public void Dispose()
            {
                // Pop only once
                var ctx = Interlocked.CompareExchange(ref _ctx, null, _ctx);
                // The swap hands the context to only one caller, so repeated or concurrent Dispose
                // calls pop at most once.
                if (ctx != null)
                    ctx.Pop(_key);
            }
        }
    }
}
