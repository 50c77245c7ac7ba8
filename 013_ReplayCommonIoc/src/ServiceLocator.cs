/*
 * Static facade over CommonServiceLocator's global provider, which the static constructor points
 * at the default container; SetLocator swaps in a fixed locator.
 */
using CommonServiceLocator;

namespace Replay.Common.Ioc
{
    public static class ServiceLocator
    {
        static ServiceLocator()
        {
            SetDefaultLocator();
        }

        public static CommonServiceLocator.IServiceLocator Current
        {
            get { return CommonServiceLocator.ServiceLocator.Current; }
        }

        public static void SetLocator(IServiceLocator locator)
        {
            CommonServiceLocator.ServiceLocator.
                SetLocatorProvider(() => locator);
        }

        public static void SetDefaultLocator()
        {
            // The provider builds a new adapter per call, so it tracks Container.Current after a
            // refresh.
            CommonServiceLocator.ServiceLocator.
                SetLocatorProvider(() => Container.Current.CreateServiceLocator());
        }
    }
}
