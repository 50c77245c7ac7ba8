using System;
using Replay.Agent.Contracts.Rollback;

namespace Replay.Agent.Contracts.HyperV.Rollback
{
	/// <summary>
	/// Interface for the hyper-v rollback service, which manages hyper-v rollback process.
	/// </summary>
	public interface IHyperVRollbackService: IRollbackService, IDisposable
	{
		/// <summary>
		/// The virtual machine initializer
		/// </summary>
		/// <param name="startRollbackRequest">Start rollback request</param>
		void InitializeRollback(HyperVStartRollbackRequest startRollbackRequest);

		/// <summary>
		/// Roll back the specified virtual machine.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		void StartRollback(Guid virtualMachineId);

		/// <summary>
		/// Commit the specified virtual machine.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		void CommitRollback(Guid virtualMachineId);

		/// <summary>
		/// Gets the rollback mount dismount status.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		/// <returns>rollback mount dismount status.</returns>
		RollbackStatus GetRollbackStatus(Guid virtualMachineId);

		/// <summary>
		/// Cancel the specified virtual machine rollback.
		/// </summary>
		/// <param name="virtualMachineId">The virtual machine id.</param>
		void CancelRollback(Guid virtualMachineId);
	}
}
