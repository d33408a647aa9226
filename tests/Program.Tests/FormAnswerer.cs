using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Program.Tests
{
    /**
     * Answers the WinForms windows a script opens while a test runs it in-process, in order, as its user would: a path
     * typed into a file dialog and Open/Save pressed, a button pressed by its text (a file dialog's Cancel, a message
     * box's Yes ...), or the test's own answer to one of the script's forms. A window with no answer left gets its first
     * button (a file dialog: Cancel). Keeps the text each window showed: a message box's text, else its title and lists.
     */
    internal sealed class FormAnswerer : IDisposable
    {
        private readonly Queue<object> fAnswers;
        private readonly HashSet<Form> fAnswered = new HashSet<Form>();
        internal readonly List<string> Messages = new List<string>();

        /** Each answer a button's text, a file's path or an Action&lt;Form&gt;. */
        internal FormAnswerer(params object[] answers)
        {
            fAnswers = new Queue<object>(answers);
            Application.Idle += OnIdle;
        }

        internal List<object> Unused => fAnswers.ToList();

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

        internal static Button Button(Form form, string text) =>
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
            object answer = fAnswers.Count > 0 ? fAnswers.Dequeue() : null;
            ComboBox fileName = All(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
            if (answer is Action<Form> own)
            {
                own(form);
            }
            else if (fileName != null && answer is string path && path.Contains(Path.DirectorySeparatorChar))
            {
                fileName.Text = path;
                (Button(form, "Open") ?? Button(form, "Save")).PerformClick();
            }
            else
            {
                (answer == null ? (fileName != null ? Button(form, "Cancel") : All(form).OfType<Button>().First(b => b.Visible))
                                : Button(form, (string)answer)).PerformClick();
            }
        }
    }
}
