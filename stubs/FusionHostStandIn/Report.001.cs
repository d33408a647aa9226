// Host stand-in: the report layout the host gives a [ReportSection] entry (LSection and its fields: texts, tables,
// boxes, pictures, page details, named views, fonts) and the host's own dialogs (UserDialog). The section keeps the
// fields the report adds to it, by page, and prints them as text (FusionHost prints it after the run): a table one
// line per row, its cells in padded columns; a picture or a named view as its name. Nothing is drawn. A dialog prints
// what it shows and takes its answers (DialogAnswer) from the run's input file (the "Dialogs" of its "System" part, by
// the dialog's title), one control hit per answer; with no answer left it takes the default button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Text;

namespace Fusion.Scripting {

public partial class LSection {
    private class Placed {
        internal LLayField Field;
        internal int Page;
    }

    private readonly List<Placed> fFields = new List<Placed>();
    private readonly Dictionary<int, LTableField> fHeaders = new Dictionary<int, LTableField>();
    private readonly Dictionary<int, LTableField> fFooters = new Dictionary<int, LTableField>();
    private LTableField fDefaultHeader;
    private LTableField fDefaultFooter;
    private Distance fTop = new Distance(0), fLeft = new Distance(0), fBottom = new Distance(0), fRight = new Distance(0);
    private bool fInteractive = true;

    /** The section the host hands a report: interactive (the preview on screen) or not (printing). */
    internal LSection(bool interactive) {
        fInteractive = interactive;
    }

    public bool IsInteractive => fInteractive;

    public int FieldCount => fFields.Count;

    public int PageCount => fFields.Count == 0 ? 1 : fFields.Max(f => f.Page);

    /** The page size (millimetres) of the host's printer page: the session's. */
    public void GetPageSize(ref Distance width, ref Distance height) {
        width = new Distance(Distance.EUnit.MetricMM, SessionModel.Current.PageWidth);
        height = new Distance(Distance.EUnit.MetricMM, SessionModel.Current.PageHeight);
    }

    /** The page size inside the margins. */
    public void GetAdjustedPageSize(ref Distance width, ref Distance height) {
        GetPageSize(ref width, ref height);
        width = width - fLeft - fRight;
        height = height - fTop - fBottom;
    }

    public void SetPageMargins(Distance top, Distance left, Distance bottom, Distance right) {
        fTop = top;
        fLeft = left;
        fBottom = bottom;
        fRight = right;
    }

    public void GetPageMargins(ref Distance top, ref Distance left, ref Distance bottom, ref Distance right) {
        top = fTop;
        left = fLeft;
        bottom = fBottom;
        right = fRight;
    }

    public void SetDefaultFont(LFont font) {
    }

    public void SetDefaultHeaderTable(LTableField table) { fDefaultHeader = table; }
    public void SetDefaultFooterTable(LTableField table) { fDefaultFooter = table; }
    public void SetHeaderTableForPage(int page, LTableField table) { fHeaders[page] = table; }
    public void SetFooterTableForPage(int page, LTableField table) { fFooters[page] = table; }

    /** Adds a field placed by another field (its number, or LastFieldAdded): it goes on that field's page. */
    public void AddFieldRelative(int field, LSection.EPosition fieldPosition, LLayField newField, LSection.EPosition newFieldPosition, bool keep, Distance x, Distance y) {
        int at = field > 0 && field <= fFields.Count ? field : fFields.Count;
        fFields.Add(new Placed { Field = newField, Page = at == 0 ? 1 : fFields[at - 1].Page });
    }

    /** Adds a field placed on a page. */
    public void AddPageRelative(int page, LSection.EPosition pagePosition, LLayField newField, LSection.EPosition newFieldPosition, bool keep, Distance x, Distance y) {
        fFields.Add(new Placed { Field = newField, Page = Math.Max(1, page) });
    }

