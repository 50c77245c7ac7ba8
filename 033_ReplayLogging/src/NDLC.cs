#region using

using System;
using System.Collections.Generic;
using NLog;

#endregion

namespace Replay.Logging
{
    /// <summary>
    ///     NDLC - Logging Diagnostic Context
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public static class NDLC
    {
        #region Constants

        /// <summary>
        ///     Job identifier key
        /// </summary>
        public const string JobIdKey = "Job Id";

        #endregion

        #region Methods

        /// <summary>
        ///     Returns the stack for the given name
        /// </summary>
        /// <param name="key">Stack code</param>
        /// <returns><see cref="IEnumerable{T}"/> of stack for given name</returns>
        public static IEnumerable<string> GetStackForKey(string key)
        {
            // An unknown or never-pushed key yields an empty sequence, not null.
            return LogicalContext.GetStackForKey(key);
        }

        /// <summary>
        ///     Pushes the context on the <see cref="NestedDiagnosticLogicalContext" />
        /// </summary>
        /// <param name="context">text to put on stack</param>
        /// <returns><see cref="IDisposable" />, mark needed to pop the stack</returns>
        /// <exception cref="System.ArgumentException">Thrown when given string contains seperator char</exception>
        public static IDisposable Push(string context)
        {
            // The empty key maps to the base slot, which is the stack an IdRenderer with an empty
            // IdName shows.
            return LogicalContext.Push(string.Empty, context);
        }

        /// <summary>
        ///     Pushes the specified context on the <see cref="NestedDiagnosticLogicalContext" /> under the specified key
        /// </summary>
        /// <param name="key">Stack code</param>
        /// <param name="context">text to put on stack</param>
        /// <returns><see cref="IDisposable" />, mark needed to pop the stack</returns>
        /// <exception cref="System.ArgumentException">Thrown when given string contains seperator char</exception>
        public static IDisposable Push(string key, string context)
        {
            // The returned handle must be disposed to pop the value; values containing '/' are
            // rejected, and a null or empty value pushes nothing.
            return LogicalContext.Push(key, context);
        }

        #endregion Methods

        /// <summary>
        /// The random suffix keeps these call-context slots apart from any other context built on
        /// the same class, so the keys here differ on every process start.
        /// </summary>
        private static readonly NestedDiagnosticLogicalContext LogicalContext = new NestedDiagnosticLogicalContext(string.Concat("NDLC", Guid.NewGuid()));
    }
}
