using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Program.Tests
{
    /** Runs FusionHost's command line in-process (keeping what it printed) or in a process of its own; the repo's files. */
    internal static class HostRun
    {
        private static readonly string gkBin = Path.GetDirectoryName(typeof(HostRun).Assembly.Location);

        /** The repo (tests/Program.Tests/bin/<configuration>/net48 up). */
        internal static readonly string Root = Path.GetFullPath(Path.Combine(gkBin, "../../../../.."));

        internal static string Bin(string file) => Path.Combine(gkBin, file);

        internal static string Data(string part, string file) => Path.Combine(Root, "tests", "data", part, file);

        /** A file of a project's build output in the tests' configuration. */
        internal static string Exe(string project, string file) =>
            Path.Combine(Root, project, "bin", new DirectoryInfo(gkBin).Parent.Name, "net48", file);

        /** A TCP port free on this machine, for a local server. */
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        internal static int Run(out string output, out string errors, params string[] args)
        {
            var o = new StringWriter();
            var e = new StringWriter();
            int code = FusionHost.Program.Run(args, o, e);
            output = o.ToString();
            errors = e.ToString();
            return code;
        }

        /** FusionHost's command line for a process of its own, run in a folder that is also the user's ($FUSION_HOME). */
        internal static ProcessStartInfo Process(string folder, params string[] args)
        {
            var start = new ProcessStartInfo("mono", string.Join(" ", new[] { Bin("FusionHost.exe") }.Concat(args).Select(a => "\"" + a + "\""))) {
                UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = folder
            };
            start.EnvironmentVariables["FUSION_HOME"] = folder;
            return start;
        }
    }
}
