// Host stand-in: the parts of the in-memory model (Model.cs) that the room scripts of 003 read and change: the
// catalogues a room uses (CatRefs) with their units, types and DLT tables, the room's general texts, layers, cursor and
// customer details, and per object its place, unit, catalogue, texts, prices and sub-items; the host session's
// catalogue library, users and dongle. The public fields are the JSON format (see README). Sizes and positions are in
// millimetres, angles in degrees.
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {

internal partial class RoomModel {
    public List<CatRefModel> CatRefs = new List<CatRefModel>();
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();
    public List<LayerModel> Layers = new List<LayerModel>();
    public double CursorX;
    public double CursorY;
    public double CursorZ;
    public double CursorOrientation;
    // the customer's details beside those of Model.001.cs
    public string CustomerSalesperson = "";
    public string CustomerTelephone = "";
    public Dictionary<RoomBase.EEmailType, string> CustomerEmails = new Dictionary<RoomBase.EEmailType, string>();
    /** The resource profile (SessionModel.ResourceProfiles) of the room's sales person. */
    public int SalesPersonUniqueID;

    /** The objects as they stood when a script began to walk them (RoomObjs): scripts add and delete while they walk. */
    internal List<RoomObjModel> Listed;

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
    public EHanding Handing;
    public string OrderCode = "";
    public string Description = "";
    public int RetailPrice;
    public int TradePrice;
    public int VATCategory;
    public int Layer;
    public EReportCategory ReportCategory;
    public int PrimaryType;
    public int SecondaryType;
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();
    public Dictionary<int, int> DLTEntries = new Dictionary<int, int>();
    /** The catalogue drawing (group and number) of a non-standard object. */
    public int DrawingGroup;
    public int DrawingNumber;

    /** The catalogue unit this object was made from, or null. */
    internal UnitModel CatUnit {
        get {
            CatRefModel catRef = Room.FindCatRef(CatRef);
            return catRef == null ? null : catRef.Catalogue.FindUnit(Name);
        }
    }
}

/** A catalogue a room uses, under the room's local id (the catalogue it derives from is its BaseCatalogue). */
internal class CatRefModel : ModelObject {
    public int LocalCatId;
    public CatalogueModel Catalogue = new CatalogueModel();
    public int SeriesID;
}

internal partial class NamedViewModel {
    /** What its settings were set to, by setting (the stand-in draws nothing with them). */
    public Dictionary<string, string> Settings = new Dictionary<string, string>();

    internal NamedViewModel Copy() {
        var copy = new NamedViewModel { Name = Name, Type = Type, State = State };
        foreach (var setting in Settings) {
            copy.Settings[setting.Key] = setting.Value;
        }
        return copy;
    }
}

/** A room layer. */
internal class LayerModel {
    public int Id;
    public string Name = "";
    public bool Default;
    public ELayerType Type;
}

internal partial class CatalogueModel {
    public List<UnitModel> Units = new List<UnitModel>();
    public List<TypeModel> PrimaryTypes = new List<TypeModel>();
    public List<DLTTypeModel> DLTTypes = new List<DLTTypeModel>();
    /** The images of the catalogue's image manager (their descriptions). */
    public List<string> Images = new List<string>();

    internal UnitModel FindUnit(string name) {
        return Units.Find(u => u.Name == name || u.OrderCode == name && name != "");
    }

    internal TypeModel FindPrimaryType(int id) {
        return PrimaryTypes.Find(t => t.Id == id);
    }

    /** A secondary type of a primary type; secondary type 0 stands for the primary type. */
    internal TypeModel FindType(int primaryType, int secondaryType) {
        TypeModel type = FindPrimaryType(primaryType);
        return type == null || secondaryType == 0 ? type : type.Secondary.Find(t => t.Id == secondaryType);
    }

    internal DLTTypeModel FindDLTType(int id) {
        return DLTTypes.Find(t => t.Id == id);
    }
}

/** A primary type of a catalogue and its secondary types. */
internal class TypeModel {
    public int Id;
    public string Description = "";
    public List<TypeModel> Secondary = new List<TypeModel>();
}

/** A DLT type of a catalogue and its entries; PreviewGroup/PreviewNumber the drawing that previews them. */
internal partial class DLTTypeModel {
    public int Id;
    public string Description = "";
    public List<DLTEntryModel> Entries = new List<DLTEntryModel>();
    public int PreviewGroup;
    public int PreviewNumber;
}

/**
 * A DLT entry; DependTypes are the DLT types that depend on it; Illustrations the pictures (image descriptions) set
 * for it by size.
 */
internal partial class DLTEntryModel : ModelObject {
    public int Id;
    public string Name = "";
    public List<int> DependTypes = new List<int>();
    public Dictionary<EIllustrationType, string> Illustrations = new Dictionary<EIllustrationType, string>();
}

/**
 * A catalogue unit. Width/Depth/Height are its suggested sizes; RetailPrice (cents) is what a new object of it costs.
 * Its descriptions and drawing per series, and its keyed price tables, stand in Model.002.cs.
 */
internal partial class UnitModel : ModelObject {
    public string Name = "";
    public string OrderCode = "";
    public int MMNumber;
    public int PrimaryType;
    public int SecondaryType;
    public double Width;
    public double Depth;
    public double Height;
    public string DefaultLayer = "";
    public bool LookupPrice;
    public int VatCat = 1;
    public int RetailPrice;
    public bool IsGraphicItem;
    public string ItemType = "";
    public string InfoURL = "";
    public List<int> Series = new List<int>();
    public Dictionary<int, string> GenTexts = new Dictionary<int, string>();
    public List<PriceTableModel> PriceTables = new List<PriceTableModel>();
    public EHanding Handing;
    /** The name its picture in the graphic-add palette goes by ("": its unit name). */
    public string GraphicAddFileName = "";
    public bool CanCallIn = true;
}

/** A price table of a unit: its DLT type (or the multiple types it prices); its place and prices stand in Model.002.cs. */
internal partial class PriceTableModel : ModelObject {
    public int DLTType;
    public List<int> MultipleTypes = new List<int>();
    public bool PricesIncludeVat;
}

/**
 * The host session's parts that the room scripts of 003 use: the licence (dongle) number, the users' resource
 * profiles, the catalogue library and the catalogues selected in it; and which answers to the host's own dialogs
 * (Dialogs, by dialog title) were played.
 */
internal partial class SessionModel {
    public string DongleLicenceNumber = "";
    public List<ResourceProfileModel> ResourceProfiles = new List<ResourceProfileModel>();
    public List<CatalogueModel> Catalogues = new List<CatalogueModel>();
    public List<int> CatalogueSelection = new List<int>();

    /** How many answers of each dialog title were played. */
    private readonly Dictionary<string, int> fPlayed = new Dictionary<string, int>();

    internal CatalogueModel FindCatalogue(int id) {
        return Catalogues.Find(c => c.CatalogueUniqueID == id);
    }

    /** The next answer for a dialog title (dialogs of one title take their answers in turn), or null. */
    internal DialogAnswer NextAnswer(string title) {
        List<DialogAnswer> answers;
        int played;
        fPlayed.TryGetValue(title, out played);
        if (!Dialogs.TryGetValue(title, out answers) || played >= answers.Count) {
            return null;
        }
        fPlayed[title] = played + 1;
        return answers[played];
    }
}

/** A user's resource profile: who they are and how to reach them. */
internal class ResourceProfileModel : ModelObject {
    public int Id;
    public string Name = "";
    public string EmailAddress = "";
    public string PhoneNumber = "";
}

} /* Namespace */
