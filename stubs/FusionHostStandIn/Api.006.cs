// Host stand-in: the API members and model parts that the PortesCoulissantes modifier (006) calls and 005 does not
// hold, working on the model (Model.cs): an object's visibility, selection, orientation, parameter replacements and
// sub-items; a catalogue's DLT entries and default DLT block; the script's translation file; the user's log folder.
// The stand-in draws nothing, so resolving an object or the document has nothing to redo.
// Translation file (ResourceStrings.LoadTranslations): "[<library id>_<file id>]" section lines, then
// "<string id>=<text>" lines, the text taken as it stands after "="; lines starting with ";" are comments.
// The second part of this file holds exact copies of b003's declarations (Api.003.cs, Api.003.Host.cs, Model.003.cs)
// that 006 needs too: they go when b003 and b006 are merged.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

namespace Fusion.Scripting {

// Host API enum types that 006 names in `using static` lines only (no member is used).
public enum EAssert { }
public enum EModel { }
public enum EPattern { }
public enum EProposalAttr { }
public enum EProposalType { }
public enum ERoomObjProjection { }
public enum ETracePattern { }
public enum EQueryParameter { }
public enum EDocEvent { }

internal partial class RoomObjModel {
    public bool IsVisible = true;
    public bool Selected;
    public double Pitch;
    public double Roll;
    /** Parameter replacements: parameter number -> value in millimetres. */
    public Dictionary<int, double> ParameterReplacements = new Dictionary<int, double>();

    internal List<RoomObjModel> SubItems => Room.Objects.FindAll(o => o.Parent == Id);
}

public partial class RoomBase {
    /** Adds an object of a catalogue unit at a position, not turned (see the 9-argument form). */
    public int CreateObject(int localCatId, string unitName, Distance x, Distance y, Distance z, Distance posX, Distance posY, Distance posZ) {
        return CreateObject(localCatId, unitName, x, y, z, posX, posY, posZ, 0);
    }

    public unsafe ReadOnlyCollection<RoomObj> GetSelectedObjects() {
        var selected = new List<RoomObj>();
        foreach (RoomObjModel o in Model.Objects.FindAll(o => o.Selected)) {
            selected.Add(new RoomObj(this, (CfnRoomObj*)o.Native));
        }
        return selected.AsReadOnly();
    }

    /** Redraws the document: the stand-in draws nothing. */
    public void DocumentReset() {
    }
}

public partial class RoomObjBase {
    public EReportCategory ReportCategory => Model.ReportCategory;

    public unsafe Room GetRoom() {
        return new Room(this, (CfnRoom*)Model.Room.Native);
    }

    public void SetIsVisible(bool isVisible) {
        Model.IsVisible = isVisible;
    }

    /** Rebuilds the object from its sizes and parameters: the stand-in keeps no geometry to rebuild. */
    public void ForceResolve() {
    }

    public void SetDimensions(ObjectDimensions dimensions) {
        Model.X = dimensions.Object.X;
        Model.Y = dimensions.Object.Y;
        Model.Z = dimensions.Object.Z;
    }

    public void GetObjectPos(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Distance.EUnit.MetricMM, Model.PosX);
        y = new Distance(Distance.EUnit.MetricMM, Model.PosY);
        z = new Distance(Distance.EUnit.MetricMM, Model.PosZ);
    }

    /** Angles in degrees; the yaw is the object's orientation in plan. */
    public void GetObjectOrientation(ref double pitch, ref double yaw, ref double roll) {
        pitch = Model.Pitch;
        yaw = Model.Orientation;
        roll = Model.Roll;
    }

    public void SetObjectOrientation(double pitch, double yaw, double roll) {
        Model.Pitch = pitch;
        Model.Orientation = yaw;
        Model.Roll = roll;
    }

    /** Gives the object the DLT entries chosen in a block (a copy: later changes to the block do not follow). */
    public void SetDLTBlock(DLTBlock block) {
        Model.DLTEntries = new Dictionary<int, int>(block.Model.Chosen);
    }

    public void AddParameterReplacement(int parameter, Distance value) {
        Model.ParameterReplacements[parameter] = value.GetDistanceAs(Distance.EUnit.MetricMM).Value;
    }

    public int CountSubItems() {
        return Model.SubItems.Count;
    }

