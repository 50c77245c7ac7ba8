namespace Replay.Core.Contracts.Licensing
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// <para>
    /// State of license constraint.
    /// </para>
    /// </summary>
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "constraintState")]
    public class ConstraintState
    {
        /// <summary>
        /// <para>
        /// Gets or sets name of constraint.
        /// </para>
        /// </summary>
        [DataMember(Name = "constraintName")]
        public string ConstraintName { get; set; }

        /// <summary>
        /// <para>
        /// Gets or sets state of constraint.
        /// </para>
        /// </summary>
        [DataMember(Name = "currentState")]
        public string CurrentState { get; set; }
    }
}
