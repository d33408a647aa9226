using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using PCSHarness;
using Xunit;

namespace Program.Tests
{
    // PCSAuto (007) run as Fusion starts it: `mono PCSAuto.exe <parameter file>`; the configurator sessions through stubs/PCSHarness.
    public class PCSAutoTests
    {
        private static readonly string sExe = HostRun.Exe("007_PCSAuto", "PCSAuto.exe");

        private static string NewDir(string name)
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "pcs_" + name + "_" + Guid.NewGuid().ToString("N"))).FullName;
        }

        // The configuration file and its check file PCSdcf.dat (the SHA-256 of the configuration).
        private static string WriteConfig(string dir, string serviceUrl)
        {
            string config = Path.Combine(dir, "pcs.config");
            File.WriteAllText(config, "{\"ServiceUrl\":\"" + serviceUrl + "\",\"ItemTypes\":[\"Base\",\"Wall\"],\"Switches\":{\"BASE600\":\"BASE600-V2\"}}");
            using (SHA256 sha = SHA256.Create())
            {
                File.WriteAllText(Path.Combine(dir, "PCSdcf.dat"), string.Concat(sha.ComputeHash(File.ReadAllBytes(config)).Select(b => b.ToString("x2"))));
            }
            return config;
        }

        // The host's parameter file (13 lines, README 007) of a run under the live parent.
        private static string WriteParameters(string dir, Process parent, string config, string isTempForChecking, string key)
        {
            string parameters = Path.Combine(dir, "params.txt");
            File.WriteAllLines(parameters, new[]
            {
                parent.Id.ToString("x"), "1f2e", "Fusion", "en-GB", dir + "/", dir + "/", config, "False", "http://127.0.0.1:1/", isTempForChecking, key, "0", "True"
            });
            return parameters;
        }

        private static Process Start(string fileName, string arguments, string dir, string postLog = null)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, WorkingDirectory = dir, RedirectStandardOutput = true };
            if (postLog != null)
            {
                info.EnvironmentVariables["PCS_POSTLOG"] = postLog;
            }
            Process process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            return process;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void CrashReportLaunchHandsTheCrashDataToTheHandler()
        {
            string dir = NewDir("crash");
            string errData = Path.Combine(dir, "errData.txt");
            File.WriteAllLines(errData, new[]
            {
                "4242", "Fusion", "/opt/fusion/Fusion.exe", "7.1.0", "LIC-42", dir, dir + "/user.pref", dir + "/catlib.cat",
                HostRun.Data("007", "crashhandler.sh"), "False", dir + "/machine.txt", "2", dir + "/room.kit", dir + "/dump.txt", dir + "/actions.log"
            });

            Process pcsAuto = Start("mono", "\"" + sExe + "\" \"" + errData + "\"", dir);
            Assert.True(pcsAuto.WaitForExit(30000));

            Assert.Equal(0, pcsAuto.ExitCode);
            string received = Path.Combine(dir, "handler-input.xml");
            Assert.True(WaitFor(() => File.Exists(received) && File.ReadAllText(received).EndsWith("</ErrorReportingData>")));
            string data = File.ReadAllText(received);
            Assert.Contains("<CrashProcessID>4242</CrashProcessID>", data);
            Assert.Contains("<ApplicationPath>/opt/fusion/Fusion.exe</ApplicationPath>", data);
            foreach (string file in new[] { "user.pref", "catlib.cat", "machine.txt", "actions.log", "room.kit", "dump.txt" })
            {
                Assert.Contains("Name=\"" + file + "\"", data);
            }
            Assert.True(int.Parse(File.ReadAllText(Path.Combine(dir, "processID.txt"))) > 0);
        }

        [Fact]
        public void LicenceCheckRunIsRefusedAndWithoutAKeyMakesNoLicenceCall()
        {
            foreach (string key in new[] { "KEY-1234", "" })
            {
                string dir = NewDir("A2");
                string config = WriteConfig(dir, "http://127.0.0.1:1/");
                string postLog = Path.Combine(dir, "post.log");
                Process parent = Start("sleep", "60", dir);
                string parameters = WriteParameters(dir, parent, config, "True", key);

                Process pcsAuto = Start("mono", "\"" + sExe + "\" \"" + parameters + "\"", dir, postLog);
                if (key != "")
                {
                    Assert.True(pcsAuto.WaitForExit(30000));
                    Assert.Equal(-107, (sbyte)pcsAuto.ExitCode);
                    Assert.Equal("Result:Failed", File.ReadAllText(Path.Combine(dir, "CoreData.txt")).Trim());
                    // the host gets the StartUp notice under the registered message, not message 0
                    string[] notice = File.ReadAllLines(postLog).Single().Split(' ');
                    Assert.Equal(new[] { "1f2e", "0" }, new[] { notice[0], notice[2] });
                    Assert.True(Convert.ToInt32(notice[1], 16) >= 0xC000);
                }
                else
                {
                    // no licence call: the check-mode container starts (StartUp only) and no CoreData.txt is written
                    Assert.True(WaitFor(() => File.Exists(postLog) && File.ReadAllText(postLog).Length > 0));
                    parent.Kill();
                    Assert.True(pcsAuto.WaitForExit(30000));
                    Assert.False(File.Exists(Path.Combine(dir, "CoreData.txt")));
                    Assert.All(File.ReadAllLines(postLog), line => Assert.Equal("0", line.Split(' ')[2]));
                }
                if (!parent.HasExited)
                {
                    parent.Kill();
                }
            }
        }

        [Fact]
        public void ConfigFileNotMatchingItsCheckFileEndsTheRun()
        {
            string dir = NewDir("cfg");
            string config = WriteConfig(dir, "http://127.0.0.1:1/");
            File.AppendAllText(config, " ");
            Process parent = Start("sleep", "60", dir);
            string parameters = WriteParameters(dir, parent, config, "False", "");

            Process pcsAuto = Start("mono", "\"" + sExe + "\" \"" + parameters + "\"", dir);
            Assert.True(pcsAuto.WaitForExit(30000));
            parent.Kill();

            Assert.Equal(-103, (sbyte)pcsAuto.ExitCode);
            Assert.Equal("Invalid config file", File.ReadAllText(Path.Combine(dir, "PCSAuto.err.log")).Trim());
        }

        // The host's commands through stubs/PCSHarness, with a local server for textures and the internet test.
        private static (List<string> Messages, int ExitCode, string Dir, List<string> Served) RunHarness(string script)
        {
            string url = "http://127.0.0.1:" + HostRun.FreePort() + "/";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            List<string> requests = new List<string>();
            Thread serving = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = server.GetContext();
                        lock (requests)
                        {
                            requests.Add(context.Request.Url.AbsolutePath);
                        }
                        byte[] body = System.Text.Encoding.ASCII.GetBytes("texture of " + context.Request.Url.AbsolutePath);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true };
            serving.Start();
            try
            {
                string dir = NewDir("session");
                WriteConfig(dir, url);
                int exitCode;
                List<string> messages = Harness.Run(sExe, dir, File.ReadAllLines(HostRun.Data("007", script)), url, out exitCode);
                return (messages, exitCode, dir, requests);
            }
            finally
            {
                server.Stop();
            }
        }

        private static List<string> Payloads(List<string> messages, string task)
        {
            return messages.Where(m => m.StartsWith(task + " ")).Select(m => m.Substring(task.Length + 1)).ToList();
        }

        [Fact]
        public void ConfiguratorSessionAnswersTheHostWindow()
        {
            var run = RunHarness("a3.txt");
            List<string> messages = run.Messages;

            Assert.Equal(0, run.ExitCode);
            Assert.Single(Payloads(messages, "StartUp"));
            Assert.Equal("D1", Payloads(messages, "SuccessfulOpenDocument").Single());
            Assert.Equal("{\"Item1\":\"D1-1\",\"Item2\":1}", Payloads(messages, "ProductSyncComplete").Single());
            string texture = Path.Combine(run.Dir, "temp", "BASE600.png");
            Assert.Contains("/textures/BASE600.png", run.Served);
            Assert.Equal("texture of /textures/BASE600.png", File.ReadAllText(texture));
            Assert.Contains("\\\"url\\\":\\\"" + texture + "\\\"", Payloads(messages, "GotGraphicalAsset2").Single());
            Assert.Equal("[{\"SessionID\":\"S1\",\"Status\":1}]", Payloads(messages, "SwitchItemProducts").Single());
            Assert.StartsWith("[{\"SessionID\":\"S1\",\"Status\":1,\"SubStatus\":0,\"To\":{\"SessionId\":\"S1\",\"UUID\":\"U1\",\"Code\":\"BASE600-V2\"", Payloads(messages, "GotChangedProducts2").Single());
            string report = Payloads(messages, "ReportCompleted").Single();
            Assert.Contains("{\"ProductUID\":\"U1\",\"Price\":250.5,", report);
            Assert.Contains("\"OrderCode\":\"BASE600-V2\"", report);
            Assert.Contains("\"Name\":\"Base unit 600\"", report);
            Assert.Contains("\"Catalogs\":\"CAT1\"", report);
            Assert.StartsWith("{\"Item1\":true,\"Item2\":[{\"SessionId\":\"S1\",\"UUID\":\"U1\",\"Code\":\"BASE600-V2\"", Payloads(messages, "SearchedProductsReturned").Single());
            Assert.Equal("{\"Success\":true,\"Id\":\"pref-1\"}", Payloads(messages, "PreferenceCreated").Single());
            Assert.Equal("{\"Success\":true,\"Value\":\"compact\"}", Payloads(messages, "PreferenceGotten").Single());
            List<string> states = Payloads(messages, "UpdateDocState");
            Assert.Equal(2, states.Count);
            Assert.StartsWith("[{\"SessionId\":\"S1\",\"UUID\":\"U1\",\"Code\":\"BASE600\",", states[0]);
            Assert.Equal("[]", states[1]);
        }

        [Fact]
        public void DocumentsWaitForTheViewAndProductMessagesForTheFocusedDocument()
        {
            var run = RunHarness("queue.txt");
            List<string> messages = run.Messages;

            Assert.Equal(0, run.ExitCode);
            // the document opened before the configuration view was ready is synchronised only once it is
            Assert.True(messages.FindIndex(m => m.StartsWith("ItemTypeForSync ")) < messages.IndexOf("SuccessfulOpenDocument D1"));
            // D1's product added while D2 opened is synchronised only after D1 is focused again
            Assert.True(messages.FindIndex(m => m.StartsWith("PreferenceGotten ")) < messages.FindIndex(m => m.Contains("\"Item1\":\"D1-2\"")));
        }

        [Fact]
        public void UndoAndRedoFollowTheDocumentsStacks()
        {
            var run = RunHarness("undo.txt");
            List<string> messages = run.Messages;

            Assert.Equal(0, run.ExitCode);
            string u1 = "[{\"SessionId\":\"S1\",\"UUID\":\"U1\",\"Code\":\"BASE600\"}]";
            // the add after the redo emptied the redo stack: the redo of D1-2 made no change;
            // the undo of D1-1, under D1-3 and D1-4, walked down to it and emptied the document;
            // the undo and redo of D1-2, on neither stack, left them as they were: D1-1 was undone and redone
            Assert.Equal(new[] { u1, "[]", u1, "[]", u1 }, Payloads(messages, "UpdateDocState"));
            Assert.True(messages.FindIndex(m => m.Contains("\"Item1\":\"D1-4\"")) < messages.FindLastIndex(m => m.StartsWith("UpdateDocState ")));
        }
    }
}
