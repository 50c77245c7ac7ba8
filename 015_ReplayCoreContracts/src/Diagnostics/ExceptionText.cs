/*
 * Holds one readable node of an exception tree: a message, an optional detail and child nodes,
 * plus hash codes that ExceptionBeautifyingHelper uses to find duplicates.
 */
using System.Collections.ObjectModel;

namespace Replay.Core.Contracts.Diagnostics
{
    public class ExceptionText
    {
        public ExceptionText()
        {
            InnerExceptions = new Collection<ExceptionText>();
        }

        public string Message { get; set; }

        public string Detail { get; set; }

        public Collection<ExceptionText> InnerExceptions { get; private set; }

        /// <summary>
        /// XORs this node's own hash with each direct child's own hash. Grandchildren are not
        /// included, and two children with equal text cancel each other out.
        /// </summary>
        public int HashCodeIncludingDescendants
        {
            get
            {
                int hashCode = HashCodeForSelf;
                foreach (var innerException in InnerExceptions)
                {
                    hashCode ^= innerException.HashCodeForSelf;
                }

                return hashCode;
            }
        }

        /// <summary>
        /// XOR of the Message and Detail string hashes, or 0 when both are null. A node whose
        /// Message equals its Detail also gives 0.
        /// </summary>
        public int HashCodeForSelf
        {
            get
            {
                int hashCode = 0;
                if (Message != null)
                {
                    hashCode ^= Message.GetHashCode();
                }

                if (Detail != null)
                {
                    hashCode ^= Detail.GetHashCode();
                }

                return hashCode;
            }
        }
    }
}
