// Host stand-in: the parts of the in-memory model (Model.cs) that the report scripts of 001 read: the customer and
// dealer details and addresses, the discounts, deposit, general texts and general data of a room, the catalogues it
// uses (CatRefs: names, addresses, VAT rates, units, DLT tables), per object its unit, codes, texts, report category,
// prices, VAT category and sub-items (Parent), the named views, and the host session (SessionModel: the user's
// currency and number settings, and the answers to the host's dialogs). The public fields are the JSON format (see
// README). Prices are in pence (cents), sizes in millimetres. The declarations marked "(as 003)" are the same as the
// room scripts' (Model.003.cs) and go once at merge.
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {

internal partial class RoomModel {
    // (as 003)
    public List<CatRefModel> CatRefs = new List<CatRefModel>();
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();

    public Dictionary<int, int> GenNums = new Dictionary<int, int>();
    public Dictionary<int, double> GenFloats = new Dictionary<int, double>();
    public Dictionary<int, bool> GenBools = new Dictionary<int, bool>();
    public string CustomerName = "";
    public string CustomerName2 = "";
    public string CustomerRef = "";
    public Dictionary<RoomBase.EAddressType, List<string>> CustomerAddresses = new Dictionary<RoomBase.EAddressType, List<string>>();
    public Dictionary<RoomBase.EPhoneType, string> CustomerPhones = new Dictionary<RoomBase.EPhoneType, string>();
    public string DealerName = "";
    public string DealerKitchenCentreNum = "";
    public string DealerVatNum = "";
    public List<string> DealerAddress = new List<string>();
    public List<string> DealerDeliveryAddress = new List<string>();
    public List<string> DealerPhones = new List<string>();
    public int Deposit;
    public string DepositDate = "";
    public EDiscountType DiscountType;
    public double GlobalDiscount;
    /** Discount per catalogue (by its LocalCatId) and per report category, in percent (none: 0). */
    public Dictionary<int, double> ManfDiscounts = new Dictionary<int, double>();
    public Dictionary<EReportCategory, double> CategoryDiscounts = new Dictionary<EReportCategory, double>();
    /** The room's general texts (title and value), in order. */
    public List<GeneralTextModel> GeneralText = new List<GeneralTextModel>();
    public string FileSpec = "";
    /** The answers to the host's own dialogs (UserDialog) during a run, by dialog title. */
    public Dictionary<string, List<DialogAnswer>> Dialogs = new Dictionary<string, List<DialogAnswer>>();

    // (as 003)
    internal CatRefModel FindCatRef(int localCatId) {
        return CatRefs.Find(c => c.LocalCatId == localCatId);
    }

    // (as 003)
    internal int NextObjectId() {
        int id = 0;
        foreach (RoomObjModel o in Objects) {
            id = Math.Max(id, o.Id);
        }
        return id + 1;
    }

    internal GenData GeneralData => new GenData { Texts = GenTexts, Nums = GenNums, Floats = GenFloats, Bools = GenBools };
}

internal class GeneralTextModel {
    public string Title = "";
    public string Value = "";
}

internal partial class RoomObjModel {
    // (as 003)
    public int CatRef;
    public double PosX;
    public double PosY;
    public double PosZ;
    public double Orientation;
    public EHanding Handing;
    public string OrderCode = "";
    public string Description = "";
    public int RetailPrice;
    public int TradePrice;
    public int VATCategory;
    public EReportCategory ReportCategory;
    public int PrimaryType;
    public int SecondaryType;
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();
    public Dictionary<int, int> DLTEntries = new Dictionary<int, int>();

    public Dictionary<int, int> GenNums = new Dictionary<int, int>();
    public int Surcharge;
    public string Annotation = "";
    /** Place in the item list (0: the object's place in the room) and the link index of its item-list group. */
    public int ListPos;
    public string LinkIndex = "";
    /** Objects without a price, priced by nothing, on a hidden layer, graphic-only, fixtures, room objects (NSU). */
    public bool NoPrice;
    public bool NonPriced;
    public bool Hidden;
    public bool Graphic;
    public bool Fixture;
    public bool NSU;

    // (as 003)
    /** The catalogue unit this object was made from, or null. */
    internal UnitModel CatUnit {
        get {
            CatRefModel catRef = Room.FindCatRef(CatRef);
            return catRef == null ? null : catRef.Catalogue.FindUnit(Name);
        }
    }

    /** The VAT rate (percent) of the object's VAT category in its catalogue; 0 for category 0. */
    internal double VatRate {
        get {
            CatRefModel catRef = Room.FindCatRef(CatRef);
            return catRef == null ? 0 : catRef.Catalogue.VatRate(VATCategory);
        }
    }

    /** The retail price with its VAT, rounded to the penny. */
    internal int RetailIncVatPrice => RetailPrice + (int)Math.Round(RetailPrice * VatRate / 100, MidpointRounding.AwayFromZero);

    internal GenData GeneralData => new GenData { Texts = GenTexts, Nums = GenNums };
}

// (as 003)
/** A catalogue a room uses, under the room's local id; Base is the catalogue it derives from (if any). */
internal class CatRefModel : ModelObject {
    public int LocalCatId;
    public CatalogueModel Catalogue = new CatalogueModel();
    public CatalogueModel Base;
    public int SeriesID;
}

internal partial class CatalogueModel {
    // (as 003)
    public List<UnitModel> Units = new List<UnitModel>();
    public List<DLTTypeModel> DLTTypes = new List<DLTTypeModel>();

    public string CatManfName = "";
    public string CatPhoneNum = "";
    public List<string> CatAddress = new List<string>();
    public string SupplierAccountNumber = "";
    /** The VAT rates (percent) of VAT categories 1 to 15. */
    public List<double> VatRates = new List<double>();

    // (as 003)
    internal UnitModel FindUnit(string name) {
        return Units.Find(u => u.Name == name || u.OrderCode == name && name != "");
    }

    // (as 003)
    internal DLTTypeModel FindDLTType(int id) {
        return DLTTypes.Find(t => t.Id == id);
    }

    internal double VatRate(int category) {
        return category >= 1 && category <= VatRates.Count ? VatRates[category - 1] : 0;
    }
}

// (as 003; Hidden, the colour links and the long description added)
/** A DLT type of a catalogue and its entries; a hidden type shows only among all types. */
internal partial class DLTTypeModel {
    public int Id;
    public string Description = "";
    public List<DLTEntryModel> Entries = new List<DLTEntryModel>();
    public bool Hidden;
}

/** A DLT entry; DependTypes are the DLT types that depend on it; its colour links (lists of colours) by id. */
internal partial class DLTEntryModel : ModelObject {
    public int Id;
    public string Name = "";
    public List<int> DependTypes = new List<int>();
    public string LongDescription = "";
    public List<ColourLinkModel> ColourLinks = new List<ColourLinkModel>();
}

/** A colour link of a DLT entry: its description, the material chosen and how many colours its list offers. */
internal class ColourLinkModel {
    public int Id;
    public string Description = "";
    public string Material = "";
    public int Colours = 2;
}

// (as 003; GenNums, CanAnnotate and the variable axes added)
/** A catalogue unit. Width/Depth/Height are its suggested sizes; Prices are in cents. */
internal partial class UnitModel : ModelObject {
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

    public Dictionary<int, int> GenNums = new Dictionary<int, int>();
    public bool CanAnnotate = true;
    public bool VariableX;
    public bool VariableY;
    public bool VariableZ;

    internal GenData GeneralData => new GenData { Texts = GenTexts, Nums = GenNums };
}

internal partial class NamedViewModel {
    public EViewType Type = EViewType.Plan;
    public ENVState State = ENVState.Full;
}

/** The general data of a room, object, unit or DLT entry: values by index, one table per kind. */
internal class GenData {
    internal Dictionary<int, string> Texts = new Dictionary<int, string>();
    internal Dictionary<int, int> Nums = new Dictionary<int, int>();
    internal Dictionary<int, double> Floats = new Dictionary<int, double>();
    internal Dictionary<int, bool> Bools = new Dictionary<int, bool>();
}

/**
 * The host session of a run: the user's currency and number settings, whether Fusion runs embedded or in test mode,
 * the date it is and the printer page. FusionHost sets it from the "System" part of its input file.
 */
internal class SessionModel {
    public string CurrencySymbol = "£";
    public string AlternateCurrencySymbol = "€";
    /** Alternate currency units per primary currency unit. */
    public double AlternateRate = 1.0;
    public int PrimaryPricing;
    public string ThousandDelimiter = ",";
    /** The printer page (millimetres) a report section lays out on. */
    public double PageWidth = 210;
    public double PageHeight = 297;
    public bool RunningEmbedded;
    public bool TestMode;
    /** The date and time it is for the scripts (empty: now). */
    public string Now = "";

    internal static SessionModel Current = new SessionModel();
}

// (as 002; List and Select added)
/**
 * One answer to a host dialog: boxes to set and check boxes to tick (by name), items to select in the dialog's List-th
 * string list, and the control to press.
 */
internal class DialogAnswer {
    public Dictionary<string, string> Set = new Dictionary<string, string>();
    public Dictionary<string, bool> Check = new Dictionary<string, bool>();
    public string Press = "";
    public int List = 1;
    public List<string> Select = new List<string>();

    /** The answers of the catalogue file a run read last, by dialog title. */
    internal static Dictionary<string, List<DialogAnswer>> Current = new Dictionary<string, List<DialogAnswer>>();
}

} /* Namespace */
