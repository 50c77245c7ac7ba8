using System;
using Replay.Common.Contracts.ApplicationId;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class ApplicationIdManagementTests
    {
        [Fact]
        public void TheIdStaysTheSameAcrossReadsAndRestartsUntilItIsChanged()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var management = Container.Current.Resolve<IApplicationIdManagement>();
                    var id = management.GetId();
                    Assert.NotEqual(Guid.Empty, id);
                    Assert.Equal(id, management.GetId());
                    AppDomain.CurrentDomain.SetData("id", id);
                });

                using (var restarted = agent.Restart())
                {
                    restarted.SetData("id", agent.GetData("id"));
                    restarted.Run(() =>
                    {
                        var id = (Guid)AppDomain.CurrentDomain.GetData("id");
                        var management = Container.Current.Resolve<IApplicationIdManagement>();
                        Assert.Equal(id, management.GetId());

                        var newId = Guid.NewGuid();
                        Container.Current.Resolve<IApplicationIdService>().ChangeId(newId);
                        Assert.Equal(newId, management.GetId());
                    });
                }
            }
        }
    }
}
