using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /** The first room scripts (003) run by FusionHost on tests/data/003/room.json. */
    public class RoomScriptsTests
    {
        /** Runs an entry of the first room scripts on room.json; the saved model as RunScript gives it. */
        private static JObject RunOnRoom(string entry, params string[] more)
        {
            JObject result = RunScript("Zensania.Room.Scripts.dll", entry, "room.json", null, more);
            Assert.Equal(entry + " returned True", ((string)result["Output"]).Trim());
            return result;
        }

        [Fact]
        public void ModifyLengthSetsTheParentsLengthTo1200()
        {
            JToken objects = RunOnRoom("ModifyLength", "--object", "2", "--modifier-type", "1")["Room"]["Objects"];
            Assert.Equal(1200.0, (double)objects[0]["X"]);
            Assert.Equal(560.0, (double)objects[0]["Y"]);
            Assert.Equal(720.0, (double)objects[0]["Z"]);
            Assert.Equal(128.0, (double)objects[1]["X"]);
        }

        [Fact]
        public void TestRmObjectLeavesEveryIsInternalAsItWas()
        {
            JToken objects = RunOnRoom("TestRmObject")["Room"]["Objects"];
            Assert.Equal(new[] { false, false, true, false }, new[] {
                (bool)objects[0]["IsInternal"], (bool)objects[1]["IsInternal"], (bool)objects[2]["IsInternal"], (bool)objects[3]["IsInternal"] });
        }

        [Fact]
        public void ExportPrintAreasWritesItsExportsWhereItNamesThem()
        {
            // the exports go to C:\Exports, under Linux a folder "C:" in the working folder (the run's home)
            string exports = Path.Combine((string)RunOnRoom("ExportPrintAreas")["Home"], "C:", "Exports");
            Assert.Equal(new byte[] { (byte)'B', (byte)'M' }, Head(Path.Combine(exports, "ExportTwoPrintAreas", "TestRoom_Plan.BMP"), 2));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Head(Path.Combine(exports, "ExportWrongPrintAreas", "TestRoom_Plan.JPEG"), 2));
            Assert.Equal(new byte[] { (byte)'%', (byte)'P', (byte)'D', (byte)'F' }, Head(Path.Combine(exports, "ExportAllWrongPrintAreas", "TestRoom_Plan.PDF"), 4));
            Assert.True(File.Exists(Path.Combine(exports, "ExportNothing", "TestRoom_Plan.PNG")));
            Assert.True(File.Exists(Path.Combine(exports, "ExportEntireView", "TestRoom_Plan.PNG")));
        }

        /**
         * Runs an entry of a 003 script assembly on a model file with $FUSION_HOME and the working folder at a copy of
         * tests/data/003/home (prepared first, if asked); the saved model with "Home" (the copy) and "Output" (what
         * FusionHost printed).
         */
        private static JObject RunScript(string assembly, string entry, string model, Action<string> prepare = null, params string[] more)
        {
            string home = CopyHome();
            prepare?.Invoke(home);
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
            Assert.Equal(1200, (int)objects[1]["RetailPrice"]);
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
            Assert.Equal(new[] { "Code,Parent,DisplayName,ProductGroup", "0_0,,,", "1_0,0_0,Base units,", "1_1,1_0,Drawers,1_1" },
                File.ReadAllLines(Path.Combine(folder, "Kitchen_UIMenuStructure.csv")));
        }

        /** A copy of tests/data/003/home (the user's folders of the stand-in host). */
        private static string CopyHome()
        {
            string home = Path.Combine(Path.GetTempPath(), "fh-" + Guid.NewGuid());
            string source = HostRun.Data("003", "home");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories)) {
                string copy = Path.Combine(home, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            return home;
        }

        [Fact]
        public void KBBPostsTheOrderAndPlanKeepsTheJobNumberAndOpensThePortal()
        {
            string home = CopyHome();
            string url = "http://127.0.0.1:" + HostRun.FreePort() + "/Uploads/Uploader1.ashx";
            File.WriteAllText(Path.Combine(home, "users.txt"), "kbbuser:secret\n");
            var server = new KBBServer.KbbServer(new Uri(url).Port, Path.Combine(home, "store"), Path.Combine(home, "users.txt"));
            server.Start();
            try {
                // a refused login first (no portal opened for it), then the user's own
                foreach (string password in new[] { "wrong", "secret" }) {
                    File.WriteAllText(Path.Combine(home, "Preferences", "KBBIntegration.ini"),
                        "[Login]\r\nUsername=kbbuser\r\nPassword=" + password + "\r\n[Path]\r\nURL=" + url + "\r\nImageURL=" + url + "\r\n");
                    // FusionHost in a process of its own: the host machine's URL opening is preloaded into it (urlopen.c)
                    var start = HostRun.Process(home, HostRun.Bin("KBBIntegration.dll"), "KBB", HostRun.Data("003", "kbb.json"), "--out", "saved.json");
                    start.EnvironmentVariables["PATH"] = Path.Combine(HostRun.Root, "stubs", "xdg-open") + ":" + Environment.GetEnvironmentVariable("PATH");
                    start.EnvironmentVariables["XDG_OPEN_LOG"] = Path.Combine(home, "opened.txt");
                    start.EnvironmentVariables["LD_PRELOAD"] = HostRun.Exe("stubs/KBBServer", "liburlopen.so");
                    using (var host = System.Diagnostics.Process.Start(start)) {
                        PressOK(host);
                        Assert.Equal("KBB returned True", host.StandardOutput.ReadToEnd().Trim());
                    }
                }
            } finally {
                server.Stop();
            }
            Assert.Equal(new[] { "PlanView.jpg", "XMLOrder.xml" }, Directory.GetFiles(Path.Combine(home, "store", "1001")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Contains("<OrderCode>B600</OrderCode>", File.ReadAllText(Path.Combine(home, "store", "1001", "XMLOrder.xml")));
            Assert.Equal("1001", (string)JObject.Parse(File.ReadAllText(Path.Combine(home, "saved.json")))["Room"]["GenTexts"]["1001"]);
            Assert.Equal("Smith", (string)JObject.Parse(File.ReadAllText(Path.Combine(home, "saved.json")))["Room"]["GenTexts"]["1002"]);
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
            using (new FormAnswerer("Save")) {
                links = RunScript("GCatDump.dll", "GCatDump", model);
            }
            File.Delete(model);
            Assert.Equal(new[] { "B600\tHANDLE" }, File.ReadAllLines(Path.Combine((string)links["Home"], "Documents", "Unit Links Export.txt")));
            // "Unit Preview Export", "No", the S and L folders typed without a separator, the settings' OK: the previews made in
            // the background (BMPs only small) and the folders kept in the ini
            model = Changed("gcatdump.json", file => ((JArray)file["System"]["Dialogs"]["Unit Graphic Export"]).Merge(
                JArray.Parse("[ { \"Set\": { \"Path#2\": \"Previews/S\" } }, { \"Set\": { \"Path#4\": \"Previews/L\" } } ]")));
            string home = (string)RunScript("GCatDump.dll", "GCatDump", model)["Home"];
            File.Delete(model);
            Assert.Equal(new[] { "Path1=Previews/S", "Path2=Previews/M", "Path3=Previews/L" },
                File.ReadAllLines(Path.Combine(home, "Preferences", "gcatdump.ini")).Where(l => l.StartsWith("Path")));
            string previews = Path.Combine(home, "Previews");
            Assert.Equal(new[] { "L/B600 left_L.jpg", "L/B600_L.jpg", "L/HANDLE_L.jpg", "M/B600 left_M.jpg", "M/B600_M.jpg", "M/HANDLE_M.jpg",
                                 "S/B600 left_S.bmp", "S/B600 left_S.jpg", "S/B600_S.bmp", "S/B600_S.jpg", "S/HANDLE_S.bmp", "S/HANDLE_S.jpg" },
                Directory.GetFiles(previews, "*_*", SearchOption.AllDirectories).Select(f => f.Substring(previews.Length + 1)).OrderBy(f => f, StringComparer.Ordinal));
        }

        [Fact]
        public void RemedialReportMailsTheRoomWithTheCustomerBlankedToTheOutbox()
        {
            JObject result;
            using (var user = new FormAnswerer((Action<System.Windows.Forms.Form>)(f => {
                ((System.Windows.Forms.TextBox)f.Controls["Error"]).Text = "The plinth disappears.";
                FormAnswerer.Button(f, "Send").PerformClick();
            }))) {
                result = RunScript("RemedialReport.dll", "RemedialReport", "remedial.json");
                Assert.Equal(new[] { "Remedial report", "The report has been sent." }, user.Messages);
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
            return Changed(model, file => file["System"]["Dialogs"][title] = new JArray(presses.Select(p => new JObject { ["Press"] = p })));
        }

        /** A changed copy of a model file. */
        private static string Changed(string model, Action<JObject> change)
        {
            JObject file = JObject.Parse(File.ReadAllText(HostRun.Data("003", model)));
            change(file);
            string copy = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid() + ".json");
            File.WriteAllText(copy, file.ToString());
            return copy;
        }

        // AutoDress rules: a section of AP100.ini for the base unit B600 (600 wide, at 1000,0,0, turned 0) of
        // autodress.json (ClashDetection=0 among its lines turns clash detection off); what it adds ("VASE x,y,z") or the
        // script's message.
        [Theory]
        [InlineData("Name:B600", "Conditions=Width:500-599", "")]
        [InlineData("MMNum:100", "Conditions=Handing:Left", "")]
        [InlineData("MMNum:50-150", "Conditions=UnitExists:W600", "VASE 1250,230,720")]
        [InlineData("Name:B600", "Conditions=UnitExists:TALL", "")]
        [InlineData("Name:B600", "Conditions=UnitDoesn'tExist:W600", "")]
        [InlineData("Name:B600", "XYPosition=Coords\nXCoord=100\nYCoord=50\nZPosition=Coords\nZCoord=900", "VASE 1050,0,900")]
        [InlineData("Name:B600", "ZPosition=ShelfNum 3\nNumOfShelves=2", "")]
        [InlineData("Name:B600", "ZPosition=Above\nAllowedUnits=Name:W600", "")]
        [InlineData("Name:B600", "ClashDetection=0\nAllowedUnits=Name:W600", "VASE 1250,230,720")]
        [InlineData("Name:B600", "AllowedUnits=MMNum:50-150", "VASE 1250,230,720")]
        [InlineData("Name:B600", "XYPosition=Middle", "Unrecognised XY position.")]
        [InlineData("Name:B600", "ZPosition=Top", "Unrecognised Z position.")]
        public void AutoDressAddsTheDecorUnitOnlyWhereItsConditionsAndPositionsHold(string section, string lines, string added)
        {
            var defaults = new[] { "DecorUnit=Name:VASE", "XYPosition=Central", "ZPosition=Above", "AllowedUnits=Name:B600" };
            string ini = "[Config]\nClashDetection=" + (lines.Contains("ClashDetection=0") ? 0 : 1) + "\n[Units]\nunits=" + section + "\n[" + section + "]\n" + lines + "\n"
                + string.Join("\n", defaults.Where(d => !lines.Contains(d.Split('=')[0] + "="))) + "\n";
            JObject result;
            using (var user = new FormAnswerer()) {
                result = RunScript("AutoDress.dll", "AutoDress", "autodress.json",
                    home => File.WriteAllText(Path.Combine(home, "AppData", "AP100.ini"), ini));
                JToken vase = result["Room"]["Objects"].FirstOrDefault(o => (string)o["Name"] == "VASE");
                string got = vase == null ? "" : "VASE " + string.Join(",", (double)vase["PosX"], (double)vase["PosY"], (double)vase["PosZ"]);
                Assert.Equal(added, user.Messages.Count > 0 ? string.Join("|", user.Messages) : got);
            }
        }

        // Eco-tax weights of the resized B800 (800 x 560 x 720) of ecotax.json, unit weight 25: as its bands and weight
        // dimension say, and the eco-participation item of its weight band.
        [Theory]
        [InlineData("", "0", "0", "0", "25", "06017010260")]
        [InlineData("", "2", "1", "1", "11.2", "06017010250")]
        [InlineData("1", "0", "0", "0", "20", "06017010260")]
        [InlineData("3", "0", "0", "0", "8.06", "06017010240")]
        [InlineData("", "", "", "", "25", "06017010260")]
        public void EcoTaxWeighsTheObjectByItsBandsAndWeightDimension(string weightDimension, string bands, string bandX, string bandY, string weight, string ecoPart)
        {
            string model = Changed("ecotax.json", file => {
                JObject texts = (JObject)file["Room"]["Objects"][0]["GenTexts"];
                texts["9011"] = weightDimension;
                texts["9012"] = bands;
                texts["9013"] = bandX;
                texts["9014"] = bandY;
            });
            JArray objects = (JArray)RunScript("EcoTaxChangedEvent.dll", "EcoTaxChangedEvent", model)["Room"]["Objects"];
            File.Delete(model);
            Assert.Equal(weight, (string)objects[0]["GenTexts"]["300"]);
            Assert.Equal(ecoPart, (string)objects.Single(o => (int)o["Parent"] == 1)["Name"]);
        }

        [Theory]
        [InlineData("20", "026")]
        [InlineData("FORF. 0-500g", "020")]
        [InlineData("FORF. 1-2Kg", "022")]
        [InlineData("FORF. 40-60Kg", "028")]
        [InlineData("FORF.", "000")]
        [InlineData("PLAC_LARG", "")]
        public void EcoTaxWeightCodesFollowTheWeightBands(string weight, string code)
        {
            Assert.Equal(code, Zensania.Fusion.Scripting.EcoTaxChangedEvent.GetCodeDimension(weight));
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