    /** The n-th sub-item (from 1), or null. */
    public unsafe RoomObj GetNthSubItem(int n) {
        List<RoomObjModel> subItems = Model.SubItems;
        return n < 1 || n > subItems.Count ? null : new RoomObj(fSubscriber, (CfnRoomObj*)subItems[n - 1].Native);
    }
}

public partial class ObjectDimensions {
    /** Sets the sizes this set holds; a room object takes them with SetDimensions. */
    public void SetGraphic(Distance x, Distance y, Distance z) {
        Ties.Tie(this, new RoomObjModel {
            X = x.GetDistanceAs(Distance.EUnit.MetricMM).Value,
            Y = y.GetDistanceAs(Distance.EUnit.MetricMM).Value,
            Z = z.GetDistanceAs(Distance.EUnit.MetricMM).Value
        });
    }
}

public partial class CatRef {
    /** A new DLT block of the catalogue with its default entries (each type's first). */
    public DLTBlock DuplicateDefaultDLTBlock() {
        return DLTBlock.Of(this, Model, new Dictionary<int, int>());
    }
}

public partial class CatalogueBase {
    /** An entry of a DLT type of the catalogue, or null. */
    public unsafe DLTEntry GetDLTEntry(int dltType, int entryId) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        DLTEntryModel entry = type == null ? null : type.Entries.Find(e => e.Id == entryId);
        return entry == null ? null : new DLTEntry(this, (CcgSSDLTEntry*)entry.Native);
    }
}

/** A script's translation file: strings by library, file and string id. */
public partial class ResourceStrings {
    internal Dictionary<string, string> Strings => Ties.Of<Dictionary<string, string>>(this) ?? Ties.Tie(this, new Dictionary<string, string>()).Strings;

    public void LoadTranslations(string fileName) {
        Strings.Clear();
        string section = "";
        foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8)) {
            string trimmed = line.Trim();
            if (trimmed.StartsWith("[") && trimmed.EndsWith("]")) {
                section = trimmed.Substring(1, trimmed.Length - 2).Trim();
            } else if (!trimmed.StartsWith(";") && line.IndexOf('=') > 0) {
                Strings[section + "/" + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
            }
        }
    }

    /** A string of the loaded file, "" when it holds none. */
    public string GetString(int libraryId, int fileId, int stringId) {
        string text;
        return Strings.TryGetValue(libraryId + "_" + fileId + "/" + stringId, out text) ? text : "";
    }
}

public partial class FusionSystemBase {
    public string UserLogFileFolder => UserFolder("Logs");

    /** Sends a line to the debugger attached to the host, if any. */
    public void OutputDebugStringA(string message) {
        System.Diagnostics.Debugger.Log(0, null, message + Environment.NewLine);
    }
}

// ---- Exact copies of b003's declarations (stubs/FusionHostStandIn/Api.003.cs, Api.003.Host.cs, Model.003.cs) ----

internal partial class RoomModel {
    public List<CatRefModel> CatRefs = new List<CatRefModel>();

    internal CatRefModel FindCatRef(int localCatId) {
        return CatRefs.Find(c => c.LocalCatId == localCatId);
    }

    internal int NextObjectId() {
        int id = 0;
        foreach (RoomObjModel o in Objects) {
            id = Math.Max(id, o.Id);
        }
        return id + 1;
    }
}

internal partial class RoomObjModel {
    public int CatRef;
    public double PosX;
    public double PosY;
    public double PosZ;
    public double Orientation;
    public string OrderCode = "";
    public string Description = "";
    public int RetailPrice;
    public int TradePrice;
    public int VATCategory;
    public EReportCategory ReportCategory;
    public int PrimaryType;
    public int SecondaryType;
    public Dictionary<int, int> DLTEntries = new Dictionary<int, int>();
}

/** A catalogue a room uses, under the room's local id; Base is the catalogue it derives from (if any). */
internal class CatRefModel : ModelObject {
    public int LocalCatId;
    public CatalogueModel Catalogue = new CatalogueModel();
    public CatalogueModel Base;
    public int SeriesID;
}

internal partial class CatalogueModel {
    public List<UnitModel> Units = new List<UnitModel>();
    public List<DLTTypeModel> DLTTypes = new List<DLTTypeModel>();

