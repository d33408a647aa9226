// Host stand-in: the host services that the room scripts of 003 call and 005 does not hold: preference (ini) files,
// the user's folders, user strings, the progress bar, and the string helpers of the host's script library.
// The user's folders lie under $FUSION_HOME (else the working folder): AppData/, Preferences/, Temp/, Documents/,
// Logs/ (002 and 006 log there).
// User strings come from $FUSION_HOME/UserStrings.ini: section "<app id>_<script id>", entry "<string id>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Fusion.Scripting {

/**
 * A preference (ini) file: [Section] lines and Entry=value,value lines; an entry may stand more than once; a value in
 * double quotes loses them. The setters say they set the value.
 */
public partial class PrefList {
    internal class Entry {
        internal string Name;
        internal List<string> Values = new List<string>();
    }
    internal class Section {
        internal string Name;
        internal List<Entry> Entries = new List<Entry>();
    }

    internal List<Section> Sections => Ties.Of<List<Section>>(this) ?? Ties.Tie(this, new List<Section>()).Sections;

    private static bool Same(string a, string b) {
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    private List<Entry> Entries(string section, string entry) {
        Section s = Sections.Find(x => Same(x.Name, section));
        return s == null ? new List<Entry>() : s.Entries.FindAll(e => Same(e.Name, entry));
    }

    /** The entry'th line of an entry, made (with the lines before it) when asked to. */
    private Entry Line(string section, string entry, int entryNum, bool make) {
        List<Entry> lines = Entries(section, entry);
        if (entryNum >= 1 && entryNum <= lines.Count) {
            return lines[entryNum - 1];
        }
        if (!make) {
            return null;
        }
        Section s = Sections.Find(x => Same(x.Name, section));
        if (s == null) {
            s = new Section { Name = section };
            Sections.Add(s);
        }
        Entry line = null;
        for (int i = lines.Count; i < Math.Max(1, entryNum); i++) {
            line = new Entry { Name = entry };
            s.Entries.Add(line);
        }
        return line;
    }

    public bool LoadPreferences(string fileName) {
        if (!File.Exists(fileName)) {
            return false;
        }
        Sections.Clear();
        Section current = null;
        foreach (string raw in File.ReadAllLines(fileName, Encoding.Default)) {
            string line = raw.Trim();
            if (line.Length == 0 || line.StartsWith(";")) {
                continue;
            }
            if (line.StartsWith("[") && line.EndsWith("]")) {
                current = new Section { Name = line.Substring(1, line.Length - 2).Trim() };
                Sections.Add(current);
            } else if (current != null && line.IndexOf('=') > 0) {
                int equals = line.IndexOf('=');
                var entry = new Entry { Name = line.Substring(0, equals).Trim() };
                foreach (string value in line.Substring(equals + 1).Split(',')) {
                    string v = value.Trim();
                    entry.Values.Add(v.Length >= 2 && v.StartsWith("\"") && v.EndsWith("\"") ? v.Substring(1, v.Length - 2) : v);
                }
                current.Entries.Add(entry);
            }
        }
        return true;
    }

    public bool SavePreferences(string fileName) {
        var text = new StringBuilder();
        foreach (Section s in Sections) {
            text.Append('[').Append(s.Name).Append("]\r\n");
            foreach (Entry e in s.Entries) {
                text.Append(e.Name).Append('=').Append(string.Join(",", e.Values)).Append("\r\n");
            }
        }
        File.WriteAllText(fileName, text.ToString(), Encoding.Default);
        return true;
    }

    public LegacyArray<string> GetPrefSections() {
        var names = new LegacyArray<string>();
        foreach (Section s in Sections) {
            names.AddItem(s.Name);
        }
        return names;
    }

    public int CountPrefEntries(string section, string entry) {
        return Entries(section, entry).Count;
    }

    public int CountPrefValues(string section, string entry, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        return line == null ? 0 : line.Values.Count;
    }

    public string GetPrefString(string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        return line == null || valueNum < 1 || valueNum > line.Values.Count ? "" : line.Values[valueNum - 1];
    }

    public string GetPrefString(string section, string entry) {
        return GetPrefString(section, entry, 1, 1);
    }

    public int GetPrefInteger(string section, string entry, int valueNum, int entryNum) {
        int value;
        return int.TryParse(GetPrefString(section, entry, valueNum, entryNum), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public int GetPrefInteger(string section, string entry) {
        return GetPrefInteger(section, entry, 1, 1);
    }

    public double GetPrefReal(string section, string entry, int valueNum, int entryNum) {
        double value;
        return double.TryParse(GetPrefString(section, entry, valueNum, entryNum), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    /** An angle in degrees. */
    public double GetPrefAngle(string section, string entry, int valueNum, int entryNum) {
        return GetPrefReal(section, entry, valueNum, entryNum);
    }

    /** True for 1, true, yes or on. */
    public bool GetPrefBoolean(string section, string entry, int valueNum, int entryNum) {
        string value = GetPrefString(section, entry, valueNum, entryNum).ToLowerInvariant();
        return value == "1" || value == "true" || value == "yes" || value == "on";
    }

    /** A distance in millimetres. */
    public Distance GetPrefDistance(string section, string entry, int valueNum, int entryNum) {
        return new Distance(Distance.EUnit.MetricMM, GetPrefReal(section, entry, valueNum, entryNum));
    }

    public bool SetPrefString(string value, string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, true);
        while (line.Values.Count < valueNum) {
            line.Values.Add("");
        }
        line.Values[valueNum - 1] = value;
        return true;
    }

    public bool SetPrefString(string value, string section, string entry) {
        return SetPrefString(value, section, entry, 1, 1);
    }

    public bool SetPrefInteger(int value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value.ToString(CultureInfo.InvariantCulture), section, entry, valueNum, entryNum);
    }

    public bool SetPrefInteger(int value, string section, string entry) {
        return SetPrefInteger(value, section, entry, 1, 1);
    }

    public bool SetPrefReal(double value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value.ToString(CultureInfo.InvariantCulture), section, entry, valueNum, entryNum);
    }

    public bool SetPrefAngle(double value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefReal(value, section, entry, valueNum, entryNum);
    }

    public bool SetPrefBoolean(bool value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value ? "1" : "0", section, entry, valueNum, entryNum);
    }
}

/** The host's progress bar: the stand-in prints what it shows. */
public partial class ProgressDialog {
    private readonly int fCount;
    private int fPosition;

