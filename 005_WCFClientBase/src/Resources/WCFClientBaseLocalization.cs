namespace WCFClient.Contracts.Resources
{
    /// <summary>
    /// The texts of the client base's exceptions.
    /// </summary>
    public static class WCFClientBaseLocalization
    {
        public static string InvalidMethodExceptionString
        {
            get { return "The HTTP method is not valid for this call."; }
        }

        public static string TheConnectionWasRefusedByTheRemoteMachineExceptionString
        {
            get { return "The connection was refused by the remote machine."; }
        }

        public static string TheRemoteMachineIsDownOrUnreachableExceptionString
        {
            get { return "The remote machine is down or unreachable."; }
        }

        public static string TheSpecifiedHostNameCouldNotBeFoundExceptionString
        {
            get { return "The specified host name could not be found."; }
        }
    }
}
