// Host stand-in: the API members that the report scripts of 001 call and 005 does not hold, working on the model
// (Model.cs, Model.001.cs) and the host session (SessionModel). Wrappers that 005 lets a script make itself
// (GenDataBlock, ObjectDimensions, DLTBlock ...) are tied to the model object they show through Ties; the others are
// made on the model object's engine address. The members of the same classes that the room scripts of 003 and the
// catalogue scripts of 002 call stand in Api.003.cs, Api.003.Host.cs and Api.002.cs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Fusion.Scripting {

/** Marks a script function by the name the host's script library knew it by; the host starts nothing by it. */
[AttributeUsage(AttributeTargets.Method)]
public class ScriptAttribute : Attribute {
    public ScriptAttribute(string name) {
        Name = name;
    }

    public string Name { get; }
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
    /** The values shown; a block made by a script gets tables of its own. */
    internal GenData Data => Ties.Of<GenData>(this) ?? Ties.Tie(this, new GenData()).Data;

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

    public string GetGeneralTextValue(int id) => Get(Data.Texts, id, "");
    public int GetGeneralNumValue(int id) => Get(Data.Nums, id, 0);
    public double GetGeneralFloatValue(int id) => Get(Data.Floats, id, 0.0);
    public bool GetGeneralBoolValue(int id) => Get(Data.Bools, id, false);

    public bool SetGeneralTextValue(int id, string text) { Data.Texts[id] = text; return true; }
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

public partial class Room {
    /** The customer names of a room. */
    public enum EName { kCustomerName = 1, kCustomerName2 = 2 }
}

public partial class RoomBase {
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

    private List<string> Address(RoomBase.EAddressType type) {
        List<string> lines;
        return Model.CustomerAddresses.TryGetValue(type, out lines) ? lines : new List<string>();
    }

    public LegacyArray<string> GetCustomerAddress() => new LegacyArray<string>(Address(RoomBase.EAddressType.Home));
    public LegacyArray<string> GetDeliveryAddress() => new LegacyArray<string>(Address(RoomBase.EAddressType.Delivery));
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

    public int NameViewsCount() => Model.NamedViews.Count;

    public int NameViewsCountOfType(EViewType type) => Model.NamedViews.FindAll(v => v.Type == type).Count;

    /** The name of the n-th named view (from 1) of a type, "" past the last. */
    public string NameViewsGetNthNameOfType(int n, EViewType type) {
        List<NamedViewModel> views = Model.NamedViews.FindAll(v => v.Type == type);
        return n < 1 || n > views.Count ? "" : views[n - 1].Name;
    }
}

public partial class RoomObjBase {
    public string Description => Model.Description;
    public string Annotation => Model.Annotation;
    public string ObjectLinkIndex => Model.LinkIndex;
    public EReportCategory ReportCategory => Model.ReportCategory;

    /** The object's place in the item list: as set, else its place in the room. */
    public int ObjectListPos => Model.ListPos != 0 ? Model.ListPos : Model.Room.Objects.IndexOf(Model) + 1;

    public bool ObjectsLayerVisibility => !Model.Hidden;
    public bool HasValidPrice => !Model.NoPrice;
    public bool IsNonPricedItem => Model.NonPriced;

    /** Prices in pence: retail without and with VAT, trade, surcharge. */
    public int RealRetailPrice => Model.RetailPrice;
    public int RealRetailIncVatPrice => Model.RetailIncVatPrice;
    public int RealTradePrice => Model.TradePrice;
    public int RetailDisplayPrice => DisplayPrice(o => o.RetailPrice);
    public int RetailIncVatPrice => Model.RetailIncVatPrice;
    public int RetailIncVatDisplayPrice => DisplayPrice(o => o.RetailIncVatPrice);
    public int SurchargePrice => Model.Surcharge;

    /** The host's N/A price. */
    private const int kNAPrice = -2147483647;

    /** A display price: the object's own plus those of its component sub-items; N/A for a component sub-item. */
    private int DisplayPrice(Func<RoomObjModel, int> price) {
        if (IsComponent(Model)) {
            return kNAPrice;
        }
        return price(Model) + SubItems.FindAll(IsComponent).Sum(price);
    }

    /** A component sub-item: of the component-unit report category, with no sub-items of its own. */
    private static bool IsComponent(RoomObjModel o) {
        return o.Parent != 0 && o.ReportCategory == EReportCategory.cComponentUnit && o.SubItems.Count == 0;
    }

    /** The VAT rate (percent) of the object's VAT category. */
    public double VAT => Model.VatRate;

