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
			// Read from the executable's folder, not the current working directory.
			Console.WriteLine( File.ReadAllText( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "interactivehelp.txt" ) ) );
		}
	}
}
