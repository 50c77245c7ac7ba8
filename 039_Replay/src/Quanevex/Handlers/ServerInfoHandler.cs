/*
 * An interactive command that, without requiring server credentials first, has the state manager
 * prompt the user for server credentials.
 */
using Replay.Common.Ioc;
using Replay.Quanevex.Commands;
using Replay.Agent.Client;
using Replay.Common.Constants;
using Replay.Common.Contracts.Exceptions;

namespace Replay.Quanevex.Handlers
{
    public class ServerInfoHandler : CommandHandler
    {
        public ServerInfoHandler(InteractiveStateManager manager) : base(manager)
        {
            this.RequiresServerCredentials = false;
        }

        public override void HandleInteractiveCommand()
        {
            this.StateManager.PromptUserForCredentials();
        }
    }
}
