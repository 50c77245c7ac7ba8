using System;
using Castle.DynamicProxy;

namespace Replay.Tests.AgentJobs
{
    /// <summary>
    /// An object of an interface that answers each call with what the given function returns, or,
    /// where it returns null, with another such object for an interface and a default value else.
    /// </summary>
    internal sealed class Fake : IInterceptor
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();
        private readonly Func<IInvocation, object> _answer;

        private Fake(Func<IInvocation, object> answer)
        {
            _answer = answer;
        }

        public static T Of<T>(Func<IInvocation, object> answer = null) where T : class
        {
            return (T)Of(typeof(T), answer ?? (invocation => null));
        }

        private static object Of(Type type, Func<IInvocation, object> answer)
        {
            return Generator.CreateInterfaceProxyWithoutTarget(type, new Fake(answer));
        }

        public void Intercept(IInvocation invocation)
        {
            var type = invocation.Method.ReturnType;
            invocation.ReturnValue = _answer(invocation)
                ?? (type.IsInterface ? Of(type, _answer) : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
        }
    }
}
