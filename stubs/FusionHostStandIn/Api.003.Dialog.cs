// Host stand-in: the host's own dialog (UserDialog), which only the native host drew. The stand-in keeps the controls a
// script adds, prints the dialog when it opens, and answers ControlHit from the run's input file: the answers for a
// dialog title (SessionModel.Dialogs, one step per ControlHit) set boxes and pop-up menus by their label, tick check
// boxes (and check-list items) by their label ("label#2": the second control of that label), and press a push button
// or radio button by its text; without an answer the default button is pressed. As in the host, the controls a user works (buttons, boxes, menus, lists) are
// numbered from 8 in each dialog; groups and labels get numbers of their own.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Fusion.Scripting {

public partial class PPSystem {
    public UserDialog CreateUserDialog(string title) {
        return new UserDialog { fTitle = title };
    }
}

public partial class UserDialog {
    private enum Kind { Group, Label, Image, PushButton, CheckBox, CheckList, StringBox, IntegerBox, FloatBox, PopUp, Radio }

    private class Control {
        internal Kind Kind;
        internal string Label = "";
        internal string Value = "";
        internal List<string> Items = new List<string>();
        internal List<bool> Ticks = new List<bool>();
        internal int Selected;
        internal bool Enabled = true;
    }

    private const int kFirstControl = 8;
    private const int kFirstGroup = 1000;
    private const int kMostHits = 100;

    internal string fTitle = "";
    private readonly Dictionary<int, Control> fControls = new Dictionary<int, Control>();
    /** The controls' numbers in the order they were added (the order they show in). */
    private readonly List<int> fOrder = new List<int>();
    private int fNextControl = kFirstControl;
    private int fNextGroup = kFirstGroup;
    private int fDefaultButton;
    private int fEscapeButton;
    private int fHits;

    private int Add(Control control) {
        int id = control.Kind == Kind.Group || control.Kind == Kind.Label || control.Kind == Kind.Image ? fNextGroup++ : fNextControl++;
        fControls.Add(id, control);
        fOrder.Add(id);
        return id;
    }

    private Control Find(int id) {
        Control control;
        if (!fControls.TryGetValue(id, out control)) {
            throw new ArgumentException("dialog \"" + fTitle + "\" has no control " + id);
        }
        return control;
    }

    public int AddColumnToControlGroup(int group, bool expand, bool border) { return Add(new Control { Kind = Kind.Group }); }
    public int AddRowToControlGroup(int group, bool expand, bool border) { return Add(new Control { Kind = Kind.Group }); }
    public int AddLabel(int group, bool expand, string text) { return Add(new Control { Kind = Kind.Label, Label = text }); }
    public void AddImageControl(int group, string fileName, int width, int height, int border) { Add(new Control { Kind = Kind.Image, Label = fileName }); }
    public int AddPushButton(int group, bool expand, string text) { return Add(new Control { Kind = Kind.PushButton, Label = text }); }
    public int AddCheckBox(int group, bool expand, string text, bool isChecked) { return Add(new Control { Kind = Kind.CheckBox, Label = text, Value = isChecked ? "1" : "" }); }

    public int AddStringBox(int group, bool expand, string label, string value, int width) {
        return Add(new Control { Kind = Kind.StringBox, Label = label, Value = value });
    }

    public int AddIntegerBox(int group, bool expand, string label, int value) {
        return Add(new Control { Kind = Kind.IntegerBox, Label = label, Value = value.ToString(CultureInfo.InvariantCulture) });
    }

    public int AddFloatBox(int group, bool expand, string label, double value) {
        return Add(new Control { Kind = Kind.FloatBox, Label = label, Value = value.ToString(CultureInfo.InvariantCulture) });
    }

    /** A pop-up menu; selected is the place (from 1) of the item shown. */
    public int AddPopUpMenu(int group, bool expand, string label, LegacyArray<string> items, int selected) {
        return Add(new Control { Kind = Kind.PopUp, Label = label, Items = new List<string>(items), Selected = selected });
    }

    public int AddCheckBoxList(int group, bool expand, int width, int height, LegacyArray<string> items) {
        var control = new Control { Kind = Kind.CheckList, Items = new List<string>(items) };
        control.Items.ForEach(i => control.Ticks.Add(false));
        return Add(control);
    }

    public int AddRadioButtonGroup(int group, bool expand, LegacyArray<string> items, int selected) {
        return Add(new Control { Kind = Kind.Radio, Items = new List<string>(items), Selected = selected });
    }

    public void SetDefaultButton(int id) { fDefaultButton = id; }
    public void SetEscapeButton(int id) { fEscapeButton = id; }
    public void EnableControl(int id) { Find(id).Enabled = true; }
    public void DisableControl(int id) { Find(id).Enabled = false; }

    public bool GetCheckBoxPushed(int id) { return Find(id).Value == "1"; }
    public string GetStringBoxValue(int id) { return Find(id).Value; }
    public void SetStringBoxValue(int id, string value) { Find(id).Value = value; }

