// Host stand-in: the API members that the report scripts of 001 call and 005 does not hold, working on the model
// (Model.cs, Model.001.cs) and the host session (SessionModel). Wrappers that 005 lets a script make itself
// (GenDataBlock, ObjectDimensions, DLTBlock ...) are tied to the model object they show through Ties; the others are
// made on the model object's engine address. The members marked "(as 003)" are the same as the room scripts'
// (Api.003.cs, Api.003.Host.cs) and go once at merge.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

namespace Fusion.Scripting {

/** The kinds of named view (plan, elevation, perspective). */
public enum EViewType { Elevation2, ViewPerspective, Plan }

/** Marks a script function by the name the host's script library knew it by; the host starts nothing by it. */
[AttributeUsage(AttributeTargets.Method)]
public class ScriptAttribute : Attribute {
    public ScriptAttribute(string name) {
        Name = name;
    }

    public string Name { get; }
}

// (as 003)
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

public partial class Base {
    /**
     * Runs a function of another script file (a script assembly) for this object: the public static method of that
     * name that takes the object and the parameters (or the parameters alone). False when the file holds none or it
     * does not return true.
     */
    public bool Execute(string scriptFile, string methodName, GenDataBlock parameters) {
        foreach (Type type in System.Reflection.Assembly.LoadFrom(scriptFile).GetExportedTypes()) {
            foreach (System.Reflection.MethodInfo method in type.GetMethods()) {
                if (method.IsStatic && method.Name == methodName) {
                    int count = method.GetParameters().Length;
                    object result = method.Invoke(null, count == 2 ? new object[] { this, parameters } : new object[] { parameters });
                    return result is bool && (bool)result;
                }
            }
        }
        return false;
    }
}

/** A general data block: values by index (texts, whole numbers, reals, flags), held by a room, an object or a unit. */
public partial class GenDataBlock {
    /** The values shown; a block tied to a text table alone (003) or made by a script gets tables of its own. */
    internal GenData Data {
        get {
            GenData data = Ties.Of<GenData>(this);
            if (data == null) {
                data = new GenData { Texts = Ties.Of<Dictionary<int, string>>(this) ?? new Dictionary<int, string>() };
                Ties.Tie(this, data);
            }
            return data;
        }
    }

    internal Dictionary<int, string> Texts => Data.Texts;

    private static V Get<V>(Dictionary<int, V> values, int id, V none) {
        V value;
        return values.TryGetValue(id, out value) ? value : none;
    }

    /** The n-th value (from 1, in index order) of a table: its index and value; false past the last. */
    private static bool Nth<V>(Dictionary<int, V> values, int n, ref int id, ref V value) {
        var ids = new List<int>(values.Keys);
        ids.Sort();
        if (n < 1 || n > ids.Count) {
            return false;
        }
        id = ids[n - 1];
        value = values[id];
        return true;
    }

    // (as 003)
    public string GetGeneralTextValue(int id) {
        string text;
        return Texts.TryGetValue(id, out text) ? text : "";
    }

    public bool SetGeneralTextValue(int id, string text) {
        Texts[id] = text;
        return true;
    }

    public int GetGeneralNumValue(int id) => Get(Data.Nums, id, 0);
    public double GetGeneralFloatValue(int id) => Get(Data.Floats, id, 0.0);
    public bool GetGeneralBoolValue(int id) => Get(Data.Bools, id, false);

    public bool SetGeneralNumValue(int id, int value) { Data.Nums[id] = value; return true; }
    public bool SetGeneralFloatValue(int id, double value) { Data.Floats[id] = value; return true; }
    public bool SetGeneralBoolValue(int id, bool value) { Data.Bools[id] = value; return true; }

    public bool DeleteGeneralTextValue(int id) => Data.Texts.Remove(id);
    public bool DeleteGeneralNumValue(int id) => Data.Nums.Remove(id);
    public bool DeleteGeneralFloatValue(int id) => Data.Floats.Remove(id);
    public bool DeleteGeneralBoolValue(int id) => Data.Bools.Remove(id);

    public int CountGeneralTextValues() => Data.Texts.Count;
    public int CountGeneralNumValues() => Data.Nums.Count;
    public int CountGeneralFloatValues() => Data.Floats.Count;
    public int CountGeneralBoolValues() => Data.Bools.Count;

    public bool GetNthGeneralNumValue(int n, ref int id, ref int value) => Nth(Data.Nums, n, ref id, ref value);
    public bool GetNthGeneralFloatValue(int n, ref int id, ref double value) => Nth(Data.Floats, n, ref id, ref value);
    public bool GetNthGeneralBoolValue(int n, ref int id, ref bool value) => Nth(Data.Bools, n, ref id, ref value);

