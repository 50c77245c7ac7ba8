namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// HTML pieces of the network configuration file: the header takes the title, each adapter
    /// table takes its heading, number, connection name and property rows.
    /// </summary>
    public static class NetworkConfigurationTemplate
    {
        public const string Header = "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\" />\n<title>{0}</title>\n</head>\n<body>\n<h1>{0}</h1>\n";

        public const string Property = "<tr><td>{0}</td><td>{1}</td></tr>\n";

        public const string AdaptorTable = "<h2>{0} {1}: {2}</h2>\n<table border=\"1\">\n{3}</table>\n";

        public const string Ending = "</body>\n</html>\n";
    }
}
