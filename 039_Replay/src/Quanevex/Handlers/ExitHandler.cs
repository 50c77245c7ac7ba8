
/*
 * Ends the interactive session by setting the shared state manager's IsRunning flag to false.
 */
namespace Replay.Quanevex.Handlers
{
	public class ExitHandler : CommandHandler
	{
		public ExitHandler( InteractiveStateManager manager )
			: base( manager )
		{}

		public override void HandleInteractiveCommand()
		{
			StateManager.IsRunning = false;
		}
	}
}
