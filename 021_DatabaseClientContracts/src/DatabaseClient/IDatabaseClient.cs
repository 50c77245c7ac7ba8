/*
 * Storage contract for one record type T: insert, select, update and remove, plus counting, a
 * fluent Where query and access to the raw DbConnection.
 */
using DatabaseClient.Contracts.SelectionProvider;
using DatabaseClient.Contracts.TypeConversion;
using Replay.ServiceHost.Contracts.Services;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace DatabaseClient.Contracts.DatabaseClient
{
    public interface IDatabaseClient<T> : IConfigurableService, IService, IDisposable, IBackupableService
    {
        event EventHandler OnDisposing;

        void InsertRange(IList<T> objects);

        void InsertBuffered(T instance);

        void Insert(T instance);

        T SelectByKey(IKey keyValue);

        T[] SelectAll();

        void Update(T oldObject);

        void Remove(T oldObject);

        void RemoveRange(params T[] oldObject);

        void OpenConnection();

        int Count();

        void RemoveAll();

        /// <summary>
        /// Starts a selector chain: the expression picks a member of T, which is compared with
        /// valueToCompare by operation, and further conditions chain on the returned ISelector.
        /// </summary>
        ISelector<T> Where<TComparison>(System.Linq.Expressions.Expression<System.Func<T, object>> selector, Is operation, TComparison valueToCompare);

        DbConnection GetUnderlyingConnection();
    }
}
