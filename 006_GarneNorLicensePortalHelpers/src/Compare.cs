/*
 * Builds an IEqualityComparer from a key selector, and DistinctBy passes it to Distinct so that
 * items with equal keys count as duplicates and the first one seen is kept. For example, items A,
 * B and C with ids 1, 2 and 1 give A and B. The selector runs again in every Equals and
 * GetHashCode call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarneNor.LicensePortal.Helpers
{
    public static class Compare
    {
        public static IEnumerable<T> DistinctBy<T, TIdentity>(this IEnumerable<T> source, Func<T, TIdentity> identitySelector)
        {
            return source.Distinct(By(identitySelector));
        }

        public static IEqualityComparer<TSource> By<TSource, TIdentity>(Func<TSource, TIdentity> identitySelector)
        {
            return new DelegateComparer<TSource, TIdentity>(identitySelector);
        }

        private class DelegateComparer<T, TIdentity> : IEqualityComparer<T>
        {
            private readonly Func<T, TIdentity> _identitySelector;

            public DelegateComparer(Func<T, TIdentity> identitySelector)
            {
                _identitySelector = identitySelector;
            }

            public bool Equals(T x, T y)
            {
                // This resolves to the static object.Equals, so two null keys are equal, null
                // against non-null is not, and value-type keys are boxed.
                return Equals(_identitySelector(x), _identitySelector(y));
            }

            /// <summary>
            /// A null key hashes to zero, matching Equals, which accepts null keys.
            /// </summary>
            public int GetHashCode(T obj)
            {
                var identity = _identitySelector(obj);
                return identity == null ? 0 : identity.GetHashCode();
            }
        }
    }
}
