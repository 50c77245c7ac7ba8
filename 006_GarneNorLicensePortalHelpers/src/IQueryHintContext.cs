namespace GarneNor.LicensePortal.Helpers
{
    /// <summary>
    /// Represents context for query hint generation.
    /// </summary>
    public interface IQueryHintContext
    {
        #region Properties

        /// <summary>
        /// Gets or sets Query hint.
        /// </summary>
        string QueryHint { get; set; }

        #endregion
    }
}
