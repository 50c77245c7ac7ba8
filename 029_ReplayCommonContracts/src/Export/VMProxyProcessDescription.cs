/*
 * Identifies a proxy process by a Guid and a job type; equality and hashing use exactly these two
 * values, so instances work as keys in sets and dictionaries.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Replay.Common.Contracts.Export
{
    public class VMProxyProcessDescription
    {
        public VMProxyProcessDescription()
        {
        }

        public VMProxyProcessDescription(Guid id, ProcessJobType processJobType)
        {
            Id = id;
            ProcessJobType = processJobType;
        }

        public Guid Id { get; private set; }

        public ProcessJobType ProcessJobType { get; private set; }

        [SuppressMessage(
            "Microsoft.StyleCop.CSharp.OrderingRules",
            "SA1201:ElementsMustAppearInTheCorrectOrder",
            Justification = "Made sense..."
        )]
        public override bool Equals(object obj)
        {
            if (!(obj is VMProxyProcessDescription process))
            {
                return false;
            }

            return process.Id == Id && process.ProcessJobType == ProcessJobType;
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 spreads the Id bits before the job type is mixed in with XOR, and
            // overflow wraps in the default unchecked context.
            return (Id.GetHashCode() * 397) ^ ProcessJobType.GetHashCode();
        }
    }
}
