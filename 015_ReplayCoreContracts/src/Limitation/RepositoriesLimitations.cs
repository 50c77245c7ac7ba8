/*
 * Holds an optional repository size limit, where an unset value and ulong.MaxValue both mean no
 * limit.
 */
using System;

namespace Replay.Core.Contracts.Limitation
{
    public class RepositoriesLimitations : ILimitations, IEquatable<RepositoriesLimitations>
    {
        private ulong? _maxRepositoriesSizeAllowed;

        public ulong MaxRepositoriesSizeAllowed
        {
            get
            {
                // Reading an unset limit throws ApplianceRestrictionException instead of returning
                // a default, so set the value or check IsRepositorySizeLimited first.
                if (_maxRepositoriesSizeAllowed != null)
                    return _maxRepositoriesSizeAllowed.Value;

                throw new ApplianceRestrictionException("Limitation MaxRepositoriesSizeAllowed was not set!");
            }
            set { _maxRepositoriesSizeAllowed = value; }
        }

        public bool IsRepositorySizeLimited
        {
            get
            {
                // ulong.MaxValue acts as the unlimited marker, as set by VersionLimitations(true).
                return _maxRepositoriesSizeAllowed != null && (_maxRepositoriesSizeAllowed.Value != ulong.MaxValue);
            }
        }

        public bool IsEnabled()
        {
            return IsRepositorySizeLimited;
        }

        public bool Equals(RepositoriesLimitations other)
        {
            if (other == null)
                return false;

            // If either side is unset, its getter throws and the result is false, so two unset
            // instances are not equal.
            try
            {
                return this.MaxRepositoriesSizeAllowed == other.MaxRepositoriesSizeAllowed;
            }
            catch (ApplianceRestrictionException)
            {
                return false;
            }
        }
    }
}
