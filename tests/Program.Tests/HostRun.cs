using System;
using System.IO;

namespace Program.Tests
{
    /** Runs FusionHost's command line in-process and keeps what it printed. */
    internal static class HostRun
    {
        private static readonly string gkBin = Path.GetDirectoryName(typeof(HostRun).Assembly.Location);

        internal static string Bin(string file) => Path.Combine(gkBin, file);

        internal static string Data(string part, string file) =>
            Path.GetFullPath(Path.Combine(gkBin, "../../../../data", part, file));

        internal static int Run(out string output, out string errors, params string[] args)
        {
            var o = new StringWriter();
            var e = new StringWriter();
            int code = FusionHost.Program.Run(args, o, e);
            output = o.ToString();
            errors = e.ToString();
            return code;
        }
    }
}
