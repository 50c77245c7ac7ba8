/*
 * RepeatUntilEmpty resubscribes to the source after each pass that emitted at least one item and
 * completes after the first pass that emits none, tracked by a flag the Do hook clears.
 */
using System;
using System.Reactive.Linq;

namespace Replay.Agent.Implementation.Transfer
{
    public static class ReactiveExtensions
    {
        public static IObservable<T> RepeatUntilEmpty<T>(this IObservable<T> source)
        {
            bool complete = false;
            return Observable.While(
                () => { var v = !complete; complete = true; return v; },
                source.Do(_ => complete = false));
        }
    }
}
