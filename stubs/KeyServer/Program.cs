// Stand-in for the KeyServer back-office server: the console entry point.
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace KeyServerStandIn
{
    public static class Program
    {
        /// <summary>
        /// KeyServer [port] [seed file]: serves on 127.0.0.1 (port 2445 by default) until a line
        /// "quit" is read on standard input, or, when standard input is closed, until killed.
        /// </summary>
        public static int Main(string[] args)
        {
            int port = 2445;
            if (args.Length > 0 && !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out port))
            {
                Console.Error.WriteLine("usage: KeyServer [port] [seed file]");
                return 2;
            }
            string seed = args.Length > 1 ? args[1] : DefaultSeedPath;

            var server = new Server(seed);
            server.Start(port);
            Console.WriteLine("KeyServer stand-in listening on http://127.0.0.1:" + port.ToString(CultureInfo.InvariantCulture) + "/soap/ikeyserver");

            string line;
            while ((line = Console.ReadLine()) != null)
                if (line.Trim() == "quit") break;
            if (line == null)
                Thread.Sleep(Timeout.Infinite);   // no console (started in the background): serve until killed
            server.Stop();
            return 0;
        }

        /// <summary>The seed file that is copied next to the program (CodeBase, so a shadow copy still finds it).</summary>
        public static string DefaultSeedPath
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath), "seed.xml"); }
        }
    }
}