    public int GetIntegerBoxValue(int id) {
        int value;
        return int.TryParse(Find(id).Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public double GetFloatBoxValue(int id) {
        double value;
        return double.TryParse(Find(id).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public int GetPopUpMenuSelected(int id) { return Find(id).Selected; }

    public void ResetPopUpMenu(int id, LegacyArray<string> items, int selected) {
        Control control = Find(id);
        control.Items = new List<string>(items);
        control.Selected = selected;
    }

    public bool GetChecked(int id, int n) { return Find(id).Ticks[n - 1]; }
    public void SetChecked(int id, int n, bool isChecked) { Find(id).Ticks[n - 1] = isChecked; }
    public int GetRadioButtonPressed(int id) { return Find(id).Selected; }
    public void SetRadioButtonPressed(int id, int n) { Find(id).Selected = n; }

    /** Shows the dialog: prints its title and controls. */
    public void Open() {
        Console.WriteLine("[dialog] " + fTitle);
        foreach (int id in fOrder) {
            Control control = fControls[id];
            switch (control.Kind) {
                case Kind.Group:
                case Kind.Image:
                    break;
                case Kind.Label:
                    if (control.Label.Trim() != "") {
                        Console.WriteLine("[dialog]   " + control.Label.Trim());
                    }
                    break;
                case Kind.PushButton:
                    Console.WriteLine("[dialog]   [" + control.Label.Trim() + "]" + (id == fDefaultButton ? " (default)" : ""));
                    break;
                case Kind.PopUp:
                case Kind.Radio:
                    Console.WriteLine("[dialog]   " + control.Label.Trim() + " (" + string.Join("|", control.Items) + "): " + Item(control));
                    break;
                case Kind.CheckList:
                    for (int i = 0; i < control.Items.Count; i++) {
                        Console.WriteLine("[dialog]   [" + (control.Ticks[i] ? "x" : " ") + "] " + control.Items[i]);
                    }
                    break;
                case Kind.CheckBox:
                    Console.WriteLine("[dialog]   [" + (control.Value == "1" ? "x" : " ") + "] " + control.Label.Trim());
                    break;
                default:
                    Console.WriteLine("[dialog]   " + control.Label.Trim() + ": " + control.Value);
                    break;
            }
        }
    }

    private static string Item(Control control) {
        return control.Selected >= 1 && control.Selected <= control.Items.Count ? control.Items[control.Selected - 1] : "";
    }

    private static bool Same(string a, string b) {
        return string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
    }

    /** Waits for the user: plays the next answer for this dialog's title, else presses the default button. */
    public int ControlHit() {
        if (++fHits > kMostHits) {
            throw new InvalidOperationException("dialog \"" + fTitle + "\" was not closed by its answers");
        }
        DialogStep step = SessionModel.Current.NextStep(fTitle);
        if (step == null || step.Press == null) {
            if (step != null) {
                Answer(step);
            }
            int pressed = fDefaultButton != 0 ? fDefaultButton : fEscapeButton;
            Console.WriteLine("[dialog] " + fTitle + ": " + (pressed == 0 ? "no button" : Find(pressed).Label.Trim()));
            return pressed;
        }
        Answer(step);
        Console.WriteLine("[dialog] " + fTitle + ": " + step.Press);
        foreach (KeyValuePair<int, Control> c in fControls) {
            if (c.Value.Kind == Kind.PushButton && Same(c.Value.Label, step.Press)) {
                return c.Key;
            }
            if (c.Value.Kind == Kind.Radio) {
                int n = c.Value.Items.FindIndex(i => Same(i, step.Press));
                if (n >= 0) {
                    c.Value.Selected = n + 1;
                    return c.Key;
                }
            }
        }
        throw new ArgumentException("dialog \"" + fTitle + "\" has no button " + step.Press);
    }

    /** Sets the values and ticks of one answer. */
    private void Answer(DialogStep step) {
        foreach (KeyValuePair<string, string> set in step.Set ?? new Dictionary<string, string>()) {
            Control control = Labelled(set.Key);
            if (control.Kind == Kind.PopUp) {
                control.Selected = control.Items.FindIndex(i => Same(i, set.Value)) + 1;
            } else {
                control.Value = set.Value;
            }
        }
        foreach (KeyValuePair<string, bool> check in step.Check ?? new Dictionary<string, bool>()) {
            Control list = null;
            foreach (Control c in fControls.Values) {
                if (c.Kind == Kind.CheckList && c.Items.Exists(i => Same(i, check.Key))) {
                    list = c;
                }
            }
            if (list != null) {
                list.Ticks[list.Items.FindIndex(i => Same(i, check.Key))] = check.Value;
            } else {
                Labelled(check.Key).Value = check.Value ? "1" : "";
            }
        }
    }

    /** The control of that label; "label#n" names the n-th of several with one label. */
    private Control Labelled(string label) {
        int n = 1;
        int hash = label.LastIndexOf('#');
        if (hash > 0 && int.TryParse(label.Substring(hash + 1), out n)) {
            label = label.Substring(0, hash);
        }
        foreach (int id in fOrder) {
            Control c = fControls[id];
            if (c.Kind != Kind.Group && c.Kind != Kind.Label && Same(c.Label, label) && --n == 0) {
                return c;
            }
        }
        throw new ArgumentException("dialog \"" + fTitle + "\" has no control " + label);
    }

    public void Close() {
        fHits = 0;
    }
}

} /* Namespace */
