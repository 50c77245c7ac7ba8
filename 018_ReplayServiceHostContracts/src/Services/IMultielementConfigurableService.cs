/*
 * Contracts for a disposable service that holds many configuration entries, each found by the Guid
 * that its entry type must expose through IRecognizableObject.
 */
using System;
using System.Collections.Generic;

namespace Replay.ServiceHost.Contracts.Services
{
	public interface IMultielementConfigurableService<TEntryConfiguration> : IBackupableService, IService, IDisposable
		where TEntryConfiguration : IRecognizableObject
	{
		IEnumerable<TEntryConfiguration> GetAllEntryConfigurations();

		Boolean ContainsEntry(Guid id);

		TEntryConfiguration GetEntryConfiguration(Guid id);

		/// <summary>
		/// One call covers both adding a new entry and replacing an existing one, keyed by the
		/// entry's Id.
		/// </summary>
		void AddOrUpdateEntry(TEntryConfiguration entry);

		void DeleteEntry(Guid id);
	} // End of the IMultielementConfigurableService interface.


	public interface IRecognizableObject
	{
		Guid Id { get; set; }
	} // End of the IRecognizableObject interface.
}
