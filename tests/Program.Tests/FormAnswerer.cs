using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Program.Tests
{
    /**
     * Answers the WinForms windows that a script opens while a test runs it in-process, as its user would: keeps the
     * text of each message box and presses its OK; hands the script's own forms to the test's answer.
     */
    internal sealed class FormAnswerer : IDisposable
    {
        private readonly Action<Form> fAnswer;
        private readonly Thread fThread;
        private readonly HashSet<Form> fSeen = new HashSet<Form>();
        private volatile bool fStop;

        /** The texts of the message boxes, in the order they came. */
        internal readonly List<string> Messages = new List<string>();

        internal FormAnswerer(Action<Form> answer = null)
        {
            fAnswer = answer;
            fThread = new Thread(Watch) { IsBackground = true };
            fThread.Start();
        }

        private void Watch()
        {
            while (!fStop) {
                Thread.Sleep(100);
                Form[] forms;
                try {
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                } catch (InvalidOperationException) {
                    continue;
                }
                foreach (Form form in forms.Where(f => f.Visible && f.IsHandleCreated && fSeen.Add(f))) {
                    form.BeginInvoke((Action)(() => Answer(form)));
                }
            }
        }

        private void Answer(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text != null) {
                lock (Messages) {
                    Messages.Add((string)text.GetValue(form));
                }
                form.DialogResult = DialogResult.OK;
            } else if (fAnswer != null) {
                fAnswer(form);
            } else {
                form.DialogResult = DialogResult.Cancel;
            }
        }

        public void Dispose()
        {
            fStop = true;
            fThread.Join();
        }
    }
}
