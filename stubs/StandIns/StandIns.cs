// Starts a stand-in from the command line: the backup server with its data file, or the virtual disk driver's dispatcher with the driver's configuration.
using System;
using Replay.Core.Server;
using Replay.VirtualDiskDriver;

namespace Replay.StandIns
{
    public static class StandInsProgram
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 4 && args.Length <= 6 && args[0] == "backupserver")
            {
                BackupServer.Run(args[1], args[2], args[3], args.Length > 4 ? int.Parse(args[4]) : 8006, args.Length > 5 ? int.Parse(args[5]) : 8007);
                return 0;
            }

            if (args.Length == 2 && args[0] == "aavdisk")
            {
                VirtualDiskDispatcher.Run(args[1]);
                return 0;
            }

            Console.WriteLine("Usage: mono StandIns.exe backupserver DATA-FILE USER PASSWORD [PORT [DAEMON-PORT]]");
            Console.WriteLine("       mono StandIns.exe aavdisk AAVDISK-CONF");
            return 1;
        }
    }
}
