/*
 * Turns an exception and every exception nested in it into one flat, lazily produced sequence,
 * inner ones before outer ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Replay.Common.Contracts.Exceptions {
    /// <summary>
    /// <see cref="https://blogs.msdn.microsoft.com/pfxteam/2010/12/14/tasks-cancellation-and-exceptions/" />.
    /// </summary>
    public static class ExceptionExtensions {
        public static IEnumerable<Exception> Flatten(this Exception exception) {
            var aggregate = exception as AggregateException;
            // An AggregateException's InnerException is its first InnerExceptions item, so only
            // the list is followed and nothing is yielded twice.
            if (aggregate != null) {
                foreach (var e in Flatten(aggregate.InnerExceptions)) {
                        yield return e;
                }
            } else if (exception.InnerException!=null) {
                foreach (var e in Flatten(exception.InnerException)) {
                    yield return e;
                }
            }
            // Example: A aggregating X (whose inner is Y) and Z yields Y, X, Z, A.
            yield return exception;
        }

        private static IEnumerable<Exception> Flatten(IEnumerable<Exception> innerExceptions) {
            return innerExceptions.SelectMany(Flatten);
        }
    }
}
