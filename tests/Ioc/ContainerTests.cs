using System.Linq;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.Ioc
{
    public class ContainerTests
    {
        public interface IWorker
        {
        }

        public class Store : IWorker
        {
        }

        public class Cache
        {
            public Cache(Store store)
            {
            }
        }

        public class Uploader : IWorker
        {
            public Uploader(Cache cache)
            {
            }
        }

        [Fact]
        public void ImplementationsAreListedWithTheImplementationsTheyDependOnThroughOtherComponents()
        {
            // The container reads the castle section of the configuration of the domain it runs in.
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(ListImplementationsWithTheirDependents);
            }
        }

        private static void ListImplementationsWithTheirDependents()
        {
            using (var container = Container.CreateNew())
            {
                container.RegisterComponent(typeof(Store), typeof(Store));
                container.RegisterComponent(typeof(Cache), typeof(Cache));
                container.RegisterComponent(typeof(Uploader), typeof(Uploader));

                var dependents = container.FindAllImplementationsOfWithDependents(typeof(IWorker));

                Assert.Equal(new[] { typeof(Store).FullName }, dependents[typeof(Uploader).FullName].ToArray());
                Assert.Empty(dependents[typeof(Store).FullName]);
            }
        }
    }
}