    public string GetNthGeneralTextValue(int n, ref int id) {
        string text = "";
        return Nth(Data.Texts, n, ref id, ref text) ? text : "";
    }
}

// (as 003)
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

public partial class Room {
    /** The customer names of a room. */
    public enum EName { kCustomerName = 1, kCustomerName2 = 2 }
}

public partial class RoomBase {
    // (as 003)
    public int CountCatRefs() {
        return Model.CatRefs.Count;
    }

    // (as 003)
    /** The n-th catalogue of the room (from 1), or null. */
    public unsafe CatRef GetCatRef(int n) {
        if (n < 1 || n > Model.CatRefs.Count) {
            return null;
        }
        return new CatRef(this, (CfnManf*)Model.CatRefs[n - 1].Native);
    }

    // (as 003)
    /** The room's main catalogue: its first. */
    public CatRef GetMainCatRef() {
        return GetCatRef(1);
    }

    /** The local id of the room's main catalogue (0 when it uses none). */
    public int MainCatId => Model.CatRefs.Count == 0 ? 0 : Model.CatRefs[0].LocalCatId;

    public LegacyArray<CatRef> GetCatRefs() {
        var catRefs = new LegacyArray<CatRef>();
        for (int i = 1; i <= Model.CatRefs.Count; i++) {
            catRefs.AddItem(GetCatRef(i));
        }
        return catRefs;
    }

    /** The objects (sub-items included) made from a catalogue of the room. */
    private List<RoomObjModel> ObjectsOf(CatRef catRef) {
        return Model.Objects.FindAll(o => catRef != null && o.CatRef == catRef.LocalCatId);
    }

    public int CountObjectsByCatRef(CatRef catRef) {
        return ObjectsOf(catRef).Count;
    }

    public unsafe RoomObj GetNthObjectByCatRef(int n, CatRef catRef) {
        List<RoomObjModel> objects = ObjectsOf(catRef);
        return n < 1 || n > objects.Count ? null : new RoomObj(this, (CfnRoomObj*)objects[n - 1].Native);
    }

    // (as 003)
    public unsafe RoomObj GetObjectByRef(int objectRef) {
        RoomObjModel o = Model.FindObject(objectRef);
        return o == null ? null : new RoomObj(this, (CfnRoomObj*)o.Native);
    }

    // (as 003)
    /** Deletes an object; its sub-items go with it. */
    public void DeleteRoomObject(int objectRef) {
        foreach (RoomObjModel sub in Model.Objects.FindAll(o => o.Parent == objectRef)) {
            DeleteRoomObject(sub.Id);
        }
        Model.Objects.RemoveAll(o => o.Id == objectRef);
    }

    // (as 003)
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

    // (as 003)
    private static double Mm(Distance d, double whenZero) {
        double mm = d.GetDistanceAs(Distance.EUnit.MetricMM).Value;
        return mm == 0 ? whenZero : mm;
    }

    public string RoomTitle => Model.Title;
    public string CustomerName => Model.CustomerName;
    public string CustomerName2 => Model.CustomerName2;
    public string CustomerRef => Model.CustomerRef;
    public string DealerName => Model.DealerName;
    public string DealerKitchenCentreNum => Model.DealerKitchenCentreNum;
    public string DealerVatNum => Model.DealerVatNum;
    public int Deposit => Model.Deposit;
    public string DepositDate => Model.DepositDate;
    public EDiscountType DiscountType => Model.DiscountType;
    /** A room's discount is of one kind (DiscountType): the discounts of the other kinds read 0. */
    public double GlobalDiscount => Model.DiscountType == EDiscountType.Global ? Model.GlobalDiscount : 0;
    public string RoomFileSpec => Model.FileSpec;

    /** The host saves the room to its file; the stand-in's room lives in the model file that FusionHost writes back. */
    public void SaveRoom() {
    }

    private List<string> Address(RoomBase.EAddressType type) {
        List<string> lines;
        return Model.CustomerAddresses.TryGetValue(type, out lines) ? lines : new List<string>();
    }

    private static LegacyArray<string> Lines(List<string> lines) {
        var array = new LegacyArray<string>();
        foreach (string line in lines) {
            array.AddItem(line);
        }
        return array;
    }

    public LegacyArray<string> GetCustomerAddress() => Lines(Address(RoomBase.EAddressType.Home));
    public LegacyArray<string> GetDeliveryAddress() => Lines(Address(RoomBase.EAddressType.Delivery));
    public int CountAddressLines(RoomBase.EAddressType type) => Address(type).Count;

    /** The n-th line (from 1) of a customer address, "" past the last. */
    public string GetCustomerAddressLine(RoomBase.EAddressType type, int n) {
        List<string> lines = Address(type);
        return n < 1 || n > lines.Count ? "" : lines[n - 1];
    }

    public string GetCustomerPhoneNumber(RoomBase.EPhoneType type) {
        string number;
        return Model.CustomerPhones.TryGetValue(type, out number) ? number : "";
    }

    private static string Line(List<string> lines, int n) => n <= lines.Count ? lines[n - 1] : "";

