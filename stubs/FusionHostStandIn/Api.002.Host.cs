// Host stand-in: the host services that the catalogue scripts of 002 call and 005 does not hold: the host's own dialog
// (UserDialog: printed, answered from the run's input file), the progress bar, the user's folders and strings, text
// files read and written line by line, and the string helpers of the host's script library.
// The blocks marked "(as 006)" / "(as 001)" are those parts' declarations, copied as they stand; the progress bar,
// user folders and strings, preference files and the delimited-field helpers are 003's (Api.003.Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Fusion.Scripting {

/**
 * A dialog of the host's own: built by the script, printed, and answered from the run's input file (the catalogue's
 * "Dialogs", by dialog title), one answer per user action: check boxes and string boxes set by name, and the control
 * hit. A control's name is its label, else the text of the first string box of its row (the row's caption). With no
 * answer left the default button is hit once; a script that asks again is stopped.
 */
public partial class UserDialog {
    private class Control {
        internal int Id;
        internal int Group;
        internal string Kind;
        internal string Label = "";
        internal string Value = "";
        internal bool Checked;
        internal bool Enabled = true;
    }

    private readonly string fTitle;
    private readonly List<Control> fControls = new List<Control>();
    private readonly Queue<DialogAnswer> fAnswers;
    private int fDefaultButton;
    private bool fDefaultHit;

    public UserDialog(string title) {
        fTitle = title;
        List<DialogAnswer> answers;
        fAnswers = new Queue<DialogAnswer>(DialogAnswer.Current.TryGetValue(title, out answers) ? answers : new List<DialogAnswer>());
    }

    private int Add(int group, string kind, string label, string value) {
        fControls.Add(new Control { Id = fControls.Count + 1, Group = group, Kind = kind, Label = label ?? "", Value = value ?? "" });
        return fControls.Count;
    }

    private Control Find(int id) {
        if (id < 1 || id > fControls.Count) {
            throw new ArgumentException("dialog \"" + fTitle + "\" has no control " + id);
        }
        return fControls[id - 1];
    }

    private string Name(Control control) {
        if (control.Label.Trim().Length > 0) {
            return control.Label.Trim();
        }
        Control caption = fControls.Find(c => c.Group == control.Group && c.Kind == "string");
        return caption == null ? "" : caption.Value.Trim();
    }

    /** The enabled control of a kind that a name stands for. */
    private Control Named(string name, string kind) {
        Control control = fControls.Find(c => (kind == null || c.Kind == kind) && c.Enabled && c.Kind != "label" && Name(c) == name);
        if (control == null) {
            throw new ArgumentException("dialog \"" + fTitle + "\" has no enabled " + (kind ?? "control") + " \"" + name + "\"");
        }
        return control;
    }

    private static void Say(string text) {
        Console.WriteLine("[dialog] " + text);
    }

    public int AddColumnToControlGroup(int group, bool framed, bool equalSize) => Add(group, "group", "", "");
    public int AddRowToControlGroup(int group, bool framed, bool equalSize) => Add(group, "group", "", "");
    public int AddLabel(int group, bool framed, string text) => Add(group, "label", text, "");
    public int AddStringBox(int group, bool framed, string label, string value, int width) => Add(group, "string", label, value);
    public int AddPushButton(int group, bool framed, string caption) => Add(group, "button", caption, "");

    public int AddCheckBox(int group, bool framed, string caption, bool isChecked) {
        int id = Add(group, "check", caption, "");
        Find(id).Checked = isChecked;
        return id;
    }

    public void SetDefaultButton(int id) { fDefaultButton = id; }
    public void SetInitialFocus(int id) { }
    public void EnableControl(int id) { Find(id).Enabled = true; }
    public void DisableControl(int id) { Find(id).Enabled = false; }
    public bool GetCheckBoxPushed(int id) => Find(id).Checked;
    public string GetStringBoxValue(int id) => Find(id).Value;
    public void SetStringBoxValue(int id, string value) { Find(id).Value = value ?? ""; }

    /** Shows the dialog: its title and what it offers. */
    public void Open() {
        Say(fTitle);
        foreach (Control c in fControls) {
            switch (c.Kind) {
                case "label": if (c.Label.Trim().Length > 0) Say("  " + c.Label.Trim()); break;
                case "button": Say("  [" + c.Label + "]"); break;
                case "check": Say("  [" + (c.Checked ? "x" : " ") + "] " + Name(c)); break;
                case "string": if (c.Enabled) Say("  " + Name(c) + ": " + c.Value); break;
            }
        }
    }

    /**
     * Waits for the user: applies the next answer (check boxes, then string boxes) and returns the control it hits:
     * the one named by Press (a button, else a string box), else the last check box it sets, else its last string box.
     */
    public int ControlHit() {
        if (fAnswers.Count == 0) {
            if (fDefaultHit || fDefaultButton == 0) {
                throw new InvalidOperationException("dialog \"" + fTitle + "\" waits for an answer the input file does not give");
            }
            fDefaultHit = true;
            Say("(" + Find(fDefaultButton).Label + ")");
            return fDefaultButton;
        }
        DialogAnswer answer = fAnswers.Dequeue();
        Control hit = null;
        foreach (var check in answer.Check) {
            hit = Named(check.Key, "check");
            hit.Checked = check.Value;
            Say("[" + (check.Value ? "x" : " ") + "] " + check.Key);
        }
        foreach (var set in answer.Set) {
            Control box = Named(set.Key, "string");
            box.Value = set.Value;
            hit = hit != null && hit.Kind == "check" ? hit : box;
            Say(set.Key + ": " + set.Value);
        }
        if (answer.Press.Length > 0) {
            hit = fControls.Find(c => c.Kind == "button" && c.Label == answer.Press) ?? Named(answer.Press, "string");
            Say("(" + answer.Press + ")");
        }
        if (hit == null) {
            throw new ArgumentException("an answer to dialog \"" + fTitle + "\" hits no control");
        }
        return hit.Id;
    }

    public void Close() {
        Say("closed");
    }
}

// (as 006)
public partial class FusionSystemBase {
    public string UserLogFileFolder => UserFolder("Logs");
}

// (as 001)
/** A text file the script reads or writes line by line. */
public partial class LegacyFile {
    private StreamReader fReader;
    private StreamWriter fWriter;

    /** Opens a file for reading. */
    public bool OpenFile(string fileName) {
        CloseFile();
        if (!File.Exists(fileName)) {
            return false;
        }
        fReader = new StreamReader(fileName, Encoding.Default);
        return true;
    }

    /** Makes (or empties) a file and opens it for writing. */
    public bool NewFile(string fileName) {
        CloseFile();
        try {
            fWriter = new StreamWriter(fileName, false, Encoding.Default) { AutoFlush = true };
            return true;
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
    }

    /** Writes a string, and a line end when asked to; false when the file is not open for writing. */
    public bool WriteString(string text, bool newLine) {
        if (fWriter == null) {
            return false;
        }
        fWriter.Write(text);
        if (newLine) {
            fWriter.Write("\r\n");
        }
        return true;
    }

    /** Reads the next line; false at the end of the file. */
    public bool ReadLine(ref string line) {
        string read = fReader == null ? null : fReader.ReadLine();
        if (read == null) {
            return false;
        }
        line = read;
        return true;
    }

    public void CloseFile() {
        fReader?.Dispose();
        fWriter?.Dispose();
        fReader = null;
        fWriter = null;
    }
}

} /* Namespace */
