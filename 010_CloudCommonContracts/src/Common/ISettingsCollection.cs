namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Named settings of a cloud service.
    /// </summary>
    public interface ISettingsCollection
    {
        /// <summary>
        /// The value of a setting; a missing setting throws.
        /// </summary>
        string this[string name] { get; }

        bool TryGetValue(string name, out string value);
    }
}