    /** Where a field is: the field it was placed by and its page; the stand-in lays nothing out, so no place. */
    public void GetFieldLoc(int field, ref int relativeTo, ref int page, ref Distance left, ref Distance top, ref Distance right, ref Distance bottom) {
        int at = field > 0 && field <= fFields.Count ? field : fFields.Count;
        relativeTo = at > 1 ? at - 1 : 0;
        page = at == 0 ? 1 : fFields[at - 1].Page;
    }

    /** The section as text, page by page. */
    internal string Print() {
        var text = new StringBuilder();
        int pages = PageCount;
        for (int page = 1; page <= pages; page++) {
            if (pages > 1) {
                text.AppendLine("---- page " + page + " of " + pages + " ----");
            }
            LTableField header = fHeaders.ContainsKey(page) ? fHeaders[page] : fDefaultHeader;
            LTableField footer = fFooters.ContainsKey(page) ? fFooters[page] : fDefaultFooter;
            Append(text, header, page, pages);
            foreach (Placed placed in fFields.Where(f => f.Page == page)) {
                Append(text, placed.Field, page, pages);
            }
            Append(text, footer, page, pages);
        }
        return text.ToString();
    }

    private static void Append(StringBuilder text, LLayField field, int page, int pages) {
        string shown = field == null ? "" : field.Text(page, pages);
        if (shown.Trim() != "") {
            text.AppendLine(shown.TrimEnd());
        }
    }
}

public partial class LLayField {
    /** What the field shows, as text (one line, or the lines of a table). */
    internal virtual string Text(int page, int pages) {
        return "";
    }

    public void SetJustification(EJustification justification) {
    }

    public void SetBorders(bool left, bool top, bool right, bool bottom) {
    }
}

public partial class LTextField {
    internal string fText;

    public LTextField(LSection section, string text) {
        fText = text ?? "";
    }

    public LTextField(LSection section, string text, LFont font) : this(section, text) {
    }

    public void SetFont(LFont font) {
    }

    internal override string Text(int page, int pages) {
        return fText;
    }
}

public partial class LPageDetailsField {
    /** A text with the page number (%pn) and the number of pages (%pt). */
    public LPageDetailsField(LSection section, string text) : base(section, text) {
    }

    internal override string Text(int page, int pages) {
        return fText.Replace(Constants.kssCurPageNum, page.ToString()).Replace(Constants.kssLastPageNum, pages.ToString());
    }
}

public partial class LTableField {
    private readonly int fColumns;
    private readonly Dictionary<int, Dictionary<int, LLayField>> fRows = new Dictionary<int, Dictionary<int, LLayField>>();

    public LTableField(LSection section, int columns) {
        fColumns = columns;
    }

    public LTableField(LSection section, int columns, Distance width) : this(section, columns) {
    }

    /** Puts a field in a cell (column, row; from 1). */
    public void SetCell(int column, int row, LLayField field) {
        if (!fRows.ContainsKey(row)) {
            fRows[row] = new Dictionary<int, LLayField>();
        }
        fRows[row][column] = field;
    }

    public void SetColumnWidth(int column, Distance width) { }
    public void SetColumnGap(int column, Distance before, Distance after) { }
    public void SetRowGap(int row, Distance before) { }
    public void SetRowGap(int row, Distance before, Distance after) { }
    public void SetBoxTable(bool box) { }
    public void SetSplittable(bool splittable) { }
    public void SetRowLine(int row, bool line) { }
    public void SetColumnLine(int column, bool line) { }

