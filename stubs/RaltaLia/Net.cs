// Stand-in for the vendor framework's TCP helpers (namespace RaltaLia.Net): reading the port of a
// remoting URI. Written from its callers in src/; not the vendor's code.

using System;
using System.Globalization;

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
        /// <exception cref="FormatException">The URI has no port.</exception>
        public static int ParseURIPort(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            string rest = uri;
            int scheme = rest.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                rest = rest.Substring(scheme + 3);
            }
            int slash = rest.IndexOf('/');
            if (slash >= 0)
            {
                rest = rest.Substring(0, slash);
            }
            int colon = rest.LastIndexOf(':');
            int port;
            if (colon < 0 || !int.TryParse(rest.Substring(colon + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port))
            {
                throw new FormatException("No port in the URI \"" + uri + "\".");
            }
            return port;
        }
    }
}
