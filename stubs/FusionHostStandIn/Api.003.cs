// Host stand-in: the API members that the room scripts of 003 call and 005 does not hold, working on the model
// (Model.cs, Model.003.cs). Wrappers that 005 lets a script make itself (GenDataBlock, ObjectDimensions, PrefList ...)
// are tied to the model object they show through Ties; the others are made on the model object's engine address.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Fusion.Scripting {

/** The model object behind a wrapper that a script made itself, or that the stand-in made for one. */
internal static partial class Ties {
    private static readonly ConditionalWeakTable<object, object> fTies = new ConditionalWeakTable<object, object>();

    internal static T Tie<T>(T wrapper, object model) where T : class {
        fTies.Remove(wrapper);
        fTies.Add(wrapper, model);
        return wrapper;
    }

    /** A wrapper of the stand-in's making (no engine object behind it) tied to a model object; null for none. */
    internal static T Make<T>(object model) where T : class {
        return model == null ? null : Tie((T)FormatterServices.GetUninitializedObject(typeof(T)), model);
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

    public void GetOrder(ref Distance x, ref Distance y, ref Distance z) {
        GetGraphic(ref x, ref y, ref z);
    }
}

public partial class RoomBase {
    public int CountCatRefs() {
        return Model.CatRefs.Count;
    }

    /** The n-th catalogue of the room (from 1), or null. */
    public unsafe CatRef GetCatRef(int n) {
        if (n < 1 || n > Model.CatRefs.Count) {
            return null;
        }
        return new CatRef(this, (CfnManf*)Model.CatRefs[n - 1].Native);
    }

    /** The room's main catalogue: its first. */
    public CatRef GetMainCatRef() {
        return GetCatRef(1);
    }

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
            PosX = posX.Millimetres, PosY = posY.Millimetres, PosZ = posZ.Millimetres, Orientation = orientation,
            OrderCode = unit.OrderCode, Description = unit.Description(catRef.SeriesID, EDescriptionType.Short), RetailPrice = unit.RetailPrice, TradePrice = unit.RetailPrice,
            VATCategory = unit.VatCat, PrimaryType = unit.PrimaryType, SecondaryType = unit.SecondaryType
        };
        Model.Objects.Add(o);
        return o.Id;
    }

    /** A size in millimetres, else (zero) the unit's. */
    private static double Mm(Distance d, double whenZero) {
        return d.Millimetres == 0 ? whenZero : d.Millimetres;
    }

    public int CountLayers() {
        return Model.Layers.Count;
    }

    public int GetNthLayerID(int n) {
        return Model.Layers[n - 1].Id;
    }

    public bool GetLayerInfo(int id, ref string name, ref bool isDefault, ref ELayerType type) {
        LayerModel layer = Model.Layers.Find(l => l.Id == id);
        if (layer == null) {
            return false;
        }
        name = layer.Name;
        isDefault = layer.Default;
        type = layer.Type;
        return true;
    }

    public int CreateUserDefinedLayer(string name) {
        int id = 1;
        foreach (LayerModel l in Model.Layers) {
            id = Math.Max(id, l.Id + 1);
        }
        Model.Layers.Add(new LayerModel { Id = id, Name = name, Type = ELayerType.UserDefined });
        return id;
    }

    /** The room's default DLT block: the main catalogue's default series. */
    public DLTBlock GetDefaultDLTBlock() {
        CatRef main = GetMainCatRef();
        return main == null ? null : main.GetNthDLTBlockObj(1);
    }

    /**
     * Exports the room's geometry to a file: the stand-in renders nothing, so it writes a placeholder naming the
     * objects it would hold.
     */
    public void ExportGeometry(string fileName, RoomBase.EGeometryExportType exportType, bool selectedOnly, bool visibleOnly) {
        var text = new System.Text.StringBuilder("# " + exportType + " geometry placeholder (Fusion host stand-in)\n");
        foreach (RoomObjModel o in Model.Objects) {
            text.Append("# ").Append(o.Name).Append(' ').Append(o.X).Append(' ').Append(o.Y).Append(' ').Append(o.Z).Append('\n');
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
        File.WriteAllText(fileName, text.ToString());
    }
}

public partial class RoomObjBase {
    public int ObjectRef => Model.Id;

    public string UnitName => Model.Name;

    public string OrderCode => Model.OrderCode;

    public int PrimaryTypeRef => Model.PrimaryType;

