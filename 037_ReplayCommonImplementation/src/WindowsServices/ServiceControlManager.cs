using Replay.Common.Contracts.Win32Api;
using Replay.Logging;
using System;
using System.Linq;
using System.ServiceProcess;
using Replay.Common.Contracts.WindowsServices;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.WindowsServices
{
    /// <summary>
    /// Allows to retrieve the Services and Drivers in the system.
    /// </summary>
    public class ServiceControlManager : IServiceControlManager
    {
        #region Static fields

        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #endregion

        #region Instance fields

        private IWin32 _win32;

        #endregion

        #region Constructors And Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceControlManager"/> class.
        /// </summary>
        public ServiceControlManager(IWin32 win32)
        {
            _win32 = win32;
        }


        #endregion
        #region Public Methods And Operators

        /// <summary>
        /// open service, but not raise an exception if service not exists
        /// </summary>
        /// <param name="serviceName">name of service</param>
        /// <returns>instance or null</returns>
        public IWindowsService TryOpenService(string serviceName)
        {
            // Any exception from OpenService, not only a missing service, comes back as null.
            _logger.Trace("Trying to open service '{0}'", serviceName);
            try
            {
                var service = OpenService(serviceName);
                _logger.Trace("Try succeeded");
                return service;
            }
            catch
            {
                _logger.Trace("Try failed");
                return null;
            }
        }

        /// <summary>
        /// Open the specified service.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        /// <returns></returns>
        public IWindowsService OpenService(string serviceName)
        {
            _logger.Trace("Opening service '{0}'", serviceName);
            // Devices and services are matched by name, ignoring case. SingleOrDefault throws if
            // more than one entry matches, and TryOpenService turns that into null.
            var service =
                ServiceController.GetDevices().Union(ServiceController.GetServices()).SingleOrDefault(
                    x => string.Equals(x.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            if (service == null)
            {
                // A name with no match throws ArgumentException naming serviceName.
                throw new ArgumentException(WindowsServecesLocalization.TheSpecifiedServiceNameWasntFouned, "serviceName");
            }
            return new WindowsService(service, _win32);
        }

        #endregion
    }
}
