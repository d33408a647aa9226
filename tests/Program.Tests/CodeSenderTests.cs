using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Program.Tests
{
    // S1: RenreRix.exe started as the host starts it (one comma-separated argument, a live parent PID), against the
    // design API stand-in stubs/DesignApi; google.com is pointed at 127.0.0.1 through a private hosts file.
    public class CodeSenderTests
    {

        [Fact]
        public void UploadsDesignThenItemsAndUser_WrongPasswordSendsNothing()
        {
            string dir = Path.Combine(Path.GetTempPath(), "S1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "hosts"), "127.0.0.1 localhost\n127.0.0.1 google.com\n");
            string url = "http://127.0.0.1:" + HostRun.FreePort() + "/api/";
            string record = Path.Combine(dir, "requests.txt");
            Process api = Start("mono", HostRun.Exe("stubs/DesignApi", "DesignApi.exe") + " " + url + " user secret " + record, null, true);
            try
            {
                Assert.StartsWith("Listening", api.StandardOutput.ReadLine());

                // Wrong password: refused at start and again at a timer tick; only the logins reach the server, the file stays.
                string data = Drop(dir, "refused", "K1_design.data");
                RunUntil(dir, "refused", data, url, "wrong", l => Count(l, "New token invalid") >= 3);
                Assert.NotEmpty(Records(record));
                Assert.All(Records(record), r => Assert.Equal("POST\t/api/Auth\t\t{\"id\":\"user\",\"password\":\"wrong\"}", r));
                Assert.True(File.Exists(Path.Combine(data, "K1_design.data")));
                File.Delete(record);

                // The design, its items (PATCHed: the design is held) and the user file dropped together, picked up by the
                // timer: sent in name order.
                data = Drop(dir, "sent");
                bool dropped = false;
                string log = RunUntil(dir, "sent", data, url, "secret", l =>
                {
                    if (!dropped && l.Contains("No files found to send"))
                    {
                        Drop(dir, "sent", "K1_design.data", "K1_items.data", "K1_user.data");
                        dropped = true;
                    }
                    return Count(l, "Server response OK") >= 3;
                });
                string[] r7 = Records(record);
                Assert.Equal("POST\t/api/Auth\t\t{\"id\":\"user\",\"password\":\"secret\"}", r7[0]);
                string bearer = r7[1].Split('\t')[2];
                Assert.StartsWith("Bearer ", bearer);
                string get = "GET\t/api/v1/Design/K1\t" + bearer + "\t";
                Assert.Equal(new[] {
                        get, "POST\t/api/v1/Design\t" + bearer + "\t{\"name\":\"K1\", \"customer\":\"Smith\",\"rooms\":1}",
                        get, "PATCH\t/api/v1/Design/Items\t" + bearer + "\t{\"design\":\"K1\",\"items\":\"[{\\\"code\\\":\\\"DS-10\\\",\\\"qty\\\":2}]\"}",
                        get, "POST\t/api/v1/Design/Users\t" + bearer + "\t{\"design\":\"K1\",\"user\":\"jdoe\"}" },
                    r7.Skip(1));
                Assert.Empty(Directory.GetFiles(data));
                Assert.Equal(1, Count(log, "Searching for existing token"));
                Assert.DoesNotContain("Server exception", log);

                // The service refuses the upload: the file is kept and tried again at the next tick; the host ends first, so
                // the file goes back to the data folder and the next start sends it.
                File.WriteAllText(record + ".refuse", String.Empty);
                data = Drop(dir, "kept", "K1_user.data");
                RunUntil(dir, "kept", data, url, "secret", l => Count(l, "Server response error") >= 2);
                Assert.True(File.Exists(Path.Combine(data, "K1_user.data")));
                File.Delete(record + ".refuse");
                RunUntil(dir, "kept", data, url, "secret", l => Count(l, "Server response OK") >= 1);
                Assert.Empty(Directory.GetFiles(data));
                Assert.StartsWith("POST\t/api/v1/Design/Users\tBearer ", Records(record).Last());
                Assert.EndsWith("\t{\"design\":\"K1\",\"user\":\"jdoe\"}", Records(record).Last());
                Directory.Delete(dir, true);
            }
            finally
            {
                api.Kill();
            }
        }

        // Runs RenreRix under a live parent (sleep) until the log satisfies done (bounded), then ends the parent.
        private static string RunUntil(string dir, string name, string data, string url, string password, Func<string, bool> done)
        {
            string home = Path.Combine(dir, name + "_home");
            Process parent = Start("sleep", "60", null, false);
            string arg = data + Path.DirectorySeparatorChar + "," + parent.Id.ToString("x") + ",v1,500,user," + password + "," + url;
            string display = String.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")) ? "xvfb-run -a " : "";
            Process sender = Start("unshare", "--mount sh -c 'mount --bind \"$0\" /etc/hosts && exec " + display + "mono \"$1\" \"$2\"' " +
                                   Path.Combine(dir, "hosts") + " " + HostRun.Exe("004_CodeSender", "RenreRix.exe") + " '" + arg + "'", home, false);
            string log = String.Empty;
            for (DateTime end = DateTime.Now.AddSeconds(25); DateTime.Now < end && !done(log); Thread.Sleep(200))
            {
                string[] logs = Directory.Exists(Path.Combine(home, ".local/share/RenreRix"))
                    ? Directory.GetFiles(Path.Combine(home, ".local/share/RenreRix"), "renreRix*.log") : new string[0];
                log = logs.Length == 1 ? File.ReadAllText(logs[0]) : String.Empty;
            }
            parent.Kill();
            if (!sender.WaitForExit(10000))
            {
                sender.Kill();
            }
            Assert.True(done(log), log);
            return log;
        }

        private static string Drop(string dir, string name, params string[] files)
        {
            string data = Directory.CreateDirectory(Path.Combine(dir, name)).FullName;
            foreach (string file in files)
            {
                File.Copy(HostRun.Data("004", file), Path.Combine(dir, file));
                File.Move(Path.Combine(dir, file), Path.Combine(data, file));
            }
            return data;
        }

        private static int Count(string text, string line)
        {
            return text.Split('\n').Count(x => x.Contains(line));
        }

        private static string[] Records(string record)
        {
            return File.Exists(record) ? File.ReadAllLines(record) : new string[0];
        }

        private static Process Start(string file, string args, string home, bool redirect)
        {
            var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = redirect };
            if (home != null)
            {
                info.EnvironmentVariables["HOME"] = home;
            }
            return Process.Start(info);
        }
    }
}
