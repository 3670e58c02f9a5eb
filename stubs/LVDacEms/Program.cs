// Stand-in for the host program and its devices: the console program. `LVDacEms.exe PORT...`
// serves the acquisition service on every port, then reads commands from stdin (see Host.Usage)
// until end of input or `quit`.
using System;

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
            int[] ports = Array.ConvertAll(args, int.Parse);
            AcqService service = AcqService.Serve(ports);
            Console.WriteLine("serving " + AcqService.ObjectUri + " on port(s) " + string.Join(", ", ports));

            Host host = new Host(service, Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null && host.Execute(line))
            {
            }
            service.Close();
            return 0;
        }
    }
}