    public bool IsFixture() => Model.Fixture;
    public bool IsSubItem() => Model.Parent != 0;
    public bool IsLeftHanded() => Model.Handing == EHanding.Left || Model.Handing == EHanding.Both;
    public bool IsRightHanded() => Model.Handing == EHanding.Right || Model.Handing == EHanding.Both;

    /** A graphic item: marked so, or made from a graphic unit. */
    public bool IsGraphicItem() {
        UnitModel unit = Model.CatUnit;
        return Model.Graphic || unit != null && unit.IsGraphicItem;
    }

    private List<RoomObjModel> SubItems => Model.SubItems;

    public int CountSubItems() => SubItems.Count;

    public unsafe RoomObj GetNthSubItem(int n) {
        List<RoomObjModel> subItems = SubItems;
        return n < 1 || n > subItems.Count ? null : new RoomObj(fSubscriber, (CfnRoomObj*)subItems[n - 1].Native);
    }

    public unsafe Room GetRoom() {
        return new Room(fSubscriber, (CfnRoom*)Model.Room.Native);
    }

    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GeneralData);
    }

}

public partial class CatRef {
    public string CatPhoneNum => Model.Catalogue.CatPhoneNum;
    public string SupplierAccountNumber => Model.Catalogue.SupplierAccountNumber;

    /** The n-th line (from 1) of the catalogue's address, "" past the last. */
    public string GetCatAddress(int n) => Model.Catalogue.AddressLine(n);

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

}

public partial class Unit {
    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GeneralData);
    }

}

/**
 * A DLT block: a catalogue's DLT types with the entry chosen for each (the first entry when none was chosen). The
 * "DLT entries" of a block are its types that are shown (not hidden) and hold an entry. A colour link is a colour list
 * of a chosen entry, by its type (the id of the catalogue's linked colour that describes it); its material is the
 * name of the list's first colour string.
 */
public partial class DLTBlock {
    private List<DLTTypeModel> AllTypes => Model.CatRef.Catalogue.DLTTypes.FindAll(t => Entry(t.Id) != null);

    private List<DLTTypeModel> ShownTypes => AllTypes.FindAll(t => !t.Hidden);

    private static T Nth<T>(List<T> list, int n) where T : class => n < 1 || n > list.Count ? null : list[n - 1];

    /** The colours of the colour link of that id among the entries chosen in the block, or null. */
    private List<int> ColourLink(int id) {
        foreach (DLTTypeModel type in AllTypes) {
            List<int> colours;
            if (Entry(type.Id).ColourLists.TryGetValue(id, out colours)) {
                return colours;
            }
        }
        return null;
    }

    private List<int> ColourLinksOf(int dltType) {
        DLTEntryModel entry = Entry(dltType);
        return entry == null ? new List<int>() : new List<int>(entry.ColourLists.Keys);
    }

    private static int NthId(List<int> ids, int n) => n < 1 || n > ids.Count ? 0 : ids[n - 1];

    private string ColourLinkDescription(int id) =>
        ColourLink(id) == null ? "" : Model.CatRef.Catalogue.LinkedColours.Find(c => c.Id == id)?.Description ?? "";

    private string MaterialDescription(int id) {
        List<int> colours = ColourLink(id);
        return colours == null || colours.Count == 0 ? "" : Model.CatRef.Catalogue.FindColourString(colours[0])?.Name ?? "";
    }

    public int CountDLTEntries() => ShownTypes.Count;
    public int CountTotalTypes() => AllTypes.Count;
    public int GetNthDLTTypeID(int n) => Nth(ShownTypes, n)?.Id ?? 0;
    public int GetTotalNthDLTType(int n) => Nth(AllTypes, n)?.Id ?? 0;
    public string GetNthDLTTypeDescription(int n) => Nth(ShownTypes, n)?.Description ?? "";
    public string GetNthDLTEntryName(int n) => Nth(ShownTypes, n) is DLTTypeModel type ? Entry(type.Id).Name : "";
    public bool IsTypeValid(int dltType) => AllTypes.Exists(t => t.Id == dltType);

    /** The ids of the types that hold an entry (the hidden ones too when asked). */
    public LegacyArray<int> GetTypesWithValidEntries(bool includeHidden) =>
        new LegacyArray<int>((includeHidden ? AllTypes : ShownTypes).Select(t => t.Id));