    public void GetDealerMainAddress(ref string l1, ref string l2, ref string l3, ref string l4, ref string l5, ref string l6) {
        List<string> a = Model.DealerAddress;
        l1 = Line(a, 1); l2 = Line(a, 2); l3 = Line(a, 3); l4 = Line(a, 4); l5 = Line(a, 5); l6 = Line(a, 6);
    }

    public void GetDealerDeliveryAddress(ref string l1, ref string l2, ref string l3, ref string l4, ref string l5, ref string l6) {
        List<string> a = Model.DealerDeliveryAddress;
        l1 = Line(a, 1); l2 = Line(a, 2); l3 = Line(a, 3); l4 = Line(a, 4); l5 = Line(a, 5); l6 = Line(a, 6);
    }

    public void GetDealerPhoneNums(ref string phone, ref string fax, ref string other) {
        phone = Line(Model.DealerPhones, 1);
        fax = Line(Model.DealerPhones, 2);
        other = Line(Model.DealerPhones, 3);
    }

    public int CountGeneralText() => Model.GeneralText.Count;

    public string GetNthGeneralTextTitle(int n) => n < 1 || n > Model.GeneralText.Count ? "" : Model.GeneralText[n - 1].Title;

    public string GetNthGeneralTextValue(int n) => n < 1 || n > Model.GeneralText.Count ? "" : Model.GeneralText[n - 1].Value;

    /** The value of the general text with that title, "" when the room has none. */
    public string GetGeneralText(string title) {
        GeneralTextModel text = Model.GeneralText.Find(t => t.Title == title);
        return text == null ? "" : text.Value;
    }

    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GeneralData);
    }

    /** The room's manufacturer discounts: each of its catalogues and its percentage (0 where it has none). */
    public void GetManfDiscounts(ref List<CatRef> catRefs, ref List<Double> percentages) {
        catRefs.Clear();
        percentages.Clear();
        for (int i = 1; i <= Model.CatRefs.Count; i++) {
            double percent = 0;
            if (Model.DiscountType == EDiscountType.ByManufacturer) {
                Model.ManfDiscounts.TryGetValue(Model.CatRefs[i - 1].LocalCatId, out percent);
            }
            catRefs.Add(GetCatRef(i));
            percentages.Add(percent);
        }
    }

    /** The room's report category discounts: each report category and its percentage (0 where it has none). */
    public void GetCategoryDiscounts(ref List<EReportCategory> reportCats, ref List<Double> percentages) {
        reportCats.Clear();
        percentages.Clear();
        foreach (EReportCategory category in Enum.GetValues(typeof(EReportCategory))) {
            double percent = 0;
            if (Model.DiscountType == EDiscountType.ByCategory) {
                Model.CategoryDiscounts.TryGetValue(category, out percent);
            }
            reportCats.Add(category);
            percentages.Add(percent);
        }
    }

    public FusionSystem GetSystem() {
        return new FusionSystem();
    }

    public int NameViewsCount() => Model.NamedViews.Count;

    public int NameViewsCountOfType(EViewType type) => Model.NamedViews.FindAll(v => v.Type == type).Count;

    /** The name of the n-th named view (from 1) of a type, "" past the last. */
    public string NameViewsGetNthNameOfType(int n, EViewType type) {
        List<NamedViewModel> views = Model.NamedViews.FindAll(v => v.Type == type);
        return n < 1 || n > views.Count ? "" : views[n - 1].Name;
    }

    public IEnumerable<NamedViewSettings> GetNamedViewSettings(EViewType type, ENVState state) {
        var settings = new List<NamedViewSettings>();
        foreach (NamedViewModel view in Model.NamedViews.FindAll(v => v.Type == type && v.State == state)) {
            settings.Add(Ties.Tie(new NamedViewSettings(), view));
        }
        return settings;
    }
}

public partial class NamedViewSettings {
    public string Name => Ties.Of<NamedViewModel>(this).Name;
}

public partial class RoomObjBase {
    // (as 003)
    public int ObjectRef => Model.Id;

    // (as 003)
    public string UnitName => Model.Name;

    // (as 003)
    public string OrderCode => Model.OrderCode;

    // (as 003)
    public int VATCategory => Model.VATCategory;

    public string Description => Model.Description;
    public string Annotation => Model.Annotation;
    public string ObjectLinkIndex => Model.LinkIndex;
    public EReportCategory ReportCategory => Model.ReportCategory;

    /** The object's place in the item list: as set, else its place in the room. */
    public int ObjectListPos => Model.ListPos != 0 ? Model.ListPos : Model.Room.Objects.IndexOf(Model) + 1;

    public bool ObjectsLayerVisibility => !Model.Hidden;
    public bool HasValidPrice => !Model.NoPrice;
    public bool IsNonPricedItem => Model.NonPriced;