    public int SecondaryTypeRef => Model.SecondaryType;

    public int RetailPrice => Model.RetailPrice;

    public int VATCategory => Model.VATCategory;

    public ObjectDimensions GetDimensions() {
        return Ties.Tie(new ObjectDimensions(), Model);
    }

    public unsafe Unit GetCatUnit() {
        UnitModel unit = Model.CatUnit;
        return unit == null ? null : new Unit(this, (CcgSSUnit*)unit.Native);
    }

    public unsafe CatRef GetObjectsCatRef() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : new CatRef(this, (CfnManf*)catRef.Native);
    }

    /** The object's DLT block: its catalogue's DLT tables with the entries chosen for this object. */
    public DLTBlock GetObjectDLTBlockObj() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : DLTBlock.Of(catRef, Model.DLTEntries);
    }

    public unsafe ReadOnlyCollection<RoomObj> GetSubItems() {
        var subItems = new List<RoomObj>();
        foreach (RoomObjModel o in SubItems) {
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

    public void SetDescription(string description) { Model.Description = description; }
    public void SetReportCategory(EReportCategory category) { Model.ReportCategory = category; }
    public void SetVATCategory(int category) { Model.VATCategory = category; }
    public void SetRetailPrice(int price) { Model.RetailPrice = price; }
    public void SetTradePrice(int price) { Model.TradePrice = price; }

    /** Sets the retail price from a price that includes the VAT of the object's VAT category. */
    public void SetRetailIncVatPrice(int price) { Model.RetailPrice = (int)Math.Round(price * 100 / (100 + Model.VatRate), MidpointRounding.AwayFromZero); }

    public bool SetObjectsLayer(int layerId) {
        if (Model.Room.Layers.Find(l => l.Id == layerId) == null) {
            return false;
        }
        Model.Layer = layerId;
        return true;
    }
}

public partial class CatRef {
    unsafe internal CatRefModel Model => HostModel.Find<CatRefModel>(fScriptObj);

    public int LocalCatId => Model.LocalCatId;

    public int CatUniqueId => Model.Catalogue.CatalogueUniqueID;

    public string CatName => Model.Catalogue.CatLongName;

    public string CatFileSpec => Model.Catalogue.CatalogueFileSpec;

    public unsafe Catalogue GetCat() {
        return new Catalogue(this, (CcgSSCatalogue*)Model.Catalogue.Native);
    }

    /** The catalogue this one derives from, or null. */
    public unsafe Catalogue GetBaseCat() {
        CatalogueModel baseCat = Model.Catalogue.BaseCatalogue;
        return baseCat == null ? null : new Catalogue(this, (CcgSSCatalogue*)baseCat.Native);
    }

    /** The catalogue's n-th DLT block: the stand-in keeps one, of the catalogue's series, with each type's first entry. */
    public DLTBlock GetNthDLTBlockObj(int n) {
        return n == 1 ? DLTBlock.Of(Model, new Dictionary<int, int>()) : null;
    }
}

public partial class CatalogueBase {
    public int CountUnits() {
        return Model.Units.Count;
    }

    public unsafe Unit GetNthUnit(int n) {
        if (n < 1 || n > Model.Units.Count) {
            return null;
        }
        return new Unit(this, (CcgSSUnit*)Model.Units[n - 1].Native);
    }

    /** The unit of that name (or order code), or null. */
    public unsafe Unit GetUnit(string name) {
        UnitModel unit = Model.FindUnit(name);
        return unit == null ? null : new Unit(this, (CcgSSUnit*)unit.Native);
    }

    public int CountPrimaryTypes() {
        return Model.PrimaryTypes.Count;
    }

    public int GetNthPrimaryType(int n) {
        return n < 1 || n > Model.PrimaryTypes.Count ? 0 : Model.PrimaryTypes[n - 1].Id;
    }

    public int CountSecondaryTypes(int primaryType) {
        TypeModel type = Model.FindPrimaryType(primaryType);
        return type == null ? 0 : type.Secondary.Count;
    }

    public int GetNthSecondaryType(int n, int primaryType) {
        TypeModel type = Model.FindPrimaryType(primaryType);
        return type == null || n < 1 || n > type.Secondary.Count ? 0 : type.Secondary[n - 1].Id;
    }

    public string GetPrimaryTypeDescription(int primaryType) {
        TypeModel type = Model.FindPrimaryType(primaryType);
        return type == null ? "" : type.Description;
    }

    /** The description of a secondary type; of secondary type 0, its primary type's. */
    public string GetSecondaryTypeDescription(int primaryType, int secondaryType) {
        TypeModel type = Model.FindType(primaryType, secondaryType);
        return type == null ? "" : type.Description;
    }
}

public partial class Unit {
    unsafe internal UnitModel Model => HostModel.Find<UnitModel>(GetScriptObj());

    public string UnitName => Model.Name;
    public string OrderCode => Model.OrderCode;
    public int MMNumber => Model.MMNumber;
    public int PrimaryType => Model.PrimaryType;
    public int SecondaryType => Model.SecondaryType;
    public bool LookupPriceFlag => Model.LookupPrice;
    public int VatCat => Model.VatCat;
    public string DefaultLayerStr => Model.DefaultLayer;
    public bool IsGraphicItem => Model.IsGraphicItem;

    /** The series the unit has entries in (the catalogue's default series when it names none). */
    public int CountSeriesEntries() {
        return Math.Max(1, Model.Series.Count);
    }

    public int GetNthSeriesEntryID(int n) {
        return Model.Series.Count == 0 ? Constants.kcgDefaultSeriesID : Model.Series[n - 1];
    }

    public void GetSuggestedDims(int seriesId, ref Distance width, ref Distance depth, ref Distance height) {
        width = new Distance(Distance.EUnit.MetricMM, Model.Width);
        depth = new Distance(Distance.EUnit.MetricMM, Model.Depth);
        height = new Distance(Distance.EUnit.MetricMM, Model.Height);
    }

    public string GetUnitItemInfoURL(int seriesId) {
        return Model.InfoURL;
    }
}

/** The price tables of a unit. */
public partial class PriceTableList {
    internal List<PriceTableModel> Tables => Ties.Of<List<PriceTableModel>>(this);

    public int Count() {
        return Tables.Count;
    }

    public unsafe PriceTable GetNthPriceTable(int n) {
        if (n < 1 || n > Tables.Count) {
            return null;
        }
        return new PriceTable(this, (CcgSSTable*)Tables[n - 1].Native);
    }
}

public partial class PriceTable {
    unsafe internal PriceTableModel Model => HostModel.Find<PriceTableModel>(GetScriptObj());

    public int DLTType => Model.DLTType;
    public bool PricesIncludeVatFlag => Model.PricesIncludeVat;

    public int CountMultipleTypes() {
        return Model.MultipleTypes.Count;
    }

    public int GetNthMultipleType(int n) {
        return Model.MultipleTypes[n - 1];
    }
}

/** A DLT block: a catalogue's DLT types with the entry chosen for each (the first entry when none was chosen). */
public partial class DLTBlock {
    internal class Block {
        internal CatRefModel CatRef;
        internal Dictionary<int, int> Chosen;
    }

    internal Block Model => Ties.Of<Block>(this);

    internal static DLTBlock Of(CatRefModel catRef, Dictionary<int, int> chosen) {
        return Ties.Make<DLTBlock>(new Block { CatRef = catRef, Chosen = chosen });
    }

    public int SeriesID => Model.CatRef.SeriesID;

    private DLTEntryModel Entry(int dltType) {
        DLTTypeModel type = Model.CatRef.Catalogue.FindDLTType(dltType);
        if (type == null || type.Entries.Count == 0) {
            return null;
        }
        int entry;
        return Model.Chosen.TryGetValue(dltType, out entry) ? type.Entries.Find(e => e.Id == entry) : type.Entries[0];
    }

    public string GetDLTTypeDescription(int dltType) {
        DLTTypeModel type = Model.CatRef.Catalogue.FindDLTType(dltType);
        return type == null ? "" : type.Description;
    }

    public string GetDLTEntryDescription(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? "" : entry.Name;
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

    public int CountDependTypes() {
        return Model.DependTypes.Count;
    }

    public int GetNthDependType(int n) {
        return Model.DependTypes[n - 1];
    }
}

public partial class FusionSystemBase {
    /** The user's settings of the stand-in host (decimal delimiter and places of prices). */
    public string DecimalDelimiter => CurrentDecimalDelimiter;
    internal static string CurrentDecimalDelimiter => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    public int NumOfDecimalPlaces => 2;
}

} /* Namespace */
