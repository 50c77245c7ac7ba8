/*
 * Pairs a product alias with repository limits, and derives from EventArgs so the pair can be
 * passed as event data.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Limitation
{
    public class VersionLimitations : EventArgs, IEquatable<VersionLimitations>
    {
        /// <summary>
        /// With unlimited true the alias is empty and the size limit is ulong.MaxValue, so
        /// IsEnabled reports false; otherwise both properties stay null.
        /// </summary>
        public VersionLimitations(bool unlimited=false)
        {
            if (unlimited)
            {
                this.ProductAlias = string.Empty;
                this.RepositoriesLimitations = new RepositoriesLimitations
                {
                    MaxRepositoriesSizeAllowed = ulong.MaxValue
                };
            }
        }
        public string ProductAlias { get; set; }
        public RepositoriesLimitations RepositoriesLimitations { get; set; }

        public bool Equals(VersionLimitations other)
        {
            // A null other is not equal; null members compare equal only to null members.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // EqualityComparer.Default calls RepositoriesLimitations.Equals through IEquatable, so
            // two instances whose size limits are unset compare unequal.
            return string.Equals(ProductAlias, other.ProductAlias) && EqualityComparer<RepositoriesLimitations>.Default.Equals(RepositoriesLimitations, other.RepositoriesLimitations);
        }
    }
}
