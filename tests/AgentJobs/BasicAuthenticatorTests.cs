using System;
using System.Security.Authentication;
using Replay.Common.Ioc;
using Replay.ServiceHost.Contracts.Hosting;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class BasicAuthenticatorTests
    {
        [Fact]
        public void RootIsRefusedAndAnUnknownUserIsNotAuthenticated()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var authenticate = Container.Current.Resolve<IServiceHostAuthenticator>().Authenticator;

                    Assert.Throws<AuthenticationException>(() => authenticate(null, "root", "secret"));
                    Assert.False(authenticate(null, "user-" + Guid.NewGuid().ToString("N").Substring(0, 8), "secret"));
                });
            }
        }

        [Fact]
        public void AWrongPasswordIsNotAuthenticated()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var authenticate = Container.Current.Resolve<IServiceHostAuthenticator>().Authenticator;

                    Assert.False(authenticate(null, "nobody", "wrong password"));
                });
            }
        }
    }
}