    /** Prices in pence: retail without and with VAT, trade, surcharge; the display prices are the same. */
    public int RealRetailPrice => Model.RetailPrice;
    public int RealRetailIncVatPrice => Model.RetailIncVatPrice;
    public int RealTradePrice => Model.TradePrice;
    public int RetailDisplayPrice => Model.RetailPrice;
    public int RetailIncVatPrice => Model.RetailIncVatPrice;
    public int RetailIncVatDisplayPrice => Model.RetailIncVatPrice;
    public int SurchargePrice => Model.Surcharge;

    /** The VAT rate (percent) of the object's VAT category. */
    public double VAT => Model.VatRate;

    public bool IsFixture() => Model.Fixture;
    public bool IsRoomObject() => Model.NSU;
    public bool IsSubItem() => Model.Parent != 0;
    public bool IsLeftHanded() => Model.Handing == EHanding.Left || Model.Handing == EHanding.Both;
    public bool IsRightHanded() => Model.Handing == EHanding.Right || Model.Handing == EHanding.Both;

    /** A graphic item: marked so, or made from a graphic unit. */
    public bool IsGraphicItem() {
        UnitModel unit = Model.CatUnit;
        return Model.Graphic || unit != null && unit.IsGraphicItem;
    }

    private List<RoomObjModel> SubItems => Model.Room.Objects.FindAll(o => o.Parent == Model.Id);

    public int CountSubItems() => SubItems.Count;

    public unsafe RoomObj GetNthSubItem(int n) {
        List<RoomObjModel> subItems = SubItems;
        return n < 1 || n > subItems.Count ? null : new RoomObj(fSubscriber, (CfnRoomObj*)subItems[n - 1].Native);
    }

    public unsafe Room GetRoom() {
        return new Room(fSubscriber, (CfnRoom*)Model.Room.Native);
    }

    // (as 003)
    public ObjectDimensions GetDimensions() {
        return Ties.Tie(new ObjectDimensions(), Model);
    }

    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GeneralData);
    }

    // (as 003)
    public unsafe Unit GetCatUnit() {
        UnitModel unit = Model.CatUnit;
        return unit == null ? null : new Unit(this, (CcgSSUnit*)unit.Native);
    }

    // (as 003)
    public unsafe CatRef GetObjectsCatRef() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : new CatRef(this, (CfnManf*)catRef.Native);
    }

    // (as 003)
    /** The object's DLT block: its catalogue's DLT tables with the entries chosen for this object. */
    public DLTBlock GetObjectDLTBlockObj() {
        CatRefModel catRef = Model.Room.FindCatRef(Model.CatRef);
        return catRef == null ? null : DLTBlock.Of(this, catRef, Model.DLTEntries);
    }
}

public partial class CatRef {
    // (as 003)
    unsafe internal CatRefModel Model => HostModel.Find<CatRefModel>(fScriptObj);

    // (as 003)
    public int LocalCatId => Model.LocalCatId;

    // (as 003)
    public int CatUniqueId => Model.Catalogue.CatalogueUniqueID;

    // (as 003)
    public string CatName => Model.Catalogue.CatLongName;

    public string CatPhoneNum => Model.Catalogue.CatPhoneNum;
    public string SupplierAccountNumber => Model.Catalogue.SupplierAccountNumber;

    /** The n-th line (from 1) of the catalogue's address, "" past the last. */
    public string GetCatAddress(int n) => Model.Catalogue.AddressLine(n);

    // (as 003)
    public unsafe Catalogue GetCat() {
        return new Catalogue(this, (CcgSSCatalogue*)Model.Catalogue.Native);
    }

    // (as 003)
    /** The catalogue this one derives from, or null. */
    public unsafe Catalogue GetBaseCat() {
        return Model.Base == null ? null : new Catalogue(this, (CcgSSCatalogue*)Model.Base.Native);
    }

    // (as 003)
    /** The catalogue's n-th DLT block: the stand-in keeps one, of the catalogue's series, with each type's first entry. */
    public DLTBlock GetNthDLTBlockObj(int n) {
        return n == 1 ? DLTBlock.Of(this, Model, new Dictionary<int, int>()) : null;
    }
}

internal partial class CatalogueModel {
    internal string AddressLine(int n) => n < 1 || n > CatAddress.Count ? "" : CatAddress[n - 1];
}

public partial class CatalogueBase {
    public string CatManfName => Model.CatManfName;
    public string CatPhoneNum => Model.CatPhoneNum;
    public string GetCatAddress(int n) => Model.AddressLine(n);

    /** The VAT rate (percent) of a VAT category (1 to 15). */
    public double GetCatVatRate(int category) => Model.VatRate(category);

    // (as 003)
    public int CountUnits() {
        return Model.Units.Count;
    }

    // (as 003)
    public unsafe Unit GetNthUnit(int n) {
        if (n < 1 || n > Model.Units.Count) {
            return null;
        }
        return new Unit(this, (CcgSSUnit*)Model.Units[n - 1].Native);
    }