    internal UnitModel FindUnit(string name) {
        return Units.Find(u => u.Name == name || u.OrderCode == name && name != "");
    }

    internal DLTTypeModel FindDLTType(int id) {
        return DLTTypes.Find(t => t.Id == id);
    }
}

/** A DLT type of a catalogue and its entries. */
internal class DLTTypeModel {
    public int Id;
    public string Description = "";
    public List<DLTEntryModel> Entries = new List<DLTEntryModel>();
}

/** A DLT entry; DependTypes are the DLT types that depend on it. */
internal class DLTEntryModel : ModelObject {
    public int Id;
    public string Name = "";
    public List<int> DependTypes = new List<int>();
}

/** A catalogue unit. Width/Depth/Height are its suggested sizes; Prices are in cents. */
internal class UnitModel : ModelObject {
    public string Name = "";
    public string OrderCode = "";
    public int MMNumber;
    public int PrimaryType;
    public int SecondaryType;
    public double Width;
    public double Depth;
    public double Height;
    public string Short = "";
    public string Long = "";
    public string LegendPostscript = "";
    public string DefaultLayer = "";
    public bool LookupPrice;
    public int VatCat = 1;
    public int RetailPrice;
    public bool IsGraphicItem;
    public int ItemType;
    public string InfoURL = "";
    public int DrawingBlock;
    public int DrawingItem;
    public List<int> Series = new List<int>();
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();
    public List<PriceTableModel> PriceTables = new List<PriceTableModel>();
}

/** A price table of a unit: its DLT type (or the multiple types it prices) and its prices (cents). */
internal class PriceTableModel : ModelObject {
    public int DLTType;
    public List<int> MultipleTypes = new List<int>();
    public List<int> Prices = new List<int>();
    public bool PricesIncludeVat;
}

/** The model object behind a wrapper that a script made itself, or that the stand-in made for one. */
internal static class Ties {
    private static readonly ConditionalWeakTable<object, object> fTies = new ConditionalWeakTable<object, object>();

    internal static T Tie<T>(T wrapper, object model) where T : class {
        fTies.Remove(wrapper);
        fTies.Add(wrapper, model);
        return wrapper;
    }

    internal static M Of<M>(object wrapper) where M : class {
        object model;
        return fTies.TryGetValue(wrapper, out model) ? model as M : null;
    }
}

/** The sizes of a room object: graphic (as drawn) and order (as priced); the stand-in keeps one set. */
public partial class ObjectDimensions {
    internal RoomObjModel Object => Ties.Of<RoomObjModel>(this);

    public void GetGraphic(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Distance.EUnit.MetricMM, Object.X);
        y = new Distance(Distance.EUnit.MetricMM, Object.Y);
        z = new Distance(Distance.EUnit.MetricMM, Object.Z);
    }
}

public partial class RoomBase {
    public unsafe RoomObj GetObjectByRef(int objectRef) {
        RoomObjModel o = Model.FindObject(objectRef);
        return o == null ? null : new RoomObj(this, (CfnRoomObj*)o.Native);
    }

    /** Deletes an object; its sub-items go with it. */
    public void DeleteRoomObject(int objectRef) {
        foreach (RoomObjModel sub in Model.Objects.FindAll(o => o.Parent == objectRef)) {
            DeleteRoomObject(sub.Id);
        }
        Model.Objects.RemoveAll(o => o.Id == objectRef);
    }

    /**
     * Adds an object of a catalogue unit (by name or order code) at a position and orientation; zero sizes take the
     * unit's suggested ones. Returns its reference, 0 when the catalogue holds no such unit.
     */
    public int CreateObject(int localCatId, string unitName, Distance x, Distance y, Distance z, Distance posX, Distance posY, Distance posZ, double orientation) {
        CatRefModel catRef = Model.FindCatRef(localCatId);
        UnitModel unit = catRef == null ? null : catRef.Catalogue.FindUnit(unitName);
        if (unit == null) {
            return 0;
        }
        var o = new RoomObjModel {
            Id = Model.NextObjectId(), Name = unit.Name, CatRef = localCatId, Room = Model,
            X = Mm(x, unit.Width), Y = Mm(y, unit.Depth), Z = Mm(z, unit.Height),
            PosX = Mm(posX, 0), PosY = Mm(posY, 0), PosZ = Mm(posZ, 0), Orientation = orientation,
            OrderCode = unit.OrderCode, Description = unit.Short, RetailPrice = unit.RetailPrice, TradePrice = unit.RetailPrice,
            VATCategory = unit.VatCat, PrimaryType = unit.PrimaryType, SecondaryType = unit.SecondaryType
        };
        Model.Objects.Add(o);
        return o.Id;
    }

