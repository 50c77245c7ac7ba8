using System;
using System.IO;

namespace Replay.Quanevex.Handlers
{
	public class HelpHandler : CommandHandler
	{
		public HelpHandler( InteractiveStateManager manager )
			: base( manager )
		{}

		public override void HandleInteractiveCommand()
		{
			// Relative path, so it is resolved against the process's current directory.
			Console.WriteLine( File.ReadAllText( "interactivehelp.txt" ) );
		}
	}
}