    // (as 003)
    /** The unit of that name (or order code), or null. */
    public unsafe Unit GetUnit(string name) {
        UnitModel unit = Model.FindUnit(name);
        return unit == null ? null : new Unit(this, (CcgSSUnit*)unit.Native);
    }
}

public partial class Unit {
    // (as 003)
    unsafe internal UnitModel Model => HostModel.Find<UnitModel>(GetScriptObj());

    // (as 003)
    public string UnitName => Model.Name;

    public bool CanAnnotate => Model.CanAnnotate;

    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GeneralData);
    }

    // (as 003)
    public void GetSuggestedDims(int seriesId, ref Distance width, ref Distance depth, ref Distance height) {
        width = new Distance(Distance.EUnit.MetricMM, Model.Width);
        depth = new Distance(Distance.EUnit.MetricMM, Model.Depth);
        height = new Distance(Distance.EUnit.MetricMM, Model.Height);
    }

    /** Which sizes of the unit the user may change. */
    public void GetVariableAxis(ref bool x, ref bool y, ref bool z) {
        x = Model.VariableX;
        y = Model.VariableY;
        z = Model.VariableZ;
    }
}

/**
 * A DLT block: a catalogue's DLT types with the entry chosen for each (the first entry when none was chosen). The
 * "DLT entries" of a block are its types that are shown (not hidden) and hold an entry; colour links are numbered
 * by their id across the block.
 */
public partial class DLTBlock {
    // (as 003)
    internal class Block {
        internal CatRefModel CatRef;
        internal Dictionary<int, int> Chosen;
    }

    // (as 003)
    internal Block Model => Ties.Of<Block>(this);

    // (as 003)
    internal static DLTBlock Of(object owner, CatRefModel catRef, Dictionary<int, int> chosen) {
        var block = (DLTBlock)FormatterServices.GetUninitializedObject(typeof(DLTBlock));
        return Ties.Tie(block, new Block { CatRef = catRef, Chosen = chosen });
    }

    // (as 003)
    public int SeriesID => Model.CatRef.SeriesID;

    // (as 003)
    private DLTEntryModel Entry(int dltType) {
        DLTTypeModel type = Model.CatRef.Catalogue.FindDLTType(dltType);
        if (type == null || type.Entries.Count == 0) {
            return null;
        }
        int entry;
        return Model.Chosen.TryGetValue(dltType, out entry) ? type.Entries.Find(e => e.Id == entry) : type.Entries[0];
    }

    private List<DLTTypeModel> AllTypes => Model.CatRef.Catalogue.DLTTypes.FindAll(t => Entry(t.Id) != null);

    private List<DLTTypeModel> ShownTypes => AllTypes.FindAll(t => !t.Hidden);

    private static T Nth<T>(List<T> list, int n) where T : class => n < 1 || n > list.Count ? null : list[n - 1];

    /** The colour link of that id among the entries chosen in the block, or null. */
    private ColourLinkModel ColourLink(int id) {
        foreach (DLTTypeModel type in AllTypes) {
            ColourLinkModel link = Entry(type.Id).ColourLinks.Find(l => l.Id == id);
            if (link != null) {
                return link;
            }
        }
        return null;
    }

    private List<ColourLinkModel> ColourLinksOf(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? new List<ColourLinkModel>() : entry.ColourLinks;
    }

    public int CountDLTEntries() => ShownTypes.Count;
    public int CountTotalTypes() => AllTypes.Count;
    public int GetNthDLTTypeID(int n) => Nth(ShownTypes, n)?.Id ?? 0;
    public int GetTotalNthDLTType(int n) => Nth(AllTypes, n)?.Id ?? 0;
    public string GetNthDLTTypeDescription(int n) => Nth(ShownTypes, n)?.Description ?? "";
    public string GetNthDLTEntryName(int n) => Nth(ShownTypes, n) == null ? "" : Entry(Nth(ShownTypes, n).Id).Name;
    public bool IsTypeValid(int dltType) => AllTypes.Exists(t => t.Id == dltType);

    /** The ids of the types that hold an entry (the hidden ones too when asked). */
    public LegacyArray<int> GetTypesWithValidEntries(bool includeHidden) {
        var ids = new LegacyArray<int>();
        foreach (DLTTypeModel type in includeHidden ? AllTypes : ShownTypes) {
            ids.AddItem(type.Id);
        }
        return ids;
    }

    // (as 003)
    public string GetDLTTypeDescription(int dltType) {
        DLTTypeModel type = Model.CatRef.Catalogue.FindDLTType(dltType);
        return type == null ? "" : type.Description;
    }

    // (as 003)
    public string GetDLTEntryDescription(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? "" : entry.Name;
    }

    // (as 003)
    public unsafe DLTEntry GetDLTEntry(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? null : new DLTEntry(this, (CcgSSDLTEntry*)entry.Native);
    }

