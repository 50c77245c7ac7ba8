/*
 * Fluent query builder: each Where, And, Or and group call returns a selector to keep chaining,
 * and Select or Count ends the chain.
 */
using System;
using System.Linq.Expressions;

namespace DatabaseClient.Contracts.SelectionProvider
{
    public interface ISelector<T>
    {
        T[] Select();

        int Count();

        ISelector<T> Where<TResult>(Expression<Func<T, object>> selectFunction, Is operation, TResult valueToCompare);

        ISelector<T> And();

        ISelector<T> Or();

        ISelector<T> GroupStart();

        ISelector<T> GroupEnd();
    }
}
