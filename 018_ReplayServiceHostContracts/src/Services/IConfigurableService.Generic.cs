#region


#endregion

namespace Replay.ServiceHost.Contracts.Services
{
	/// <summary>
	/// Typed variant; TConfig needs a public parameterless constructor, so a default configuration
	/// can always be built.
	/// </summary>
	public interface IConfigurableService<TConfig> : IConfigurableService where TConfig : new()
	{
		/// <summary>
		/// Hides the untyped ReadConfiguration with a typed result.
		/// </summary>
		new TConfig ReadConfiguration();

		void WriteConfiguration(TConfig config);

		/// <summary>
		/// Restores default settings.
		/// </summary>
		void ResetConfiguration();
	} // End of the IConfigurableService<TConfig> interface.
} // End of namespace Replay.ServiceHost.Contracts.Services
