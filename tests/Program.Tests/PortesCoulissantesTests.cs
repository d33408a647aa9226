using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /**
     * The sliding-door modifier (006) run by FusionHost on tests/data/006/room.json (GSSET002: 2 doors; GSSET007:
     * 2 doors and an open crédence). Its form is answered in-process as a user would: one step per timer tick.
     */
    public class PortesCoulissantesTests
    {
        private static readonly string gkModifier = HostRun.Bin("PortesCoulissantes.dll");

        /** Runs the modifier on an object; answers its form (and the messages over it) with the steps. */
        private static JObject Run(string model, int objectId, int type, params Action<Form>[] steps)
        {
            // the host program's folder holds the modifier's data files (messages and façade settings)
            string hostFolder = Path.GetDirectoryName(Application.ExecutablePath);
            string[] dataFiles = { "PortesCoulissantes.txt", "PortesCoulissantes.ini" };
            string home = Environment.GetEnvironmentVariable("FUSION_HOME");
            string saved = Path.Combine(Path.GetTempPath(), "p1-" + Guid.NewGuid() + ".json");
            var queue = new Queue<Action<Form>>(steps);
            int idle = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (top == null) return;
                if (queue.Count > 0) top.BeginInvoke(queue.Dequeue(), top);   // from the form's loop: a message it shows gets the next tick
                else if (++idle > 20) top.DialogResult = DialogResult.Cancel;   // a form left open fails the test, not the run
            };
            try {
                foreach (string f in dataFiles) File.Copy(HostRun.Bin(f), Path.Combine(hostFolder, f), true);
                Environment.SetEnvironmentVariable("FUSION_HOME", Path.GetTempPath());
                timer.Start();
                Assert.Equal(0, HostRun.Run(out string output, out string errors, gkModifier, "ModifieurPortesCoul", model,
                    "--object", objectId.ToString(), "--modifier-type", type.ToString(), "--out", saved));
                Assert.Equal("ModifieurPortesCoul returned True", output.Trim());
                Assert.Empty(queue);
                return JObject.Parse(File.ReadAllText(saved));
            } finally {
                timer.Dispose();
                Environment.SetEnvironmentVariable("FUSION_HOME", home);
                foreach (string f in dataFiles) File.Delete(Path.Combine(hostFolder, f));
                File.Delete(saved);
            }
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /** Types into a box and leaves it for the OK button, which validates the box. */
        private static Action<Form> Type(string box, string text) => form => {
            Find<TextBox>(form, box).Focus();
            Find<TextBox>(form, box).Text = text;
            Find<Button>(form, "butOK").Focus();
        };

        private static Action<Form> Click(string button) => form => {
            Control c = Find<Control>(form, button);
            if (c is RadioButton radio) radio.PerformClick(); else ((Button)c).PerformClick();
        };

        private static Action<Form> Read(string box, List<string> into) => form => into.Add(Find<Control>(form, box).Text);

        private static List<JObject> SubItems(JObject room, int parent) =>
            room["Room"]["Objects"].Cast<JObject>().Where(o => (int)o["Parent"] == parent).ToList();

        private static string Names(List<JObject> objects) => string.Join(" ", objects.Select(o => (string)o["Name"]).OrderBy(n => n));

        [Fact]
        public void NewFacadeGetsItsPartsEditingThroughTheControlUnitRedoesThemDeletingRemovesAll()
        {
            string room = HostRun.Data("006", "room.json");
            JObject created = Run(room, 1, 1, Type("txtB_LargFacade", "2200"), Click("radB_GetD"),
                form => Find<ComboBox>(form, "cmbTypPort1").SelectedItem = "Croisillons", Type("txtB_Frein2", "2"), Click("butOK"));
            JObject facade = (JObject)created["Room"]["Objects"][0];
            Assert.Equal(2200.0, (double)facade["X"]);
            Assert.Equal(2, (int)facade["DLTEntries"]["1530"]);
            List<JObject> parts = SubItems(created, 1);
            Assert.Equal("GGT GGT GSSET1L GT120_1 GT120_2 GTWA GTWA", Names(parts));
            Assert.Equal(new[] { 1085.0, 1085.0 }, parts.Where(p => ((string)p["Name"]).StartsWith("GT120_")).Select(p => (double)p["X"]));
            Assert.Equal(2200.0, (double)parts.Single(p => (string)p["Name"] == "GSSET1L")["X"]);
            Assert.Equal("GTS120_1", Names(SubItems(created, (int)parts.Single(p => (string)p["Name"] == "GT120_1")["Id"])));
            Assert.Equal("GTBR GTBR", Names(SubItems(created, (int)parts.Single(p => (string)p["Name"] == "GT120_2")["Id"])));

            // the user places the control unit with the façade selected
            facade["Selected"] = true;
            ((JArray)created["Room"]["Objects"]).Add(JObject.Parse("{ 'Id': 99, 'Name': 'ModifierPortesCoulissantes', 'CatRef': 1, 'ReportCategory': 'Control' }"));
            string toEdit = Path.Combine(Path.GetTempPath(), "p1-" + Guid.NewGuid() + ".json");
            File.WriteAllText(toEdit, created.ToString());
            var shown = new List<string>();
            JObject edited = Run(toEdit, 99, 1, Read("txtB_LargPorte", shown), Type("txtB_LargFacade", "1800"), Click("radB_Aucun"), Click("butOK"));
            Assert.Equal(new[] { "1085" }, shown);
            parts = SubItems(edited, 1);
            Assert.Equal("GGT GGT GSSET1L GT120_1 GT120_2", Names(parts));
            Assert.Equal(new[] { 910.0, 910.0 }, parts.Where(p => ((string)p["Name"]).StartsWith("GT120_")).Select(p => (double)p["X"]));
            Assert.DoesNotContain(edited["Room"]["Objects"], o => (string)o["Name"] == "ModifierPortesCoulissantes");

            File.WriteAllText(toEdit, edited.ToString());
            JObject deleted = Run(toEdit, 1, 2);
            File.Delete(toEdit);
            Assert.Equal("GSSET007", Names(deleted["Room"]["Objects"].Cast<JObject>().ToList()));
        }

        [Fact]
        public void DoorWidthsFollowOverlapsBrushesConnectorsAndTheOpenCredence()
        {
            string room = HostRun.Data("006", "room.json");
            var doors = new List<string>();
            var messages = new List<Form>();
            var emptied = new List<Form>();
            Form fen = null;
            // GSSET002, 2000 wide: 2 doors, 1 overlap of 26, 2 brushes of 3, then 1 and 2 wall connectors of 25
            JObject cancelled = Run(room, 1, 1, Read("txtB_LargPorte", doors), Click("radB_G"), Read("txtB_LargPorte", doors),
                Click("radB_GetD"), Read("txtB_LargPorte", doors),
                Type("txtB_LargFacade", "3000"), message => { messages.Add(message); message.DialogResult = DialogResult.OK; },
                Read("txtB_LargPorte", doors), Type("txtB_LargFacade", ""), message => { emptied.Add(message); message.DialogResult = DialogResult.OK; },
                form => { fen = form; Click("butAnnuler")(form); });
            Assert.Equal(new[] { "1010", "998", "985", "985" }, doors);
            Assert.Equal("MessageBoxForm", messages.Single().GetType().Name);
            Assert.Equal("MessageBoxForm", emptied.Single().GetType().Name);   // an emptied box is refused like a width out of range
            emptied[0].Dispose();
            Assert.True(fen.IsDisposed);
            messages[0].Dispose();   // Mono leaves the message form to its finalizer, which fails once its owner is gone
            Assert.Equal(2000.0, (double)cancelled["Room"]["Objects"][0]["X"]);
            Assert.Empty(SubItems(cancelled, 1));

            // GSSET007, 2400 wide, open crédence in place of door 1: doors and crédence share the width left
            var credence = new List<string>();
            JObject created = Run(room, 2, 1, Type("txtB_LargPorte", "800"), Read("txtBLargCred1", credence),
                Type("txtBLargCred1", "900"), Read("txtB_LargPorte", credence), Click("butOK"));
            Assert.Equal(new[] { "846", "773" }, credence);
            List<JObject> parts = SubItems(created, 2);
            Assert.Equal("CRED_1 GGT GGT GSSET2L GT120_2 GT120_3", Names(parts));
            Assert.Equal(900.0, (double)parts.Single(p => (string)p["Name"] == "CRED_1")["X"]);
            Assert.Equal(new[] { 773.0, 773.0 }, parts.Where(p => ((string)p["Name"]).StartsWith("GT120_")).Select(p => (double)p["X"]));
            JObject facade = (JObject)created["Room"]["Objects"][1];
            Assert.Equal(900.0, (double)facade["ParameterReplacements"]["17000"]);
            Assert.Equal(773.0, (double)facade["ParameterReplacements"]["17300"]);
            Assert.Equal(4, (int)facade["DLTEntries"]["1530"]);

            // then 2 wall connectors: the crédence keeps its 900, the 2 doors share the rest
            var connectors = new List<string>();
            Run(room, 2, 1, Type("txtB_LargPorte", "800"), Type("txtBLargCred1", "900"), Click("radB_GetD"),
                Read("txtB_LargPorte", connectors), Read("txtBLargCred1", connectors), Click("butAnnuler"));
            Assert.Equal(new[] { "748", "900" }, connectors);
        }
    }
}