    private static double Mm(Distance d, double whenZero) {
        double mm = d.GetDistanceAs(Distance.EUnit.MetricMM).Value;
        return mm == 0 ? whenZero : mm;
    }
}

public partial class RoomObjBase {
    public int ObjectRef => Model.Id;

    public string UnitName => Model.Name;

    public ObjectDimensions GetDimensions() {
        return Ties.Tie(new ObjectDimensions(), Model);
    }

    public unsafe CatRef GetObjectsCatRef() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : new CatRef(this, (CfnManf*)catRef.Native);
    }

    /** The object's DLT block: its catalogue's DLT tables with the entries chosen for this object. */
    public DLTBlock GetObjectDLTBlockObj() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : DLTBlock.Of(this, catRef, Model.DLTEntries);
    }

    public unsafe ReadOnlyCollection<RoomObj> GetSubItems() {
        var subItems = new List<RoomObj>();
        foreach (RoomObjModel o in Model.Room.Objects.FindAll(o => o.Parent == Model.Id)) {
            subItems.Add(new RoomObj(fSubscriber, (CfnRoomObj*)o.Native));
        }
        return subItems.AsReadOnly();
    }

    /** Makes the object with that reference a sub-item of this one. */
    public void LinkSubItem(int objectRef) {
        RoomObjModel sub = Model.Room.FindObject(objectRef);
        if (sub != null) {
            sub.Parent = Model.Id;
        }
    }
}

public partial class CatRef {
    unsafe internal CatRefModel Model => HostModel.Find<CatRefModel>(fScriptObj);

    public int LocalCatId => Model.LocalCatId;

    public unsafe Catalogue GetCat() {
        return new Catalogue(this, (CcgSSCatalogue*)Model.Catalogue.Native);
    }
}

/** A DLT block: a catalogue's DLT types with the entry chosen for each (the first entry when none was chosen). */
public partial class DLTBlock {
    internal class Block {
        internal CatRefModel CatRef;
        internal Dictionary<int, int> Chosen;
    }

    internal Block Model => Ties.Of<Block>(this);

    internal static DLTBlock Of(object owner, CatRefModel catRef, Dictionary<int, int> chosen) {
        var block = (DLTBlock)FormatterServices.GetUninitializedObject(typeof(DLTBlock));
        return Ties.Tie(block, new Block { CatRef = catRef, Chosen = chosen });
    }

    private DLTEntryModel Entry(int dltType) {
        DLTTypeModel type = Model.CatRef.Catalogue.FindDLTType(dltType);
        if (type == null || type.Entries.Count == 0) {
            return null;
        }
        int entry;
        return Model.Chosen.TryGetValue(dltType, out entry) ? type.Entries.Find(e => e.Id == entry) : type.Entries[0];
    }

    public unsafe DLTEntry GetDLTEntry(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? null : new DLTEntry(this, (CcgSSDLTEntry*)entry.Native);
    }

    public void SetDLTEntryID(int dltType, int entryId) {
        Model.Chosen[dltType] = entryId;
    }
}

public partial class DLTEntry {
    unsafe internal DLTEntryModel Model => HostModel.Find<DLTEntryModel>(GetScriptObj());

    public string EntryName => Model.Name;
}

/** A preference (ini) file: [Section] lines and Entry=value,value lines; an entry may stand more than once. */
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
                    entry.Values.Add(value.Trim());
                }
                current.Entries.Add(entry);
            }
        }
        return true;
    }

    public int CountPrefEntries(string section, string entry) {
        return Entries(section, entry).Count;
    }

    public string GetPrefString(string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        return line == null || valueNum < 1 || valueNum > line.Values.Count ? "" : line.Values[valueNum - 1];
    }

    public int GetPrefInteger(string section, string entry, int valueNum, int entryNum) {
        int value;
        return int.TryParse(GetPrefString(section, entry, valueNum, entryNum), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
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
}

} /* Namespace */
