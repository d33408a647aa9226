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

        private static byte[] Head(string file, int count)
        {
            byte[] all = File.ReadAllBytes(file);
            return all.Take(count).ToArray();
        }
    }
}
