namespace Cloud.Common.Communication.Wcf.Authorization
{
    /// <summary>
    /// Resolves the caller of the current operation.
    /// </summary>
    public interface ICallerContextResolver
    {
        /// <summary>
        /// Returns <see cref="CallerContext"/> based on operation context
        /// </summary>
        /// <returns>User identity from operation guid</returns>
        CallerContext GetCallerContext();
    }
}