    public int CountDLTColourLinks(int dltType) => ColourLinksOf(dltType).Count;
    public int GetNthDLTColourLink(int dltType, int n) => Nth(ColourLinksOf(dltType), n)?.Id ?? 0;
    public string GetDLTColourLinkDescription(int colourLink) => ColourLink(colourLink)?.Description ?? "";
    public string GetDLTMaterialDescription(int colourLink) => ColourLink(colourLink)?.Material ?? "";

    /** The colour links of the n-th shown type: how many, and the n-th one's description and material. */
    public int CountColoursForNthDLTType(int n) => Nth(ShownTypes, n) == null ? 0 : ColourLinksOf(Nth(ShownTypes, n).Id).Count;

    public string GetNthColourTypeForNthDLTType(int colour, int n) =>
        Nth(ShownTypes, n) == null ? "" : Nth(ColourLinksOf(Nth(ShownTypes, n).Id), colour)?.Description ?? "";

    public string GetNthColourDescForNthDLTType(int colour, int n) =>
        Nth(ShownTypes, n) == null ? "" : Nth(ColourLinksOf(Nth(ShownTypes, n).Id), colour)?.Material ?? "";
}

public partial class DLTEntry {
    // (as 003)
    unsafe internal DLTEntryModel Model => HostModel.Find<DLTEntryModel>(GetScriptObj());

    public int CountColourLists() => Model.ColourLinks.Count;

    /** The type (colour link id) of the n-th colour list. */
    public int GetNthColourListType(int n) => n < 1 || n > Model.ColourLinks.Count ? 0 : Model.ColourLinks[n - 1].Id;

    public DLTColourList GetColourList(int type) {
        ColourLinkModel link = Model.ColourLinks.Find(l => l.Id == type);
        return link == null ? null : Ties.Tie(new DLTColourList(), link);
    }

    /** The entry's general data: its long description is text 1. */
    public GenDataBlock GetGeneralDataBlock() {
        var data = new GenData();
        if (Model.LongDescription != "") {
            data.Texts[1] = Model.LongDescription;
        }
        return Ties.Tie(new GenDataBlock(), data);
    }
}

public partial class DLTColourList {
    public int CountColours() => Ties.Of<ColourLinkModel>(this).Colours;
}

public partial class FusionSystemBase {
    // (as 003)
    /** Where the stand-in host keeps the user's folders: $FUSION_HOME, else the working folder. */
    internal static string Home => Environment.GetEnvironmentVariable("FUSION_HOME") ?? Directory.GetCurrentDirectory();

    // (as 003)
    private static string UserFolder(string name) {
        string folder = Path.Combine(Home, name);
        Directory.CreateDirectory(folder);
        return folder + Path.DirectorySeparatorChar;
    }

    // (as 003)
    public string UserAppDataFolder => UserFolder("AppData");
    public string UserPrefIniFolder => UserFolder("Preferences");
    public string UserDocumentsFolder => UserFolder("Documents");

    // (as 003)
    /** A string of the user strings file, "" when it holds none. */
    public string GetUserString(int appId, int scriptId, int stringId) {
        var strings = new PrefList();
        strings.LoadPreferences(Path.Combine(Home, "UserStrings.ini"));
        return strings.GetPrefString(appId + "_" + scriptId, stringId.ToString(CultureInfo.InvariantCulture));
    }

    // (as 003)
    /** The user's settings of the stand-in host (decimal delimiter and places of prices). */
    public string DecimalDelimiter => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    // (as 003)
    public int NumOfDecimalPlaces => 2;

    public string ThousandDelimiter => SessionModel.Current.ThousandDelimiter;
    public string CurrencySymbol => SessionModel.Current.CurrencySymbol;
    public int PrimaryPricing => SessionModel.Current.PrimaryPricing;

    public DateTime CurrentDateTime =>
        SessionModel.Current.Now == "" ? DateTime.Now : DateTime.Parse(SessionModel.Current.Now, CultureInfo.InvariantCulture);

    public bool RunningEmbedded() => SessionModel.Current.RunningEmbedded;
    public bool GetTestMode() => SessionModel.Current.TestMode;

    /** The user's preferences: Fusion.ini in the user's preference folder (empty when there is none). */
    public PrefList GetDefaultPrefs() {
        var prefs = new PrefList();
        prefs.LoadPreferences(Path.Combine(UserPrefIniFolder, "Fusion.ini"));
        return prefs;
    }

    public UserDialog CreateUserDialog(string title) {
        return new UserDialog(title);
    }

    /** Starts a program: the command line's first word (quoted or not) and the rest as its arguments. */
    public bool LaunchApplicationEx(string commandLine, bool wait) {
        string line = commandLine.Trim();
        int split = line.StartsWith("\"") ? line.IndexOf('"', 1) + 1 : line.IndexOf(' ');
        string program = (split <= 0 ? line : line.Substring(0, split)).Trim('"');
        string arguments = split <= 0 ? "" : line.Substring(split).Trim();
        try {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false })) {
                if (wait) {
                    process.WaitForExit();
                }
            }
            return true;
        } catch (Exception) {
            return false;
        }
    }
}