    public int CountDLTColourLinks(int dltType) => ColourLinksOf(dltType).Count;
    public int GetNthDLTColourLink(int dltType, int n) => NthId(ColourLinksOf(dltType), n);
    public string GetDLTColourLinkDescription(int colourLink) => ColourLinkDescription(colourLink);
    public string GetDLTMaterialDescription(int colourLink) => MaterialDescription(colourLink);

    /** The colour links of the n-th shown type: how many, and the n-th one's description and material. */
    public int CountColoursForNthDLTType(int n) => Nth(ShownTypes, n) is DLTTypeModel type ? ColourLinksOf(type.Id).Count : 0;

    public string GetNthColourTypeForNthDLTType(int colour, int n) =>
        Nth(ShownTypes, n) is DLTTypeModel type ? ColourLinkDescription(NthId(ColourLinksOf(type.Id), colour)) : "";

    public string GetNthColourDescForNthDLTType(int colour, int n) =>
        Nth(ShownTypes, n) is DLTTypeModel type ? MaterialDescription(NthId(ColourLinksOf(type.Id), colour)) : "";
}

public partial class DLTEntry {
    /** The entry's general data: its long description is text 1. */
    public GenDataBlock GetGeneralDataBlock() {
        var data = new GenData();
        if (Model.LongDescription != "") {
            data.Texts[1] = Model.LongDescription;
        }
        return Ties.Tie(new GenDataBlock(), data);
    }
}

public partial class FusionSystemBase {
    public string ThousandDelimiter => SessionModel.Current.ThousandDelimiter;
    public string CurrencySymbol => SessionModel.Current.CurrencySymbol;
    public int PrimaryPricing => SessionModel.Current.PrimaryPricing;

    public DateTime CurrentDateTime =>
        SessionModel.Current.Now == "" ? DateTime.Now : DateTime.Parse(SessionModel.Current.Now, CultureInfo.InvariantCulture);

    public bool RunningEmbedded() => SessionModel.Current.RunningEmbedded;

    /** The user's preferences: Fusion.ini in the user's preference folder (empty when there is none). */
    public PrefList GetDefaultPrefs() {
        var prefs = new PrefList();
        prefs.LoadPreferences(Path.Combine(UserPrefIniFolder, "Fusion.ini"));
        return prefs;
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

/** The host session a script reaches through Room.GetSystem() (Api.003.Room.cs). */
public partial class PPSystem {
    public bool GetTestMode() => SessionModel.Current.TestMode;
}

public partial class PrefList {
    /** A file named by its path. */
    public FileSpec GetPrefFileSpec(string section, string entry, int valueNum, int entryNum) {
        return new FileSpec(GetPrefString(section, entry, valueNum, entryNum));
    }

    public bool SetPrefDistance(Distance value, string section, string entry, int valueNum, int entryNum) {
        return SetPrefReal(value.Millimetres, section, entry, valueNum, entryNum);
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
        format.NumberDecimalSeparator = FusionSystemBase.CurrentDecimalDelimiter;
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
    /** The length in millimetres, the unit the stand-in model keeps its sizes in. */
    internal double Millimetres => GetDistanceAs(Distance.EUnit.MetricMM).fValue;

    /** Converts the distance to other units (its length stays). */
    public void SetDistanceUnits(Distance.EUnit units) {
        this = GetDistanceAs(units);
    }

    public static bool operator <(Distance a, Distance b) => a.Millimetres < b.Millimetres;
    public static bool operator >(Distance a, Distance b) => a.Millimetres > b.Millimetres;
    public static bool operator <=(Distance a, Distance b) => a.Millimetres <= b.Millimetres;
    public static bool operator >=(Distance a, Distance b) => a.Millimetres >= b.Millimetres;
    public static bool operator ==(Distance a, Distance b) => a.Millimetres == b.Millimetres;
    public static bool operator !=(Distance a, Distance b) => !(a == b);

    public override bool Equals(object other) => other is Distance && this == (Distance)other;
    public override int GetHashCode() => Millimetres.GetHashCode();
}

} /* Namespace */

// The engine's currency conversion, moved here from the obj file (Fusion__Scripting_obj_Release_net4_dll) with a body.
internal unsafe partial class Module1 {
    /** A price in the primary currency (PrimaryPricing) converted to a currency: the alternate one at its rate. */
    internal static int iuCurrencyConvert(int amount, eutCurrencyType currency) {
        Fusion.Scripting.SessionModel session = Fusion.Scripting.SessionModel.Current;
        return (int)currency == session.PrimaryPricing ? amount : (int)Math.Round(amount * session.AlternateRate, MidpointRounding.AwayFromZero);
    }
}