    /** One line per row that shows something, the cells in columns padded to their widest text. */
    internal override string Text(int page, int pages) {
        int columns = Math.Max(fColumns, fRows.Values.SelectMany(r => r.Keys).DefaultIfEmpty(0).Max());
        var rows = new List<string[]>();
        foreach (int row in fRows.Keys.OrderBy(r => r)) {
            var cells = new string[columns];
            for (int c = 1; c <= columns; c++) {
                LLayField field;
                cells[c - 1] = fRows[row].TryGetValue(c, out field) && field != null
                    ? string.Join(" / ", field.Text(page, pages).Split('\n').Select(l => l.Trim()).Where(l => l != ""))
                    : "";
            }
            if (cells.Any(c => c.Trim() != "")) {
                rows.Add(cells);
            }
        }
        var widths = new int[columns];
        foreach (string[] cells in rows) {
            for (int c = 0; c < columns; c++) {
                widths[c] = Math.Max(widths[c], cells[c].Length);
            }
        }
        var text = new StringBuilder();
        foreach (string[] cells in rows) {
            var line = new StringBuilder();
            for (int c = 0; c < columns; c++) {
                if (widths[c] > 0) {
                    line.Append(cells[c].PadRight(widths[c])).Append("  ");
                }
            }
            text.Append(line.ToString().TrimEnd()).Append('\n');
        }
        return text.ToString();
    }
}

public partial class LBoxField {
    public LBoxField(LSection section, Distance width, Distance height) {
    }
}

public partial class LBitMapField {
    private readonly string fFile;

    public LBitMapField(LSection section, string file, Distance width, Distance height) {
        fFile = file ?? "";
    }

    internal override string Text(int page, int pages) {
        return "[picture " + Path.GetFileName(fFile) + "]";
    }
}

public partial class LGraphicViewField {
    private readonly EViewType fType;
    private readonly string fName;

    public LGraphicViewField(LSection section, Room room, Distance width, Distance height, EViewType type, string name) {
        fType = type;
        fName = name ?? "";
    }

    internal override string Text(int page, int pages) {
        return "[" + fType + " view " + fName + "]";
    }
}

/** A font: the text the stand-in prints has none. */
public partial class LFont {
    public LFont(LSection section) {
    }

    public void SetFamily(string family) { }
    public void SetSize(int size) { }
    public void SetBold(bool bold) { }
    public void SetItalic(bool italic) { }
    public void SetUnderlined(bool underlined) { }
}

/** The host session's own dialogs, made through Room.GetSystem(). */
public partial class PPSystem {
    public UserDialog CreateUserDialog(string title) {
        return new UserDialog(title);
    }
}

/**
 * A dialog of the host's own: built by the script, printed, and answered from the run's input file (the session's
 * "Dialogs", by dialog title; dialogs of one title take its answers in turn), one answer per user action: check boxes
 * (and items of check-box lists), string, number and distance boxes and pop-up menus set by name, items of a string
 * list (the n-th list of the dialog) selected, and the control hit. A control's name is its label, else the text of
 * the first string box of its row (the row's caption); "name#2" is the second enabled control of that name. As in the
 * host, the controls a user works are numbered from 8, groups, labels and pictures from 1000. With no answer left the
 * default (else the escape) button is hit once; a script that asks again is stopped.
 */
public partial class UserDialog {
    private const int kFirstControl = 8;
    private const int kFirstGroup = 1000;

    private class Control {
        internal int Id;
        internal int Group;
        internal string Kind;
        internal string Label = "";
        internal string Value = "";
        internal bool Checked;
        internal bool Enabled = true;
        internal List<string> Items = new List<string>();
        internal List<int> Selected = new List<int>();
        internal List<bool> Ticks = new List<bool>();
        internal bool Multiple;
        /** The pressed radio button or the pop-up item shown (from 1). */
        internal int Pressed;
    }

    private readonly string fTitle;
    private readonly List<Control> fControls = new List<Control>();
    private int fNextControl = kFirstControl;
    private int fNextGroup = kFirstGroup;
    private int fDefaultButton;
    private int fEscapeButton;
    private bool fDefaultHit;

    public UserDialog(string title) {
        fTitle = title;
    }

    private int Add(int group, string kind, string label, string value) {
        int id = kind == "group" || kind == "label" || kind == "image" ? fNextGroup++ : fNextControl++;
        fControls.Add(new Control { Id = id, Group = group, Kind = kind, Label = label ?? "", Value = value ?? "" });
        return id;
    }

