/*
 * Status is None when uncached, NotExecuted when cached, Running after a timeout, Done when
 * freshly finished.
 */
namespace ServiceHost.InMemoryHosting.AsyncCachedExecution
{
    public enum ManagementMethodExecutionStatus
    {
        None,

        NotExecuted,

        Running,

        Done,
    }
}
