// Starts a stand-in from the command line: the backup server with its data file, the virtual disk driver's dispatcher with the driver's configuration, or the cloud storage service with its folder.
using System;
using Cloud.DRaaS.StorageService;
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

            if (args.Length >= 2 && args.Length <= 3 && args[0] == "cloudstorage")
            {
                CloudStorageService.Run(args[1], args.Length > 2 ? int.Parse(args[2]) : 0);
                return 0;
            }

            Console.WriteLine("Usage: mono StandIns.exe backupserver DATA-FILE USER PASSWORD [PORT [DAEMON-PORT]]");
            Console.WriteLine("       mono StandIns.exe aavdisk AAVDISK-CONF");
            Console.WriteLine("       mono StandIns.exe cloudstorage FOLDER [PORT]");
            return 1;
        }
    }
}