/** A preference (ini) file: [Section] lines and Entry=value,value lines; an entry may stand more than once. */
public partial class PrefList {
    // (as 003)
    internal class Entry {
        internal string Name;
        internal List<string> Values = new List<string>();
    }
    // (as 003)
    internal class Section {
        internal string Name;
        internal List<Entry> Entries = new List<Entry>();
    }

    // (as 003)
    internal List<Section> Sections => Ties.Of<List<Section>>(this) ?? Ties.Tie(this, new List<Section>()).Sections;

    // (as 003)
    private static bool Same(string a, string b) {
        return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    // (as 003)
    private List<Entry> Entries(string section, string entry) {
        Section s = Sections.Find(x => Same(x.Name, section));
        return s == null ? new List<Entry>() : s.Entries.FindAll(e => Same(e.Name, entry));
    }

    // (as 003)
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

    // (as 003; a value in double quotes loses them)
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

    // (as 003)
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

    // (as 003)
    public LegacyArray<string> GetPrefSections() {
        var names = new LegacyArray<string>();
        foreach (Section s in Sections) {
            names.AddItem(s.Name);
        }
        return names;
    }

    // (as 003)
    public int CountPrefEntries(string section, string entry) {
        return Entries(section, entry).Count;
    }

    // (as 003)
    public int CountPrefValues(string section, string entry, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        return line == null ? 0 : line.Values.Count;
    }

    // (as 003)
    public string GetPrefString(string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        return line == null || valueNum < 1 || valueNum > line.Values.Count ? "" : line.Values[valueNum - 1];
    }

    // (as 003)
    public string GetPrefString(string section, string entry) {
        return GetPrefString(section, entry, 1, 1);
    }

    // (as 003)
    public int GetPrefInteger(string section, string entry, int valueNum, int entryNum) {
        int value;
        return int.TryParse(GetPrefString(section, entry, valueNum, entryNum), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    // (as 003)
    public double GetPrefReal(string section, string entry, int valueNum, int entryNum) {
        double value;
        return double.TryParse(GetPrefString(section, entry, valueNum, entryNum), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    // (as 003)
    /** True for 1, true, yes or on. */
    public bool GetPrefBoolean(string section, string entry, int valueNum, int entryNum) {
        string value = GetPrefString(section, entry, valueNum, entryNum).ToLowerInvariant();
        return value == "1" || value == "true" || value == "yes" || value == "on";
    }

    // (as 003)
    /** A distance in millimetres. */
    public Distance GetPrefDistance(string section, string entry, int valueNum, int entryNum) {
        return new Distance(Distance.EUnit.MetricMM, GetPrefReal(section, entry, valueNum, entryNum));
    }

    /** A file named by its path. */
    public FileSpec GetPrefFileSpec(string section, string entry, int valueNum, int entryNum) {
        return new FileSpec(GetPrefString(section, entry, valueNum, entryNum));
    }

    // (as 003; the setters say they set the value)
    public bool SetPrefString(string value, string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, true);
        while (line.Values.Count < valueNum) {
            line.Values.Add("");
        }
        line.Values[valueNum - 1] = value;
        return true;
    }

    public bool SetPrefInteger(int value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value.ToString(CultureInfo.InvariantCulture), section, entry, valueNum, entryNum);
    }

    public bool SetPrefReal(double value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value.ToString(CultureInfo.InvariantCulture), section, entry, valueNum, entryNum);
    }

    public bool SetPrefBoolean(bool value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value ? "1" : "0", section, entry, valueNum, entryNum);
    }

    public bool SetPrefDistance(Distance value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefReal(value.GetDistanceAs(Distance.EUnit.MetricMM).Value, section, entry, valueNum, entryNum);
    }

    public bool SetPrefFileSpec(string value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefString(value, section, entry, valueNum, entryNum);
    }

    /** Removes a value from an entry line; false when there was none. */
    public bool DeletePrefValue(string section, string entry, int valueNum, int entryNum) {
        Entry line = Line(section, entry, entryNum, false);
        if (line == null || valueNum < 1 || valueNum > line.Values.Count) {
            return false;
        }
        line.Values.RemoveAt(valueNum - 1);
        return true;
    }
}

// (as 003)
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

    public void Next() {
        fPosition++;
    }
}

/** A text file the script reads or writes line by line (Windows-1252 text; each write goes to the file at once). */
public partial class LegacyFile {
    private static readonly Encoding gkText = Encoding.GetEncoding(1252);
    private StreamReader fReader;
    private string fWriting;

