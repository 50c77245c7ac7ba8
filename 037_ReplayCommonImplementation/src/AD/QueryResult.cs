/*
 * Wraps one directory result, either a SearchResult or a PropertyCollection, and reads typed
 * values from it while recording each property name asked for. Every accessor checks SearchResult
 * first, then PropertyCollection, and returns a fixed default when neither is set. Dispose walks
 * only the recorded names, disposes any value in those properties that implements IDisposable,
 * then forgets the names; reads after Dispose start a new record. The finalizer path does no work,
 * so values are released only when Dispose is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using Replay.Common.Implementation.Utilities;

namespace Replay.Common.Implementation.AD
{
    public class QueryResult: IDisposable
    {
        /// <summary>
        /// Used as a set of the property names read so far; the int value is always 0. Keys use the
        /// default case-sensitive comparer, so "cn" and "CN" are recorded as two entries.
        /// </summary>
        private readonly Dictionary<string, int> _usedProperties;

        public QueryResult(PropertyCollection propertyCollection)
            : this()
        {
            PropertyCollection = propertyCollection;
        }

        public QueryResult(SearchResult searchResult)
            : this()
        {
            SearchResult = searchResult;
        }

        /// <summary>
        /// Leaves both sources null; the public constructors each set exactly one, so only a
        /// derived class can produce an instance whose accessors all return their defaults.
        /// </summary>
        protected QueryResult()
        {
            _usedProperties = new Dictionary<string, int>();
        }

        ~QueryResult()
        {
            Dispose(false);
        }

        private PropertyCollection PropertyCollection { get; set; }

        private SearchResult SearchResult { get; set; }

        /// <summary>
        /// Returns the raw value collection for the name, or null when no source is set; the name
        /// is recorded before the lookup so that Dispose later visits it.
        /// </summary>
        public IEnumerable this[string propertyName]
        {
            get
            {
                if (SearchResult != null)
                {
                    AddPropertyName(propertyName);
                    return SearchResult.Properties[propertyName];
                }

                if (PropertyCollection != null)
                {
                    AddPropertyName(propertyName);
                    return PropertyCollection[propertyName];
                }
                return null;
            }
        }

        /// <summary>
        /// The typed getters hand conversion to GetString, GetStringCollection, GetInt, GetGuid and
        /// GetBool helpers on the property collections; with no source they return String.Empty, an
        /// empty list, 0, Guid.Empty and false.
        /// </summary>
        public string GetString(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.GetString(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.GetString(propertyName);
            }
            return String.Empty;
        }

        public IEnumerable<string> GetStringCollection(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.GetStringCollection(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.GetStringCollection(propertyName);
            }
            return new List<string>();
        }

        public int GetInt(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.GetInt(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.GetInt(propertyName);
            }
            return 0;
        }

        public Guid GetGuid(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.GetGuid(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.GetGuid(propertyName);
            }
            return Guid.Empty;
        }

        public bool GetBoolean(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.GetBool(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.GetBool(propertyName);
            }
            return false;
        }

        /// <summary>
        /// Even a presence check records the name, so Dispose will also visit that property's
        /// values.
        /// </summary>
        public bool Contains(string propertyName)
        {
            if (SearchResult != null)
            {
                AddPropertyName(propertyName);
                return SearchResult.Properties.Contains(propertyName);
            }

            if (PropertyCollection != null)
            {
                AddPropertyName(propertyName);
                return PropertyCollection.Contains(propertyName);
            }
            return false;
        }

        /// <summary>
        /// Suppressing finalization after the managed cleanup keeps the finalizer from being queued
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adds a name only once, so repeated reads of the same property do not make Dispose visit
        /// it twice.
        /// </summary>
        private void AddPropertyName(string propertyName)
        {
            if (!_usedProperties.ContainsKey(propertyName))
            {
                _usedProperties.Add(propertyName, 0);
            }
        }

        /// <summary>
        /// Items that do not implement IDisposable, such as strings or byte arrays, are skipped.
        /// </summary>
        private static void DisposeProperties(IEnumerable propertyCollection)
        {
            foreach (var singleProperty in propertyCollection)
            {
                var disposable = singleProperty as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (SearchResult != null)
                {
                    foreach (var property in _usedProperties)
                    {
                        DisposeProperties(SearchResult.Properties[property.Key]);
                    }
                }

                if (PropertyCollection != null)
                {
                    foreach (var property in _usedProperties)
                    {
                        DisposeProperties(PropertyCollection[property.Key]);
                    }
                }
                // Clearing the record makes a second Dispose call visit nothing.
                _usedProperties.Clear();
            }
        }
    }
}
