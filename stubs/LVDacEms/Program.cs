// Stand-in for the host program and its devices: the console program. `LVDacEms.exe PORT...`
// serves the acquisition service on every port, then reads commands from stdin (see Host.Usage)
// until end of input or `quit`.
using System;
using System.Globalization;

namespace RaltaLia.LVDacEms
{
    /// <summary>
    /// The console program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Serves on the ports given, then runs the commands read from stdin.
        /// </summary>
        public static int Main(string[] args)
        {
            int[] ports = new int[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                if (!int.TryParse(args[i], NumberStyles.None, CultureInfo.InvariantCulture, out ports[i]) || ports[i] > 65535)
                {
                    Console.Error.WriteLine("usage: LVDacEms.exe PORT... (then commands on stdin)");
                    return 2;
                }
            }

            AcqService service = AcqService.Serve(ports);
            if (ports.Length == 0)
            {
                // The instrument's events call back into this process.
                AcqService.RegisterChannel("LVDacEmsHost.Callbacks", 0);
            }
            Console.WriteLine("serving " + AcqService.ObjectUri + " on port(s) " +
                (ports.Length == 0 ? "(none)" : string.Join(", ", ports)) + "; type help for the commands");

            Host host = new Host(service);
            string line;
            while ((line = Console.ReadLine()) != null && host.Execute(line))
            {
            }
            service.Close();
            return 0;
        }
    }
}
