// Stand-in for the vendor framework's TCP helpers (namespace RaltaLia.Net): reading the port of a
// remoting URI. Written from its callers in src/; not the vendor's code.

using System;

namespace RaltaLia.Net
{
    /// <summary>
    /// TCP remoting helpers.
    /// </summary>
    public static class LVTcpBase
    {
        /// <summary>
        /// The port of a URI such as "tcp://host:port/object.rem".
        /// </summary>
        public static int ParseURIPort(string uri)
        {
            return new Uri(uri).Port;
        }
    }
}