    public ProgressDialog(int count) : this(count, "") {
    }

    public ProgressDialog(int count, string message) : base() {
        fCount = count;
        Console.WriteLine("[progress] " + message + " (0/" + count + ")");
    }

    public void ChangeMessage(string message) {
        Console.WriteLine("[progress] " + message + " (" + fPosition + "/" + fCount + ")");
    }

    public void GoToPosition(int position) {
        fPosition = position;
    }

    public void Next() {
        fPosition++;
    }
}

public partial class FusionSystemBase {
    /** Where the stand-in host keeps the user's folders: $FUSION_HOME, else the working folder. */
    internal static string Home => Environment.GetEnvironmentVariable("FUSION_HOME") ?? Directory.GetCurrentDirectory();

    private static string UserFolder(string name) {
        string folder = Path.Combine(Home, name);
        Directory.CreateDirectory(folder);
        return folder + Path.DirectorySeparatorChar;
    }

    public string UserAppDataFolder => UserFolder("AppData");
    public string UserPrefIniFolder => UserFolder("Preferences");
    public string UserAppTempFolder => UserFolder("Temp");
    public string UserDocumentsFolder => UserFolder("Documents");
    public string UserLogFileFolder => UserFolder("Logs");

    /** A string of the user strings file, "" when it holds none. */
    public string GetUserString(int appId, int scriptId, int stringId) {
        var strings = new PrefList();
        strings.LoadPreferences(Path.Combine(Home, "UserStrings.ini"));
        return strings.GetPrefString(appId + "_" + scriptId, stringId.ToString(CultureInfo.InvariantCulture));
    }
}

public static partial class StringExtensions {
    /** The number of fields of a string split at a delimiter (1 for a string without it). */
    public static int CountDelimitedFields(this string str, string delimiter) {
        if (string.IsNullOrEmpty(delimiter)) {
            return 1;
        }
        return str.Split(new[] { delimiter }, StringSplitOptions.None).Length;
    }

    /** The n-th field (from 1) of a string split at a delimiter, "" past the last. */
    public static string NthDelimitedField(this string str, string delimiter, int n) {
        if (string.IsNullOrEmpty(delimiter)) {
            return n == 1 ? str : "";
        }
        string[] fields = str.Split(new[] { delimiter }, StringSplitOptions.None);
        return n >= 1 && n <= fields.Length ? fields[n - 1] : "";
    }

    public static string NthDelimitedField(this string str, string delimiter) {
        return str.NthDelimitedField(delimiter, 1);
    }

    /** The string without white space at either end. */
    public static string DeWhiteSpace(this string str) {
        return str.Trim();
    }
}

} /* Namespace */