    /** Opens a file for reading. */
    public bool OpenFile(string fileName) {
        CloseFile();
        if (!File.Exists(fileName)) {
            return false;
        }
        fReader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), gkText);
        return true;
    }

    /** Makes (or empties) a file and opens it for writing. */
    public bool NewFile(string fileName) {
        CloseFile();
        try {
            File.WriteAllText(fileName, "", gkText);
            fWriting = fileName;
            return true;
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
    }

    public bool IsOpen() => fReader != null || fWriting != null;

    /** Writes a string, and a line end when asked to; false when the file is not open for writing. */
    public bool WriteString(string text, bool newLine) {
        if (fWriting == null) {
            return false;
        }
        File.AppendAllText(fWriting, newLine ? text + "\r\n" : text, gkText);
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
        fReader = null;
        fWriting = null;
    }
}

public static partial class StringExtensions {
    // (as 003)
    /** The number of fields of a string split at a delimiter (1 for a string without it). */
    public static int CountDelimitedFields(this string str, string delimiter) {
        if (string.IsNullOrEmpty(delimiter)) {
            return 1;
        }
        return str.Split(new[] { delimiter }, StringSplitOptions.None).Length;
    }

    // (as 003)
    /** The n-th field (from 1) of a string split at a delimiter, "" past the last. */
    public static string NthDelimitedField(this string str, string delimiter, int n) {
        if (string.IsNullOrEmpty(delimiter)) {
            return n == 1 ? str : "";
        }
        string[] fields = str.Split(new[] { delimiter }, StringSplitOptions.None);
        return n >= 1 && n <= fields.Length ? fields[n - 1] : "";
    }

    // (as 003)
    /** The string without white space at either end. */
    public static string DeWhiteSpace(this string str) {
        return str.Trim();
    }

    /** The string without any of the characters of chars. */
    public static string StripChar(this string str, string chars) {
        var kept = new StringBuilder();
        foreach (char c in str) {
            if (chars.IndexOf(c) < 0) {
                kept.Append(c);
            }
        }
        return kept.ToString();
    }

    /** String order by character codes. */
    public static bool IsGreater(this string str, string other) => string.CompareOrdinal(str, other) > 0;
    public static bool IsLesser(this string str, string other) => string.CompareOrdinal(str, other) < 0;

    /**
     * A price in pence (cents) as money of a currency: with its symbol when asked, with the thousands delimiter when
     * asked, two decimals.
     */
    public static string GetAsCurrency(this int value, EPriceType currencyType, bool withSymbol, bool withThousands) {
        var session = SessionModel.Current;
        var format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        format.NumberDecimalSeparator = new FusionSystem().DecimalDelimiter;
        format.NumberGroupSeparator = withThousands ? session.ThousandDelimiter : "";
        string amount = (Math.Abs(value) / 100.0).ToString("N2", format);
        string symbol = !withSymbol ? "" : (int)currencyType == session.PrimaryPricing ? session.CurrencySymbol : session.AlternateCurrencySymbol;
        return (value < 0 ? "-" : "") + symbol + amount;
    }

    /** A whole number shown with that many decimal places (1234 with 3 is "1.234"). */
    public static string FormatAsDecimal(this int value, int places) {
        return (value / Math.Pow(10, places)).ToString("F" + places, CultureInfo.InvariantCulture);
    }

    public static void GetCDate(this DateTime date, ref int year, ref int month, ref int day) {
        year = date.Year;
        month = date.Month;
        day = date.Day;
    }

    public static string TimeAsString(this DateTime date) {
        return date.ToString("HH:mm", CultureInfo.InvariantCulture);
    }
}

public partial struct Distance {
    private double Millimetres => GetDistanceAs(Distance.EUnit.MetricMM).fValue;

    /** Converts the distance to other units (its length stays). */
    public void SetDistanceUnits(Distance.EUnit units) {
        this = GetDistanceAs(units);
    }

    public static bool operator <(Distance a, Distance b) => a.Millimetres < b.Millimetres;
    public static bool operator >(Distance a, Distance b) => a.Millimetres > b.Millimetres;
    public static bool operator ==(Distance a, Distance b) => a.Millimetres == b.Millimetres;
    public static bool operator !=(Distance a, Distance b) => !(a == b);

    public override bool Equals(object other) => other is Distance && this == (Distance)other;
    public override int GetHashCode() => Millimetres.GetHashCode();
}

} /* Namespace */

// The engine's currency conversion, moved here from the obj file (Fusion__Scripting_obj_Release_net4_dll) with a body.
internal unsafe partial class Module1 {
    /** A price in the primary currency (PrimaryPricing) converted to a currency: the alternate one at its rate. */
    internal static int iuCurrencyConvert(int p0, eutCurrencyType p1) {
        Fusion.Scripting.SessionModel session = Fusion.Scripting.SessionModel.Current;
        return (int)p1 == session.PrimaryPricing ? p0 : (int)Math.Round(p0 * session.AlternateRate, MidpointRounding.AwayFromZero);
    }
}
