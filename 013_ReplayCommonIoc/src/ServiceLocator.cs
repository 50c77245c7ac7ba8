using Microsoft.Practices.ServiceLocation;

namespace Replay.Common.Ioc
{
    public static class ServiceLocator
    {
        /// <summary>
        /// Runs on first use of this class, so the default provider is set before Current is read.
        /// </summary>
        static ServiceLocator()
        {
            SetDefaultLocator();
        }

        public static Microsoft.Practices.ServiceLocation.IServiceLocator Current
        {
            // Each read calls the provider, so with the default provider a new adapter is created
            // every time.
            get { return Microsoft.Practices.ServiceLocation.ServiceLocator.Current; }
        }

        public static void SetLocator(IServiceLocator locator)
        {
            // The same locator object is returned on each call.
            Microsoft.Practices.ServiceLocation.ServiceLocator.
                SetLocatorProvider(() => locator);
        }

        public static void SetDefaultLocator()
        {
            // Reads Container.Current on every call, so a RefreshConfigurations is picked up by
            // the next lookup.
            Microsoft.Practices.ServiceLocation.ServiceLocator.
                SetLocatorProvider(() => Container.Current.CreateServiceLocator());
        }
    }
}
