using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /**
     * The catalogue scripts (002, C1-C15) run by FusionHost on a copy of tests/data/002/catalogue.json, each in a
     * folder of its own (the catalogue's file and the user's folders). Their WinForms dialogs are answered in-process.
     */
    public class CatalogueScriptsTests
    {
        private static readonly string gkScripts = HostRun.Bin("CatalogueScripts.dll");

        /** One run: the folder it ran in, the catalogue it saved, the messages it showed. */
        private sealed class JobRun
        {
            internal string Folder;
            internal JObject Catalogue;
            internal List<string> Messages;
            internal string Output;

            internal string File(string name) => Path.Combine(Folder, name);
            internal JObject Unit(string name) => (JObject)Catalogue["Units"].First(u => (string)u["Name"] == name);
            internal JObject Drawing(int group, int number) =>
                (JObject)Catalogue["DrawingGroups"].First(g => (int)g["Id"] == group)["Drawings"].FirstOrDefault(d => (int)d["Number"] == number);
        }

        /** Runs an entry on the test catalogue (changed first by edit, if given), answering its dialogs in order. */
        private static JobRun Run(string entry, Action<JObject, string> edit, params string[] answers)
        {
            var run = new JobRun { Folder = Path.Combine(Path.GetTempPath(), "c-" + Guid.NewGuid()) };
            Directory.CreateDirectory(run.Folder);
            JObject model = JObject.Parse(System.IO.File.ReadAllText(HostRun.Data("002", "catalogue.json")));
            model["Catalogue"]["CatalogueFileSpec"] = run.File("TestKitchens.cat");
            edit?.Invoke((JObject)model["Catalogue"], run.Folder);
            string input = run.File("in.json");
            System.IO.File.WriteAllText(input, model.ToString());
            Environment.SetEnvironmentVariable("FUSION_HOME", run.Folder);
            using (var user = new WinFormsUser(answers))
            {
                int code = HostRun.Run(out run.Output, out string errors, gkScripts, entry, input, "--out", run.File("out.json"));
                Assert.True(code == 0, errors);
                run.Messages = user.Messages;
                Assert.Empty(user.Unused);
            }
            run.Catalogue = (JObject)JObject.Parse(System.IO.File.ReadAllText(run.File("out.json")))["Catalogue"];
            return run;
        }

        private static string Write(string folder, string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            System.IO.File.WriteAllLines(path, lines, Encoding.GetEncoding(1252));
            return path;
        }

        [Fact]
        public void C13_AutoHandleCreationBuildsTheEnabledHandleDrawings()
        {
            JobRun run = Run("Auto Handle Creation", null);
            Assert.Equal("AutoHandleCreation returned True", run.Output.Trim());
            Assert.Equal("bar handle 128 (HAN1)", (string)run.Drawing(500, 11005)["Description"]);
            Assert.Equal("bar handle 128 (GLH1)", (string)run.Drawing(515, 11005)["Description"]);
            Assert.Equal("knob (DRH1)", (string)run.Drawing(510, 5)["Description"]);
            JObject surface = (JObject)run.Drawing(506, 5)["Surfaces"][0];
            Assert.Equal(new[] { 500, 1003 }, new[] { (int)surface["AliasGroup"], (int)surface["AliasNumber"] });
            Assert.Equal("bar handle 160", (string)run.Drawing(500, 1001)["Description"]);
        }

        [Fact]
        public void C15_DrosExportListsTheDrawingsOfTheGroupsNotExcluded()
        {
            string output = Path.Combine(Path.GetTempPath(), "dros-" + Guid.NewGuid() + ".txt");
            JobRun run = Run("DrosExport", (c, folder) => {
                Write(Directory.CreateDirectory(Path.Combine(folder, "Preferences")).FullName, "Dros.ini", "[Import]", "ExcludeDrawingGroups=excluded.txt");
                Write(Path.Combine(folder, "Preferences"), "excluded.txt", "500", "510");
            }, output);
            string[] lines = System.IO.File.ReadAllLines(output);
            Assert.Equal("4711\tTest Kitchens", lines[0]);
            Assert.Equal(new[] { "100\tCabinets\t1\tbase 600", "100\tCabinets\t9\told plinth" }, new[] { lines[1], lines[4] });
            Assert.Equal(5, lines.Length);
        }

        /**
         * Answers the WinForms dialogs a script opens, in order, as a user would: a path typed into a file dialog and
         * Open/Save pressed, or a button pressed (a file dialog's Cancel, a message box's Yes ...). A dialog with no
         * answer left gets its first button (a file dialog: Cancel). Keeps the text each dialog showed.
         */
        private sealed class WinFormsUser : IDisposable
        {
            private readonly Queue<string> fAnswers;
            private readonly HashSet<Form> fAnswered = new HashSet<Form>();
            internal readonly List<string> Messages = new List<string>();

            internal WinFormsUser(string[] answers)
            {
                fAnswers = new Queue<string>(answers);
                Application.Idle += OnIdle;
            }

            internal List<string> Unused => fAnswers.ToList();

            public void Dispose()
            {
                Application.Idle -= OnIdle;
            }

            private static IEnumerable<Control> All(Control parent)
            {
                foreach (Control child in parent.Controls)
                {
                    yield return child;
                    foreach (Control grandChild in All(child))
                    {
                        yield return grandChild;
                    }
                }
            }

            private static Button Button(Form form, string text) =>
                All(form).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text.Replace("&", "").Trim() == text);

            private void OnIdle(object sender, EventArgs e)
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !fAnswered.Contains(f));
                if (form == null)
                {
                    return;
                }
                fAnswered.Add(form);
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text != null ? (string)text.GetValue(form)
                             : form.Text + string.Concat(All(form).OfType<ListBox>().SelectMany(l => l.Items.Cast<object>()).Select(i => "\n" + i)));
                string answer = fAnswers.Count > 0 ? fAnswers.Dequeue() : null;
                ComboBox fileName = All(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                if (fileName != null && answer != null && answer.Contains(Path.DirectorySeparatorChar))
                {
                    fileName.Text = answer;
                    (Button(form, "Open") ?? Button(form, "Save")).PerformClick();
                }
                else
                {
                    (answer == null ? (fileName != null ? Button(form, "Cancel") : All(form).OfType<Button>().First(b => b.Visible))
                                    : Button(form, answer)).PerformClick();
                }
            }
        }
    }
}
