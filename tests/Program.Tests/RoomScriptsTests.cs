using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /** The first room scripts (003 M7-M9) run by FusionHost on tests/data/003/room.json. */
    public class RoomScriptsTests
    {
        private static readonly string gkScripts = HostRun.Bin("Zensania.Room.Scripts.dll");

        private static JArray RunOnRoom(string entry, params string[] more)
        {
            string saved = Path.Combine(Path.GetTempPath(), "m-" + Guid.NewGuid() + ".json");
            var args = new System.Collections.Generic.List<string> { gkScripts, entry, HostRun.Data("003", "room.json"), "--out", saved };
            args.AddRange(more);
            Assert.Equal(0, HostRun.Run(out string output, out string errors, args.ToArray()));
            Assert.Equal(entry + " returned True", output.Trim());
            JArray objects = (JArray)JObject.Parse(File.ReadAllText(saved))["Room"]["Objects"];
            File.Delete(saved);
            return objects;
        }

        [Fact]
        public void ModifyLengthSetsTheParentsLengthTo1200()
        {
            JArray objects = RunOnRoom("ModifyLength", "--object", "2", "--modifier-type", "1");
            Assert.Equal(1200.0, (double)objects[0]["X"]);
            Assert.Equal(560.0, (double)objects[0]["Y"]);
            Assert.Equal(720.0, (double)objects[0]["Z"]);
            Assert.Equal(128.0, (double)objects[1]["X"]);
        }

        [Fact]
        public void TestRmObjectLeavesEveryIsInternalAsItWas()
        {
            JArray objects = RunOnRoom("TestRmObject");
            Assert.Equal(new[] { false, false, true, false }, new[] {
                (bool)objects[0]["IsInternal"], (bool)objects[1]["IsInternal"], (bool)objects[2]["IsInternal"], (bool)objects[3]["IsInternal"] });
        }

        [Fact]
        public void ExportPrintAreasWritesItsExportsWhereItNamesThem()
        {
            string folder = Path.Combine(Path.GetTempPath(), "m8-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try {
                RunOnRoom("ExportPrintAreas");
                string exports = Path.Combine(folder, "C:", "Exports");
                Assert.Equal(new byte[] { (byte)'B', (byte)'M' }, Head(Path.Combine(exports, "ExportTwoPrintAreas", "TestRoom_Plan.BMP"), 2));
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, Head(Path.Combine(exports, "ExportWrongPrintAreas", "TestRoom_Plan.JPEG"), 2));
                Assert.Equal(new byte[] { (byte)'%', (byte)'P', (byte)'D', (byte)'F' }, Head(Path.Combine(exports, "ExportAllWrongPrintAreas", "TestRoom_Plan.PDF"), 4));
                Assert.True(File.Exists(Path.Combine(exports, "ExportNothing", "TestRoom_Plan.PNG")));
                Assert.True(File.Exists(Path.Combine(exports, "ExportEntireView", "TestRoom_Plan.PNG")));
            } finally {
                Directory.SetCurrentDirectory(previous);
                Directory.Delete(folder, true);
            }
        }

        /**
         * Runs an entry of a 003 script assembly on a model file with $FUSION_HOME at a copy of tests/data/003/home;
         * the saved model with "Home" (the copy) and "Output" (what FusionHost printed).
         */
        private static JObject RunScript(string assembly, string entry, string model, params string[] more)
        {
            string home = CopyHome();
            string saved = Path.Combine(home, "saved.json");
            var args = new System.Collections.Generic.List<string> { HostRun.Bin(assembly), entry, HostRun.Data("003", model), "--out", saved };
            args.AddRange(more);
            Environment.SetEnvironmentVariable("FUSION_HOME", home);
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(home);
            try {
                Assert.Equal(0, HostRun.Run(out string output, out string errors, args.ToArray()));
                JObject result = JObject.Parse(File.ReadAllText(saved));
                result["Home"] = home;
                result["Output"] = output;
                return result;
            } finally {
                Directory.SetCurrentDirectory(previous);
                Environment.SetEnvironmentVariable("FUSION_HOME", null);
            }
        }

        [Fact]
        public void EcoTaxReplacesTheSubItemsOfAResizedObjectWithItsEcoParticipation()
        {
            JObject result = RunScript("EcoTaxChangedEvent.dll", "EcoTaxChangedEvent", "ecotax.json");
            Assert.EndsWith("returned True", ((string)result["Output"]).Trim());
            JArray objects = (JArray)result["Room"]["Objects"];
            Assert.Equal(2, objects.Count);
            Assert.Equal("800_560_720", (string)objects[0]["GenTexts"]["-10000000"]);
            Assert.Equal("20", (string)objects[0]["GenTexts"]["300"]);
            Assert.Equal("06017010260", (string)objects[1]["Name"]);
            Assert.Equal(1, (int)objects[1]["Parent"]);
            Assert.Equal("06017010260 Eco-part 20-30 kg", (string)objects[1]["Description"]);
            Assert.Equal(12, (int)objects[1]["RetailPrice"]);
            Assert.Equal(2, (int)objects[1]["VATCategory"]);
        }

        [Fact]
        public void SolveTraExportWritesTheTwoCsvsAndAGeometryFilePerDrawnUnit()
        {
            JObject result = RunScript("SolveTraExport.dll", "SolveTraExport", "solvetra.json");
            Assert.EndsWith("returned True", ((string)result["Output"]).Trim());
            string folder = Path.Combine((string)result["Home"], "Exports", "Kitchen");
            Assert.Empty((JArray)result["Room"]["Objects"]);
            Assert.Equal(new[] { "B600#2D.obj", "Kitchen_Products.csv", "Kitchen_UIMenuStructure.csv" },
                Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray());
            string[] products = File.ReadAllLines(Path.Combine(folder, "Kitchen_Products.csv"));
            Assert.Equal("1_1,B600#2D,B600/D,B600D,\"Base 600, drawers\",Base unit 600 with 3 drawers,,Standard,250.5,Yes,600,560,720,B600#2D,0,", products[1]);
            Assert.Equal("1_1,VASE,VASE,VASE,Vase,,,DesignArtifact,,No,100,100,250,VASE,0,", products[2]);
            Assert.Equal("1_1,1_0,Drawers,1_1", File.ReadAllLines(Path.Combine(folder, "Kitchen_UIMenuStructure.csv"))[2]);
        }

        /** A copy of tests/data/003/home (the user's folders of the stand-in host). */
        private static string CopyHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "fh-" + Guid.NewGuid());
            foreach (string file in Directory.GetFiles(HostRun.Data("003", "home"), "*", SearchOption.AllDirectories)) {
                string copy = Path.Combine(home, file.Substring(HostRun.Data("003", "home").Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return home;
        }

        [Fact]
        public void KBBPostsTheOrderAndPlanKeepsTheJobNumberAndOpensThePortal()
        {
            string home = CopyHome();
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/Uploads/Uploader1.ashx";
            listener.Stop();
            File.WriteAllText(Path.Combine(home, "Preferences", "KBBIntegration.ini"),
                "[Login]\r\nUsername=kbbuser\r\nPassword=secret\r\n[Path]\r\nURL=" + url + "\r\nImageURL=" + url + "\r\n");
            File.WriteAllText(Path.Combine(home, "users.txt"), "kbbuser:secret\n");
            var server = new KBBServer.KbbServer(new Uri(url).Port, Path.Combine(home, "store"), Path.Combine(home, "users.txt"));
            server.Start();
            try {
                // FusionHost in a process of its own: the host machine's URL opening is preloaded into it (urlopen.c)
                var start = new System.Diagnostics.ProcessStartInfo("mono", string.Join(" ", "\"" + HostRun.Bin("FusionHost.exe") + "\"",
                    "\"" + HostRun.Bin("KBBIntegration.dll") + "\"", "KBB", "\"" + HostRun.Data("003", "kbb.json") + "\"", "--out", "saved.json")) {
                    UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = home
                };
                start.EnvironmentVariables["FUSION_HOME"] = home;
                string stubs = Path.GetFullPath(Path.Combine(HostRun.Data("003", ""), "..", "..", "..", "stubs"));
                string config = new DirectoryInfo(HostRun.Bin("")).Parent.Name;
                start.EnvironmentVariables["PATH"] = Path.Combine(stubs, "xdg-open") + ":" + Environment.GetEnvironmentVariable("PATH");
                start.EnvironmentVariables["XDG_OPEN_LOG"] = Path.Combine(home, "opened.txt");
                start.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(stubs, "KBBServer", "bin", config, "net48", "liburlopen.so");
                using (var host = System.Diagnostics.Process.Start(start)) {
                    PressOK(host);
                    Assert.Equal("KBB returned True", host.StandardOutput.ReadToEnd().Trim());
                }
            } finally {
                server.Stop();
            }
            Assert.Equal(new[] { "PlanView.jpg", "XMLOrder.xml" }, Directory.GetFiles(Path.Combine(home, "store", "1001")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Contains("<OrderCode>B600</OrderCode>", File.ReadAllText(Path.Combine(home, "store", "1001", "XMLOrder.xml")));
            Assert.Equal("1001", (string)JObject.Parse(File.ReadAllText(Path.Combine(home, "saved.json")))["Room"]["GenTexts"]["1001"]);
            Assert.Equal(new[] { "http://www.orders-portal.example/Portal/Portal.html?LOGIN=kbbuser&PASSWORD=secret&JOBNO=1001" },
                File.ReadAllLines(Path.Combine(home, "opened.txt")));
        }

        /** Presses OK on the message box of a script run in a process of its own (the X display's, with xdotool). */
        private static void PressOK(System.Diagnostics.Process host)
        {
            while (!host.WaitForExit(500)) {
                var find = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", "search --onlyvisible --name ^OK$") {
                    UseShellExecute = false, RedirectStandardOutput = true
                });
                string button = find.StandardOutput.ReadToEnd().Split('\n')[0].Trim();
                find.WaitForExit();
                if (button != "") {
                    System.Diagnostics.Process.Start("xdotool", "mousemove --window " + button + " 10 10 click 1").WaitForExit();
                }
            }
        }

        [Fact]
        public void AutoDressAddsTheDecorUnitsOfItsIniAtTheirPositions()
        {
            JArray objects = (JArray)RunScript("AutoDress.dll", "AutoDress", "autodress.json")["Room"]["Objects"];
            Assert.Equal(4, objects.Count);
            // the vase stands centred on the base unit, the bowl on the 2nd of 3 shelves of the turned wall unit
            Assert.Equal(new object[] { "VASE", 1250.0, 230.0, 720.0, 0.0 }, Place(objects[2]));
            Assert.Equal(new object[] { "BOWL", 2950.0, 50.0, 1715.0, 90.0 }, Place(objects[3]));
        }

        [Fact]
        public void GCatDumpWritesTheUnitLinksFileAndThePreviewImages()
        {
            // "Unit Preview Export", then "Yes": the unit links, saved where the save prompt proposes
            JObject links;
            string model = Answering("gcatdump.json", "Unit Graphic Export", "Unit Preview Export", "Yes");
            using (new FormAnswerer(f => Click(f, "Save"))) {
                links = RunScript("GCatDump.dll", "GCatDump", model);
            }
            File.Delete(model);
            Assert.Equal(new[] { "B600\tHANDLE" }, File.ReadAllLines(Path.Combine((string)links["Home"], "Documents", "Unit Links Export.txt")));
            // "Unit Preview Export", "No", the settings' OK: the previews made in the background (BMPs only small)
            string previews = Path.Combine((string)RunScript("GCatDump.dll", "GCatDump", "gcatdump.json")["Home"], "Previews");
            Assert.Equal(new[] { "L/B600 left_L.jpg", "L/B600_L.jpg", "L/HANDLE_L.jpg", "M/B600 left_M.jpg", "M/B600_M.jpg", "M/HANDLE_M.jpg",
                                 "S/B600 left_S.bmp", "S/B600 left_S.jpg", "S/B600_S.bmp", "S/B600_S.jpg", "S/HANDLE_S.bmp", "S/HANDLE_S.jpg" },
                Directory.GetFiles(previews, "*_*", SearchOption.AllDirectories).Select(f => f.Substring(previews.Length + 1)).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void RemedialReportMailsTheRoomWithTheCustomerBlankedToTheOutbox()
        {
            JObject result;
            using (var user = new FormAnswerer(f => {
                ((System.Windows.Forms.TextBox)f.Controls["Error"]).Text = "The plinth disappears.";
                Click(f, "Send");
            })) {
                result = RunScript("RemedialReport.dll", "RemedialReport", "remedial.json");
                Assert.Equal(new[] { "The report has been sent." }, user.Messages);
            }
            string outbox = Path.Combine((string)result["Home"], "Outbox", "1");
            string mail = File.ReadAllText(Path.Combine(outbox, "mail.txt"));
            Assert.StartsWith("To: support@vendor.example\r\nFrom: report@vendor.example\r\nSubject: Remedial report D-31337", mail);
            Assert.Contains("The plinth disappears.", mail);
            Assert.Contains("Contact name:Ann Designer", mail);
            Assert.Contains("Phone number:01632 960999", mail);
            using (var zip = System.IO.Compression.ZipFile.OpenRead(Path.Combine(outbox, "Files.zip"))) {
                JObject copy = JObject.Parse(new StreamReader(zip.Entries.Single().Open()).ReadToEnd());
                Assert.Equal(new[] { "", "", "", "" }, new[] { "CustomerName", "CustomerRef", "CustomerSalesperson", "CustomerTelephone" }.Select(k => (string)copy[k]));
                Assert.All(copy["CustomerAddresses"]["Home"], line => Assert.Equal("", (string)line));
                Assert.Single((JArray)copy["Objects"]);
            }
            Assert.Equal("Mr Smith", (string)result["Room"]["CustomerName"]);
            Assert.Empty(Directory.GetFiles(Path.Combine((string)result["Home"], "Temp")));
        }

        /** A copy of a model file whose host dialog of that title is answered with these presses. */
        private static string Answering(string model, string title, params string[] presses)
        {
            JObject file = JObject.Parse(File.ReadAllText(HostRun.Data("003", model)));
            file["System"]["Dialogs"][title] = new JArray(presses.Select(p => new JObject { ["Press"] = p }));
            string copy = Path.Combine(Path.GetTempPath(), "answered-" + Guid.NewGuid() + ".json");
            File.WriteAllText(copy, file.ToString());
            return copy;
        }

        /** Clicks the button of a form with that text. */
        private static void Click(System.Windows.Forms.Control form, string text)
        {
            foreach (System.Windows.Forms.Control c in form.Controls) {
                if (c is System.Windows.Forms.Button b && b.Text.Replace("&", "") == text) {
                    b.PerformClick();
                    return;
                }
                Click(c, text);
            }
        }

        private static object[] Place(JToken o)
        {
            return new object[] { (string)o["Name"], (double)o["PosX"], (double)o["PosY"], (double)o["PosZ"], (double)o["Orientation"] };
        }

        private static byte[] Head(string file, int count)
        {
            byte[] all = File.ReadAllBytes(file);
            return all.Take(count).ToArray();
        }
    }
}
