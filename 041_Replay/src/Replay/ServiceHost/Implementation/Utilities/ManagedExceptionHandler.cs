/*
 * Installs process-wide handlers that log unobserved task exceptions and unhandled app-domain
 * exceptions as fatal, then pass each event to an optional extra handler from the caller. Each
 * call adds another pair of handlers, so calling it twice logs every exception twice.
 */
using System;
using Replay.Logging;
using System.Threading.Tasks;

namespace Replay.ServiceHost.Implementation.Utilities
{
    public static class ManagedExceptionHandler
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        
        public static void RegisterUnobservedExceptionHandler(
            EventHandler<UnobservedTaskExceptionEventArgs> additionalUnobservedTaskExceptionHandler = null, 
            UnhandledExceptionEventHandler additionalUnhandledExceptionInAppDomainHandler = null)
        {
            // SetObserved runs first, so the extra handler receives args already marked observed.
            // This keeps the exception from escalating on runtimes configured to end the process
            // on unobserved task exceptions.
            TaskScheduler.UnobservedTaskException += (sender, args) =>
                                                     {
                                                         args.SetObserved();
                                                         _logger.FatalException(args.Exception,
                                                             "Unobserved exception thrown by task.");
                                                             
                                                             if (additionalUnobservedTaskExceptionHandler != null)
                                                         {
                                                             additionalUnobservedTaskExceptionHandler(sender, args);
                                                         }
                                                     };
                                                     
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
                                                          {
                                                              // ExceptionObject is typed object and may not be an
                                                              // Exception. In that case nothing is logged, but the
                                                              // extra handler still runs.
                                                              var ex = args.ExceptionObject as Exception;
                                                              if (ex != null)
                                                              {
                                                                  _logger.FatalException(ex, "Unhandled exception thrown by service.");
                                                              }
                                                              
                                                              // The extra handler runs after logging, so the fatal
                                                              // entry is written even if this handler throws.
                                                              if (additionalUnhandledExceptionInAppDomainHandler != null)
                                                              {
                                                                  additionalUnhandledExceptionInAppDomainHandler(sender, args);
                                                              }
                                                          };
        }
    }
}
