using System;

namespace Replay.Core.Contracts.Limitation
{
    public class VersionLimitations : EventArgs, IEquatable<VersionLimitations>
    {
        public VersionLimitations(bool unlimited=false)
        {
            // The unlimited form uses an empty alias and a ulong.MaxValue size limit. The default
            // form leaves both null.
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
            // Throws when other is null, or when this instance's ProductAlias or
            // RepositoriesLimitations is null.
            return ProductAlias.Equals(other.ProductAlias) && RepositoriesLimitations.Equals(other.RepositoriesLimitations);
        }
    }
}
