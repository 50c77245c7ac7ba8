namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Contains comparison types for column filtering.
    /// </summary>
    public enum FilterComparisonType
    {
        /// <summary>
        /// Undefined comparison type.
        /// </summary>
        Undefined = 0,
        
        /// <summary>
        /// Column value is equal to specified value.
        /// </summary>
        Equal,
        
        /// <summary>
        /// Column value is not equal to specified value.
        /// </summary>
        NotEqual,
        
        /// <summary>
        /// Column value contains specified value.
        /// </summary>
        Contains,
        
        /// <summary>
        /// Column value is in specified array.
        /// </summary>
        IsIn,
        
        /// <summary>
        /// Column value is between specified values.
        /// </summary>
        Between,
        
        /// <summary>
        /// Column value is greater than specified value.
        /// </summary>
        GreaterThan,
        
        /// <summary>
        /// Column value is greater than or equal to specified value.
        /// </summary>
        GreaterThanOrEqual,
        
        /// <summary>
            /// Column value is less than specified value.
        /// </summary>
        LessThan,
        
        /// <summary>
        /// Column value is less than or equal to specified value.
        /// </summary>
        LessThanOrEqual,
        
        /// <summary>
        /// Column value is in custom filter provider collection.
        /// </summary>
        CustomIsIn,
        
        /// <summary>
        /// Column value contains any of specified array.
        /// </summary>
        ContainsAny,
        
        /// <summary>
        /// Column value has flag of the specified array as one of its flags.
        /// </summary>
        HasFlag,
        
        /// <summary>
        /// Column value has no flags of the specified array.
        /// </summary>
        HasNotFlag,
        
        /// <summary>
        /// Column value is defined.
        /// </summary>
        FieldIsDefined,
        
        /// <summary>
        /// Column value is not empty.
        /// </summary>
        FieldIsNotEmpty,
        /// <summary>
        /// Comparison type chosen from the specified value.
        /// </summary>
        Auto,
    }
}
