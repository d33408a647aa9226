// Host stand-in: the parts of the in-memory model (Model.cs) that the report scripts of 001 read: the customer and
// dealer details and addresses, the discounts, deposit, general texts and general data of a room, the catalogues it
// uses (CatRefs: names, addresses, VAT rates, units, DLT tables), per object its unit, codes, texts, report category,
// prices, VAT category and sub-items (Parent), the named views, and the host session (SessionModel: the user's
// currency and number settings, and the answers to the host's dialogs). The public fields are the JSON format (see
// README). Prices are in pence (cents), sizes in millimetres. The fields the room scripts of 003 and the catalogue
// scripts of 002 read too stand in Model.003.cs and Model.002.cs.
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {

internal partial class RoomModel {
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

    internal GenData GeneralData => new GenData { Texts = GenTexts, Nums = GenNums, Floats = GenFloats, Bools = GenBools };
}

internal class GeneralTextModel {
    public string Title = "";
    public string Value = "";
}

internal partial class RoomObjModel {
    public Dictionary<int, int> GenNums = new Dictionary<int, int>();
    public int Surcharge;
    public string Annotation = "";
    /** Place in the item list (0: the object's place in the room) and the link index of its item-list group. */
    public int ListPos;
    public string LinkIndex = "";
    /** Objects without a price, priced by nothing, on a hidden layer, graphic-only, fixtures. */
    public bool NoPrice;
    public bool NonPriced;
    public bool Hidden;
    public bool Graphic;
    public bool Fixture;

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

internal partial class CatalogueModel {
    public string CatManfName = "";
    public string CatPhoneNum = "";
    public List<string> CatAddress = new List<string>();
    public string SupplierAccountNumber = "";
    /** The VAT rates (percent) of VAT categories 1 to 15. */
    public List<double> VatRates = new List<double>();

    internal double VatRate(int category) {
        return category >= 1 && category <= VatRates.Count ? VatRates[category - 1] : 0;
    }
}

/** A hidden DLT type shows only among all types. */
internal partial class DLTTypeModel {
    public bool Hidden;
}

internal partial class DLTEntryModel {
    public string LongDescription = "";
}

internal partial class UnitModel {
    public Dictionary<int, int> GenNums = new Dictionary<int, int>();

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
 * the date it is, the printer page and the answers to the host's own dialogs (UserDialog) by dialog title. FusionHost
 * sets it from the "System" part of its input file.
 */
internal partial class SessionModel {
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
    public Dictionary<string, List<DialogAnswer>> Dialogs = new Dictionary<string, List<DialogAnswer>>();

    internal static SessionModel Current = new SessionModel();
}

} /* Namespace */
