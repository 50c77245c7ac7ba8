namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of <see cref="ConstraintState"/> class instances.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Namespace = Namespaces.Current, Name = "constraintStates", ItemName = "constraintState")]
    public class ConstraintStateCollection : Collection<ConstraintState>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintStateCollection"/> class.
        /// </summary>
        public ConstraintStateCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintStateCollection"/> class.
        /// </summary>
        /// <param name="source">Collection to copy from.</param>
        public ConstraintStateCollection(IList<ConstraintState> source)
            : base(source)
        {
        }
    }
}
