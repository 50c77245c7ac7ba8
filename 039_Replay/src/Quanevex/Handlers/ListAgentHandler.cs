using Replay.Quanevex.Commands;
using Replay.Quanevex.Data;
using System;

namespace Replay.Quanevex.Handlers
{
    /// <summary>
    /// Handles the listing of agents that are protected by the Rapid Recovery server designated by the user
    /// </summary>
    public class ListAgentHandler : CommandHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parser"></param>
        public ListAgentHandler(CommandParser parser)
            : base(parser)
        {
            // This requires host/cert thumbprint, domain\username, password
            RequiresServerCredentials = true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">InteractiveStateManager that is managing the interactive session</param>
        public ListAgentHandler(InteractiveStateManager manager)
            : base(manager)
        {
            // This requires host/cert thumbprint, domain\username, password
            RequiresServerCredentials = true;
        }

        /// <summary>
        /// Reusable method for displaying a list of agents
        /// </summary>
        /// <param name="agents"></param>
        public void DisplayAgents(AgentSummary[] agents)
        {
            // See if there are agents to show
            if ((agents == null) || (agents.Length == 0))
            {
                // ServerInfo may be null when neither a parser nor the state manager has server
                // information, and this line would then throw.
                Console.WriteLine("No machines are protected by the Rapid Recovery Core '{0}'", ServerInfo.Server);
            }

            else
            {
                var i = 0;
                Console.WriteLine("Found {0} machine(s):", agents.Length);
                Console.WriteLine();
                // Columns are right-aligned in widths of 4, 56 and 56.
                Console.WriteLine("{0,4}{1,56}{2,56}", string.Empty, "Host/Address", "ID");
                Console.WriteLine();
                foreach (var agentInfo in agents)
                {
                    // The row number printed here is the position in the sorted array, not
                    // AgentSummary.Number. Names are cut to 50 characters to fit the 56-wide
                    // column.
                    Console.WriteLine("{0,4}{1,56}{2,56}", i + 1, (agentInfo.DisplayName.Length > 50) ? agentInfo.DisplayName.Substring(0, 50) : agentInfo.DisplayName, agentInfo.Id);
                    i++;
                }
            }

            Console.WriteLine();
        }

        /// <summary>
        /// Lists the machines using the server information given on the command line
        /// </summary>
        public override void HandleCommand()
        {
            // Setup an InteractiveStateManager just to make setting up the connection info easier...
            var manager = new InteractiveStateManager(Parser.ServerInformation);

            AgentSummary[] agents = manager.GetAgents();

            DisplayAgents(agents);
        }

        /// <summary>
        /// Lists out all of the machines giving the display name (friendly) and id (GUID)
        /// </summary>
        public override void HandleInteractiveCommand()
        {
            // Make sure we have our information
            Console.WriteLine("Listing machines protected by the Rapid Recovery Core '{0}'", StateManager.ServerInformation.Server);
            Console.WriteLine();

            AgentSummary[] agents = StateManager.GetAgents();

            DisplayAgents(agents);
        }

    }
}