    private Control Find(int id) {
        Control control = fControls.Find(c => c.Id == id);
        if (control == null) {
            throw new ArgumentException("dialog \"" + fTitle + "\" has no control " + id);
        }
        return control;
    }

    private string Name(Control control) {
        if (control.Label.Trim().Length > 0) {
            return control.Label.Trim();
        }
        Control caption = fControls.Find(c => c.Group == control.Group && c.Kind == "string");
        return caption == null ? "" : caption.Value.Trim();
    }

    /** The enabled control of one of the kinds (any kind when none is given) that a name ("name#n") stands for, or null. */
    private Control Lookup(string name, params string[] kinds) {
        int n;
        int hash = name.LastIndexOf('#');
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n)) {
            name = name.Substring(0, hash);
        } else {
            n = 1;
        }
        List<Control> named = fControls.FindAll(c => (kinds.Length == 0 || kinds.Contains(c.Kind)) && c.Enabled && c.Kind != "label" && Name(c) == name);
        return n >= 1 && n <= named.Count ? named[n - 1] : null;
    }

    private Control Named(string name, params string[] kinds) {
        Control control = Lookup(name, kinds);
        if (control == null) {
            throw new ArgumentException("dialog \"" + fTitle + "\" has no enabled " + (kinds.Length == 0 ? "control" : string.Join("/", kinds)) + " \"" + name + "\"");
        }
        return control;
    }

    private static void Say(string text) {
        Console.WriteLine("[dialog] " + text);
    }

    private int AddItems(int group, string kind, LegacyArray<string> items) {
        int id = Add(group, kind, "", "");
        Find(id).Items.AddRange(items);
        return id;
    }

    public int AddColumnToControlGroup(int group, bool framed, bool equalSize) => Add(group, "group", "", "");
    public int AddRowToControlGroup(int group, bool framed, bool equalSize) => Add(group, "group", "", "");
    public int AddLabel(int group, bool framed, string text) => Add(group, "label", text, "");
    public void AddImageControl(int group, string fileName, int width, int height, int border) { Add(group, "image", fileName, ""); }
    public int AddStringBox(int group, bool framed, string label, string value, int width) => Add(group, "string", label, value);
    public int AddPushButton(int group, bool framed, string caption) => Add(group, "button", caption, "");
    public int AddIntegerBox(int group, bool framed, string label, int value) => Add(group, "integer", label, value.ToString(CultureInfo.InvariantCulture));
    public int AddFloatBox(int group, bool framed, string label, double value) => Add(group, "float", label, value.ToString(CultureInfo.InvariantCulture));

    public int AddCheckBox(int group, bool framed, string caption, bool isChecked) {
        int id = Add(group, "check", caption, "");
        Find(id).Checked = isChecked;
        return id;
    }

    /** A distance box; its value in millimetres. */
    public int AddDistanceBox(int group, bool framed, string label, Distance value) {
        return Add(group, "distance", label, value.Millimetres.ToString(CultureInfo.InvariantCulture));
    }

    /** A group of radio buttons, the pressed-th (from 1) pressed. */
    public int AddRadioButtonGroup(int group, bool framed, LegacyArray<string> labels, int pressed) {
        int id = AddItems(group, "radio", labels);
        Find(id).Pressed = pressed;
        return id;
    }

    /** A pop-up menu, its selected-th item (from 1) shown. */
    public int AddPopUpMenu(int group, bool framed, string label, LegacyArray<string> items, int selected) {
        int id = AddItems(group, "popup", items);
        Find(id).Label = label ?? "";
        Find(id).Pressed = selected;
        return id;
    }

    /** A list of check boxes, none ticked. */
    public int AddCheckBoxList(int group, bool framed, int width, int height, LegacyArray<string> items) {
        int id = AddItems(group, "checklist", items);
        Find(id).Items.ForEach(i => Find(id).Ticks.Add(false));
        return id;
    }

    /** A list of strings, the selected-th item (from 1; 0: none) selected; one or more items may be selected. */
    public int AddStringList(int group, bool framed, LegacyArray<string> items, int selected, int width, int height, bool multiple) {
        int id = AddItems(group, "list", items);
        Find(id).Multiple = multiple;
        SetStringListSelected(id, selected);
        return id;
    }

    public void SetDefaultButton(int id) { fDefaultButton = id; }
    public void SetEscapeButton(int id) { fEscapeButton = id; }
    public void SetInitialFocus(int id) { }
    public void EnableControl(int id) { Find(id).Enabled = true; }
    public void DisableControl(int id) { Find(id).Enabled = false; }
    public bool GetCheckBoxPushed(int id) => Find(id).Checked;
    public string GetStringBoxValue(int id) => Find(id).Value;
    public void SetStringBoxValue(int id, string value) { Find(id).Value = value ?? ""; }
    public int GetRadioButtonPressed(int id) => Find(id).Pressed;
    public void SetRadioButtonPressed(int id, int n) { Find(id).Pressed = n; }
    public int GetPopUpMenuSelected(int id) => Find(id).Pressed;
    public bool GetChecked(int id, int n) => Find(id).Ticks[n - 1];
    public void SetChecked(int id, int n, bool isChecked) { Find(id).Ticks[n - 1] = isChecked; }

    public int GetIntegerBoxValue(int id) {
        int value;
        int.TryParse(Find(id).Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public double GetFloatBoxValue(int id) {
        double value;
        double.TryParse(Find(id).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public Distance GetDistanceBoxValue(int id) {
        double mm;
        double.TryParse(Find(id).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out mm);
        return new Distance(Distance.EUnit.MetricMM, mm);
    }

    /** Gives a pop-up menu other items, the selected-th (from 1) shown. */
    public void ResetPopUpMenu(int id, LegacyArray<string> items, int selected) {
        Control popUp = Find(id);
        popUp.Items.Clear();
        popUp.Items.AddRange(items);
        popUp.Pressed = selected;
    }

    /** The stand-in does not keep which radio buttons are disabled. */
    public void EnableNthRadioButton(int id, int n, bool enable) { Find(id); }

    public int StringListCountItems(int id) => Find(id).Items.Count;
    public string StringListGetItem(int id, int n) => n < 1 || n > Find(id).Items.Count ? "" : Find(id).Items[n - 1];
    public void StringListAddItem(int id, string item) { Find(id).Items.Add(item); }

    public void StringListDeleteItem(int id, int n) {
        Control list = Find(id);
        if (n >= 1 && n <= list.Items.Count) {
            list.Items.RemoveAt(n - 1);
            list.Selected = list.Selected.Where(s => s != n).Select(s => s > n ? s - 1 : s).ToList();
        }
    }

    /** The first selected item (from 1), 0 when none is. */
    public int GetStringListSelected(int id) => Find(id).Selected.Count == 0 ? 0 : Find(id).Selected.Min();

    /** Selects the n-th item alone (0: none). */
    public void SetStringListSelected(int id, int n) {
        Control list = Find(id);
        list.Selected.Clear();
        if (n >= 1 && n <= list.Items.Count) {
            list.Selected.Add(n);
        }
    }

    public void StringListSelectAllItems(int id, bool select) {
        Find(id).Selected = select ? Enumerable.Range(1, Find(id).Items.Count).ToList() : new List<int>();
    }

    public void StringListForceSelection(int id, bool force) {
    }

    public LegacyArray<string> StringListGetSelectedItems(int id) {
        Control list = Find(id);
        return new LegacyArray<string>(list.Selected.OrderBy(s => s).Select(n => list.Items[n - 1]));
    }

    private static string Shown(Control c) => c.Pressed >= 1 && c.Pressed <= c.Items.Count ? c.Items[c.Pressed - 1] : "";

    /** Shows the dialog: its title and what it offers. */
    public void Open() {
        Say(fTitle);
        foreach (Control c in fControls) {
            switch (c.Kind) {
                case "label": if (c.Label.Trim().Length > 0) Say("  " + c.Label.Trim()); break;
                case "button": Say("  [" + c.Label + "]"); break;
                case "check": Say("  [" + (c.Checked ? "x" : " ") + "] " + Name(c)); break;
                case "string": if (c.Enabled) Say("  " + Name(c) + ": " + c.Value); break;
                case "distance":
                case "integer":
                case "float": Say("  " + Name(c) + ": " + c.Value); break;
                case "radio": Say("  ( ) " + string.Join(" ( ) ", c.Items)); break;
                case "popup": Say("  " + Name(c) + " (" + string.Join("|", c.Items) + "): " + Shown(c)); break;
                case "checklist": for (int i = 0; i < c.Items.Count; i++) Say("  [" + (c.Ticks[i] ? "x" : " ") + "] " + c.Items[i]); break;
                case "list": Say("  list: " + string.Join(", ", c.Items)); break;
            }
        }
    }

    /**
     * Waits for the user: applies the next answer (check boxes and check-list items, boxes and pop-up menus, then list
     * items) and returns the control it hits: the one named by Press (a button, a radio button, else a string box),
     * else the list it selects in, else the last check box it sets, else its last box.
     */
    public int ControlHit() {
        DialogAnswer answer = SessionModel.Current.NextAnswer(fTitle);
        if (answer == null) {
            int button = fDefaultButton != 0 ? fDefaultButton : fEscapeButton;
            if (fDefaultHit || button == 0) {
                throw new InvalidOperationException("dialog \"" + fTitle + "\" waits for an answer the input file does not give");
            }
            fDefaultHit = true;
            Say("(" + Find(button).Label + ")");
            return button;
        }
        Control hit = null;
        foreach (var check in answer.Check) {
            Control list = fControls.Find(c => c.Kind == "checklist" && c.Enabled && c.Items.Contains(check.Key));
            if (list != null) {
                list.Ticks[list.Items.IndexOf(check.Key)] = check.Value;
                hit = list;
            } else {
                hit = Named(check.Key, "check");
                hit.Checked = check.Value;
            }
            Say("[" + (check.Value ? "x" : " ") + "] " + check.Key);
        }
        foreach (var set in answer.Set) {
            Control box = Lookup(set.Key, "distance", "integer", "float", "popup") ?? Named(set.Key, "string");
            if (box.Kind == "popup") {
                box.Pressed = box.Items.IndexOf(set.Value) + 1;
            } else {
                box.Value = set.Value;
            }
            hit = hit != null && (hit.Kind == "check" || hit.Kind == "checklist") ? hit : box;
            Say(set.Key + ": " + set.Value);
        }
        if (answer.Select.Count > 0) {
            List<Control> lists = fControls.FindAll(c => c.Kind == "list");
            if (answer.List < 1 || answer.List > lists.Count) {
                throw new ArgumentException("dialog \"" + fTitle + "\" has no list " + answer.List);
            }
            Control list = lists[answer.List - 1];
            list.Selected = answer.Select.Select(item => list.Items.IndexOf(item) + 1).Where(n => n > 0).Take(list.Multiple ? int.MaxValue : 1).ToList();
            hit = list;
            Say("select " + string.Join(", ", answer.Select));
        }
        if (answer.Press.Length > 0) {
            Control radio = fControls.Find(c => c.Kind == "radio" && c.Items.Contains(answer.Press));
            hit = fControls.Find(c => c.Kind == "button" && c.Label.Trim() == answer.Press) ?? radio ?? Named(answer.Press, "string");
            if (hit == radio) {
                radio.Pressed = radio.Items.IndexOf(answer.Press) + 1;
            }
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

} /* Namespace */
