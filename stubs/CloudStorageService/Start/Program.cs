// Start of the cloud storage service's stand-in (../CloudStorageService.cs, in the library): serves a folder until Ctrl+C.
using System;
using System.Threading;

namespace Cloud.DRaaS.StorageService
{
    public static class Program
    {
        /// <summary>
        /// mono CloudStorageService.exe FOLDER [PORT]: the folder keeps the files and the service's
        /// certificate; with no port a free one is taken.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: mono CloudStorageService.exe FOLDER [PORT]");
                return 1;
            }

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (var service = new CloudStorageService(args[0]))
            {
                var port = service.Start(args.Length > 1 ? int.Parse(args[1]) : 0);
                Console.WriteLine("Serving https://127.0.0.1:{0}{1}", port, CloudStorageService.BasePath.TrimEnd('/'));
                Console.WriteLine("Its certificate, for its clients to trust: cert-sync --user {0}", service.CertificatePath);
                stop.WaitOne();
            }

            return 0;
        }
    }
}
