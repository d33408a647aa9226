// Host stand-in: the catalogue API members that the catalogue scripts of 002 call and 005 does not hold, working on
// the model (Model.cs, Model.002.cs). Units, price tables and DLT entries are made on their model object's engine
// address; the other wrappers are tied to the model object they show (Ties). GetDrawing and
// GetPriceTables hand back copies: a script's changes reach the catalogue through RepladDrawing / SetPriceTables.
// The members of the same classes that the room scripts of 003 call stand in Api.003.cs.
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {

/** The kinds of a unit's price tables. */
public enum EPriceTableType { eBasicTable, eMinimumTable, eMaximumTable }
/** The price stages of a unit's price tables. */
public enum EPriceStageType { eStandardStage, eTradeStage, eRetailStage }
/** The kinds of a drawing's surfaces the scripts name (a surface that shows another drawing: an alias). */
public enum ESurfaceType { ESurface_Alias = 1 }
/** The kinds of material a catalogue holds: its own (local) ones. */
public enum EShaderType { ST_LOCAL }

public partial class CatalogueBase {
    public int BaseCatalogueFileID => Model.BaseCatalogueFileID;
    public int DLTTypeForSeries => Model.DLTTypeForSeries;

    public void SetDLTTypeForSeries(int dltType) {
        Model.DLTTypeForSeries = dltType;
    }

    /** The catalogue this one derives from, or null. */
    public unsafe Catalogue GetBaseCatalogue() {
        return Model.BaseCatalogue == null ? null : new Catalogue(this, (CcgSSCatalogue*)Model.BaseCatalogue.Native);
    }

    public SeriesManager GetSeriesManager() {
        return Ties.Make<SeriesManager>(Model);
    }

    // ---- parameters ----
    public int CountParameters() {
        return Model.Parameters.Count;
    }

    public int GetNthParameterID(int n) {
        return n < 1 || n > Model.Parameters.Count ? 0 : Model.Parameters[n - 1].Id;
    }

    public Parameter GetParameter(int id) {
        return Ties.Make<Parameter>(Model.Parameters.Find(p => p.Id == id));
    }

    // ---- DLT types and entries ----
    public int CountDLTTypes() {
        return Model.DLTTypes.Count;
    }

    public int GetNthDLTType(int n) {
        return n < 1 || n > Model.DLTTypes.Count ? 0 : Model.DLTTypes[n - 1].Id;
    }

    public int CountDLTItems(int dltType) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null ? 0 : type.Entries.Count;
    }

    public int GetNthDLTItemID(int dltType, int n) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null || n < 1 || n > type.Entries.Count ? 0 : type.Entries[n - 1].Id;
    }

    /** The entry of a DLT type by its id, or null. */
    public unsafe DLTEntry GetDLTEntry(int dltType, int entryId) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        DLTEntryModel entry = type == null ? null : type.Entries.Find(e => e.Id == entryId);
        return entry == null ? null : new DLTEntry(this, (CcgSSDLTEntry*)entry.Native);
    }

    public void SetDLTTypeDesc(int dltType, string description) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        if (type != null) {
            type.Description = description;
        }
    }

    public int DLTTypeCountPriceSplits(int dltType) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null ? 0 : type.PriceSplits.Count;
    }

    public string DLTTypeGetNthSplitName(int dltType, int n) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null || n < 1 || n > type.PriceSplits.Count ? "" : type.PriceSplits[n - 1];
    }

    /** Sets a secondary type's description; secondary type 0 stands for its primary type. */
    public void SetSecondaryTypeDescription(int primaryType, int secondaryType, string description) {
        TypeModel type = Model.FindType(primaryType, secondaryType);
        if (type != null) {
            type.Description = description;
        }
    }

    // ---- drawings ----
    public int CountDrawingGroups() {
        return Model.DrawingGroups.Count;
    }

    public int GetNthDrawingGroupID(int n) {
        return n < 1 || n > Model.DrawingGroups.Count ? 0 : Model.DrawingGroups[n - 1].Id;
    }

    public string GetDrawingGroupName(int groupId) {
        DrawingGroupModel group = Model.FindDrawingGroup(groupId);
        return group == null ? "" : group.Name;
    }

    public DrawingGroup GetDrawingGroup(int groupId) {
        return Ties.Make<DrawingGroup>(Model.FindDrawingGroup(groupId));
    }

    public int CountDrawingsFromGroup(int groupId) {
        DrawingGroupModel group = Model.FindDrawingGroup(groupId);
        return group == null ? 0 : group.Drawings.Count;
    }

    public int GetNthDrawingNumFromGroup(int groupId, int n) {
        DrawingGroupModel group = Model.FindDrawingGroup(groupId);
        return group == null || n < 1 || n > group.Drawings.Count ? 0 : group.Drawings[n - 1].Number;
    }

    /** A copy of a drawing, or null: change it, then store it with RepladDrawing (under the number it then has). */
    public Drawing GetDrawing(int groupId, int number) {
        DrawingModel drawing = Model.FindDrawing(groupId, number);
        return drawing == null ? null : Ties.Make<Drawing>(drawing.Copy());
    }

    public Drawing GetDrawingEx(int groupId, int number, bool includeBaseFile) {
        return GetDrawing(groupId, number);
    }

    /** Stores a drawing under its group and number: replaces the drawing there, or adds it (and its group). */
    public void RepladDrawing(Drawing drawing) {
        DrawingModel stored = drawing.Model.Copy();
        DrawingGroupModel group = Model.FindDrawingGroup(stored.Group);
        if (group == null) {
            group = new DrawingGroupModel { Id = stored.Group };
            Model.DrawingGroups.Add(group);
        }
        int at = group.Drawings.FindIndex(d => d.Number == stored.Number);
        if (at >= 0) {
            group.Drawings[at] = stored;
        } else {
            group.Drawings.Add(stored);
        }
    }

    /** Every drawing group and drawing number of the catalogue, pair by pair. */
    public void GetAllGroupsAndDrawings(ref List<int> drawingGroupIDs, ref List<int> drawingIDs, bool includeBaseFile) {
        drawingGroupIDs.Clear();
        drawingIDs.Clear();
        foreach (DrawingGroupModel group in Model.DrawingGroups) {
            foreach (DrawingModel drawing in group.Drawings) {
                drawingGroupIDs.Add(group.Id);
                drawingIDs.Add(drawing.Number);
            }
        }
    }

    // ---- colour strings, linked colours, materials, height categories ----
    public int ColStrCountNum() {
        return Model.ColourStrings.Count;
    }

    public int ColStrGetNthsColStrRef(int n) {
        return n < 1 || n > Model.ColourStrings.Count ? 0 : Model.ColourStrings[n - 1].Ref;
    }

    /** The name and material of a colour string; false when there is none of that ref. */
    public bool ColStrGetValue(int reference, ref string name, ref int material) {
        ColourStringModel colour = Model.FindColourString(reference);
        if (colour == null) {
            return false;
        }
        name = colour.Name;
        material = colour.Material;
        return true;
    }

    public void ColStrSetValue(int reference, string name, int material) {
        ColourStringModel colour = Model.FindColourString(reference);
        if (colour != null) {
            colour.Name = name;
            colour.Material = material;
        }
    }

    public string ColStrGetSortCode(int reference) {
        ColourStringModel colour = Model.FindColourString(reference);
        return colour == null ? "" : colour.SortCode;
    }

    public void ColStrSetSortCode(int reference, string sortCode) {
        ColourStringModel colour = Model.FindColourString(reference);
        if (colour != null) {
            colour.SortCode = sortCode;
        }
    }

    public LinkedColour GetLinkedColour(int id) {
        return Ties.Make<LinkedColour>(Model.LinkedColours.Find(c => c.Id == id));
    }

    public int CountShaders(EShaderType type) {
        return Model.Shaders.Count;
    }

    public int GetNthShaderID(EShaderType type, int n) {
        return n < 1 || n > Model.Shaders.Count ? 0 : Model.Shaders[n - 1].Id;
    }

    public Shader GetShader(EShaderType type, int id) {
        return Ties.Make<Shader>(Model.Shaders.Find(s => s.Id == id));
    }

    /** The stand-in's materials are the catalogue's own: changes are kept as they are made. */
    public void SetShader(Shader shader) {
    }

    public HeightCategory GetHeightCategory(int id) {
        return Ties.Make<HeightCategory>(Model.HeightCategories.Find(c => c.Id == id));
    }

    // ---- titles and layers ----
    public FactorGroupTitleManager GetFactorGroupTitleManager() {
        return Ties.Make<FactorGroupTitleManager>(Model);
    }

    public ExchangeMarkTitleManager GetExchangeMarkTitleManager() {
        return Ties.Make<ExchangeMarkTitleManager>(Model);
    }

    /** The name and selectable flag of the n-th layer (from 1). */
    public void LayerGetNth(int n, ref string name, ref bool selectable) {
        if (n >= 1 && n <= Model.Layers.Count) {
            name = Model.Layers[n - 1].Name;
            selectable = Model.Layers[n - 1].Selectable;
        }
    }

    public void LayerSetNth(int n, string name, bool selectable) {
        if (n >= 1 && n <= Model.Layers.Count) {
            Model.Layers[n - 1].Name = name;
            Model.Layers[n - 1].Selectable = selectable;
        }
    }

    // ---- link lists and price tables ----
    /** Makes an empty link list; false when the catalogue already has one of that type and id. */
    public bool CreateNewLinkList(ELinkListType type, int id) {
        if (Model.LinkLists.Exists(l => l.Type == type && l.Id == id)) {
            return false;
        }
        Model.LinkLists.Add(new LinkListModel { Type = type, Id = id });
        return true;
    }

    public LLUnitName GetUnitNameLinkList(int id) {
        return Ties.Make<LLUnitName>(Model.LinkLists.Find(l => l.Type == ELinkListType.UnitList && l.Id == id));
    }

    /** A new, empty price table (one price group) for a script to fill and add to a unit's tables. */
    public unsafe PriceTable CreateNewPriceTable() {
        return new PriceTable(this, (CcgSSTable*)new PriceTableModel { NumPriceGroups = 1 }.Native);
    }
}

/** A height category of a catalogue (the stand-in's are the catalogue's own: changes are kept as they are made). */
public partial class HeightCategory {
    public void SetDescription(string description) {
        Ties.Of<HeightCategoryModel>(this).Description = description;
    }

    public void Save() {
    }
}

/** The catalogue's series. */
public partial class SeriesManager {
    private CatalogueModel Model => Ties.Of<CatalogueModel>(this);

    public SeriesManager(Catalogue catalogue) {
        Ties.Tie(this, catalogue.Model);
    }

    public int CountSeries() {
        return Model.SeriesList.Count;
    }

    public int GetNthSeriesID(int n) {
        return n < 1 || n > Model.SeriesList.Count ? 0 : Model.SeriesList[n - 1].Id;
    }

    /** Deletes a series from the catalogue and its data from every unit. */
    public void DeleteSeries(int id) {
        Model.SeriesList.RemoveAll(s => s.Id == id);
        foreach (UnitModel unit in Model.Units) {
            unit.Series.Remove(id);
            unit.Descriptions.Remove(id);
            unit.Drawings.Remove(id);
            unit.DateRanges.Remove(id);
            unit.PriceTables.RemoveAll(t => t.Series == id);
        }
    }

    /** Names a series (made when the catalogue has none of that id). */
    public void SetSeries(int id, string name) {
        SeriesModel series = Model.SeriesList.Find(s => s.Id == id);
        if (series == null) {
            series = new SeriesModel { Id = id };
            Model.SeriesList.Add(series);
        }
        series.Name = name;
    }
}

public partial class Parameter {
    private ParameterModel Model => Ties.Of<ParameterModel>(this);

    public string Description => Model.Description;

    public int CountSeriesEntries() {
        return Model.Series.Count;
    }
}

public partial class LinkedColour {
    private LinkedColourModel Model => Ties.Of<LinkedColourModel>(this);

    public void SetDescription(string description) {
        Model.Description = description;
    }

    /** The stand-in's linked colours are the catalogue's own: changes are kept as they are made. */
    public void Save(Catalogue catalogue) {
    }
}

public partial class Shader {
    private ShaderModel Model => Ties.Of<ShaderModel>(this);

    public string Description => Model.Description;

    public void SetDescription(string description) {
        Model.Description = description;
    }
}

/** The names of a catalogue's factor groups, by index. */
public partial class FactorGroupTitleManager {
    public void SetName(int index, string name) {
        Ties.Of<CatalogueModel>(this).FactorGroups[index] = name;
    }
}

/** The names and descriptions of a catalogue's exchange marks, by index. */
public partial class ExchangeMarkTitleManager {
    private ExchangeMarkModel Mark(int index) {
        CatalogueModel catalogue = Ties.Of<CatalogueModel>(this);
        ExchangeMarkModel mark = catalogue.ExchangeMarks.Find(m => m.Index == index);
        if (mark == null) {
            mark = new ExchangeMarkModel { Index = index };
            catalogue.ExchangeMarks.Add(mark);
        }
        return mark;
    }

    public void SetName(int index, string name) {
        Mark(index).Name = name;
    }

    public void SetDesc(int index, string description) {
        Mark(index).Desc = description;
    }
}

/** A unit-name link list: units with their link status. */
public partial class LLUnitName {
    private LinkListModel Model => Ties.Of<LinkListModel>(this);

    public int CountItems() {
        return Model.Items.Count;
    }

    public void DeleteNthItem(int n) {
        if (n >= 1 && n <= Model.Items.Count) {
            Model.Items.RemoveAt(n - 1);
        }
    }

    /** The stand-in's link lists are the catalogue's own: changes are kept as they are made. */
    public void Save() {
    }

    public void SetListName(string name) {
        Model.Name = name;
    }

    /** Adds an empty item; returns its place (from 1). */
    public int AddNewItem() {
        Model.Items.Add(new LinkItemModel());
        return Model.Items.Count;
    }

    public void SetItemName(int item, string unitName) {
        Model.Items[item - 1].Name = unitName;
    }

    public void SetItemStatus(int item, LLUnitName.ELinkStatus status) {
        Model.Items[item - 1].Status = status;
    }
}

public partial class Unit {
    public string ItemType => Model.ItemType;
    public bool IsPercentagePriced => Model.IsPercentagePriced;
    public EObjectClass UnitClass => Model.UnitClass;
    public EReportCategory ReportCategory => Model.ReportCategory;
    public EDimensionCategory DimensionCat => Model.DimensionCat;
    public bool IgnoreForAutoFeatures => Flag("IgnoreForAutoFeatures");
    public bool CanCutThroughWorktop => Flag("CanCutThroughWorktop");
    public bool IsWorktopCutUnit => Flag("IsWorktopCutUnit");
    public bool CanCornice => Flag("CanCornice");
    public bool CanPelmet => Flag("CanPelmet");
    public bool CanWorktop => Flag("CanWorktop");
    public bool CanPlinth => Flag("CanPlinth");
    public bool CanSidePlinth => Flag("CanSidePlinth");
    public bool CanSidePanel => Flag("CanSidePanel");
    public bool CanCeilingFiller => Flag("CanCeilingFiller");
    public bool CanCutThroughGraphicFixtures => Flag("CanCutThroughGraphicFixtures");
    public bool RestrictDimChanges => Flag("RestrictDimChanges");
    public bool CutOutOfSurfaceCovering => Flag("CutOutOfSurfaceCovering");
    public bool CanAnnotate => Model.CanAnnotate;
    public bool TileBehindFlag => Flag("TileBehindFlag");
    public bool IsDimensionedByEdge => Flag("IsDimensionedByEdge");
    public bool DoubleSided => Flag("DoubleSided");
    public bool CanSurfaceCover => Flag("CanSurfaceCover");

    private bool Flag(string name) {
        bool value;
        return Model.Flags.TryGetValue(name, out value) && value;
    }

    /** The stand-in's units are the catalogue's own: changes are kept as they are made. */
    public void Save() {
    }

    public int CountUnitDLTTypes() {
        return Model.UnitDLTTypes;
    }

    public bool HasDataForSeries(int seriesId) {
        for (int n = 1; n <= CountSeriesEntries(); n++) {
            if (GetNthSeriesEntryID(n) == seriesId) {
                return true;
            }
        }
        return false;
    }

    /** Gives the unit an entry in a series (data of its own there). */
    private void AddSeries(int seriesId) {
        if (!HasDataForSeries(seriesId)) {
            if (Model.Series.Count == 0) {
                Model.Series.Add(Constants.kcgDefaultSeriesID);
            }
            Model.Series.Add(seriesId);
        }
    }

    public string GetDescriptionEx(int seriesId, EDescriptionType descriptionType) {
        return Model.Description(seriesId, descriptionType);
    }

    public void SetDescriptionEx(int seriesId, EDescriptionType descriptionType, string text) {
        if (!Model.Descriptions.ContainsKey(seriesId)) {
            Model.Descriptions[seriesId] = new Dictionary<EDescriptionType, string>();
        }
        Model.Descriptions[seriesId][descriptionType] = text;
    }

    public void GetDrawingNum(int seriesId, ref int group, ref int number) {
        int[] drawing;
        if (Model.Drawings.TryGetValue(seriesId, out drawing)) {
            group = drawing[0];
            number = drawing[1];
        }
    }

    public void SetDrawingNum(int seriesId, int group, int number) {
        AddSeries(seriesId);
        Model.Drawings[seriesId] = new[] { group, number };
    }

    public void SetLookupPriceFlag(bool lookup) {
        Model.LookupPrice = lookup;
    }

    public void SetIsPercentagePriced(bool percentage) {
        Model.IsPercentagePriced = percentage;
    }

    public void SetItemType(string itemType) {
        Model.ItemType = itemType;
    }

    public int GetHeightCat(int seriesId) {
        return Model.HeightCat;
    }

    public bool GetHeightHangDown(int seriesId) {
        return Model.HeightHangDown;
    }

    public double GetRelativeHeight(int seriesId) {
        return Model.RelativeHeight;
    }

    public void GetVariableAxis(ref bool x, ref bool y, ref bool z) {
        x = Model.VariableX;
        y = Model.VariableY;
        z = Model.VariableZ;
    }

    public CursorMove GetCursorMove(int seriesId) {
        return Ties.Make<CursorMove>(Model.CursorMove);
    }

    public int[] GetAvailableMaterialsForTile() {
        return Model.TileMaterials.ToArray();
    }

    /** Stores a general data block's texts as the unit's. */
    public void SetGeneralDataBlock(GenDataBlock block) {
        if (!ReferenceEquals(block.Data.Texts, Model.GenTexts)) {
            Model.GenTexts = new Dictionary<int, string>(block.Data.Texts);
        }
    }

    // ---- date ranges and price tables ----
    private List<DateRangeModel> DateRanges(int seriesId) {
        List<DateRangeModel> ranges;
        return Model.DateRanges.TryGetValue(seriesId, out ranges) ? ranges : new List<DateRangeModel>();
    }

    public int CountDateRanges(int seriesId) {
        return DateRanges(seriesId).Count;
    }

    public void GetDateRange(int seriesId, int n, ref DateTime start, ref DateTime end) {
        List<DateRangeModel> ranges = DateRanges(seriesId);
        if (n >= 1 && n <= ranges.Count) {
            start = ranges[n - 1].Start;
            end = ranges[n - 1].End;
        }
    }

    /** Adds a date range to a series; returns its place (from 1). */
    public int InsertDateRange(int seriesId, DateTime start, DateTime end) {
        if (!Model.DateRanges.ContainsKey(seriesId)) {
            Model.DateRanges[seriesId] = new List<DateRangeModel>();
        }
        Model.DateRanges[seriesId].Add(new DateRangeModel { Start = start, End = end });
        return Model.DateRanges[seriesId].Count;
    }

    /**
     * Copies of the unit's price tables of a series, kind, stage and date range (0: not dated); null when the unit
     * has no entry in that series or no such date range.
     */
    public PriceTableList GetPriceTables(int seriesId, EPriceTableType tableType, EPriceStageType stageType, int dateId) {
        if (!HasDataForSeries(seriesId) || dateId < 0 || dateId > CountDateRanges(seriesId)) {
            return null;
        }
        List<PriceTableModel> tables = Model.PriceTables.FindAll(t => t.Series == seriesId && t.Type == tableType && t.Stage == stageType && t.DateRange == dateId);
        return Ties.Make<PriceTableList>(tables.ConvertAll(t => t.Copy()));
    }

    /** Makes a list's tables the unit's price tables of a series, kind, stage and date range. */
    public void SetPriceTables(PriceTableList tables, int seriesId, EPriceTableType tableType, EPriceStageType stageType, int dateId) {
        AddSeries(seriesId);
        Model.PriceTables.RemoveAll(t => t.Series == seriesId && t.Type == tableType && t.Stage == stageType && t.DateRange == dateId);
        if (tables == null) {
            return;
        }
        foreach (PriceTableModel table in tables.Tables) {
            PriceTableModel stored = table.Copy();
            stored.Series = seriesId;
            stored.Type = tableType;
            stored.Stage = stageType;
            stored.DateRange = dateId;
            Model.PriceTables.Add(stored);
        }
    }

    // ---- links ----
    public int CountLinks() {
        return Model.Links.Count;
    }

    public void GetNthLinkInfo(int n, ref ELinkListType type, ref int id) {
        if (n >= 1 && n <= Model.Links.Count) {
            type = Model.Links[n - 1].Type;
            id = Model.Links[n - 1].Id;
        }
    }

    public void DeleteLink(ELinkListType type, int id) {
        Model.Links.RemoveAll(l => l.Type == type && l.Id == id);
    }

    public void AddLink(ELinkListType type, int id) {
        Model.Links.Add(new LinkModel { Type = type, Id = id });
    }
}

/** How the cursor moves before and after the unit is placed. */
public partial class CursorMove {
    private CursorMoveModel Model => Ties.Of<CursorMoveModel>(this);

    public int GetCMFirstDist(CursorMove.ECursorMoveType type, EDirection direction, int n) {
        return (type == ECursorMoveType.Pre ? Model.PreDist : Model.PostDist)[(int)direction];
    }

    public CursorMove.ECursorMoveFlag GetCMFirstFlag(CursorMove.ECursorMoveType type, int axis) {
        return (type == ECursorMoveType.Pre ? Model.PreFlag : Model.PostFlag)[axis];
    }

    public int GetCMFirstRot(CursorMove.ECursorMoveType type) {
        return type == ECursorMoveType.Pre ? Model.PreRot : Model.PostRot;
    }
}

public partial class PriceTableList {
    public void DeleteNthTable(int n) {
        if (n >= 1 && n <= Tables.Count) {
            Tables.RemoveAt(n - 1);
        }
    }

    public unsafe void AddPriceTable(PriceTable table) {
        Tables.Add(HostModel.Find<PriceTableModel>(table.GetScriptObj()));
    }
}

public partial class PriceTable {
    /** The price "not available" of the host. */
    private const double kPriceNA = -2147483647;

    public PriceTable.EBlockTableType BlockTableType => Model.BlockTableType;
    public Distance RoundingSize => new Distance(Distance.EUnit.MetricMM, Model.RoundingSize);
    public bool PricesIndexedFlag => Model.PricesIndexed;
    public int FactorGroup => Model.FactorGroup;
    public int ExchangeMarkOverride => Model.ExchangeMarkOverride;
    public int PriceSplitType => Model.PriceSplitType;
    public int ApplyPercentageToTableID => Model.ApplyPercentageToTableID;
    public int NumPriceGroups => Model.NumPriceGroups;

    public void SetDLTType(int dltType) { Model.DLTType = dltType; }
    public void AddMultipleType(int dltType) { Model.MultipleTypes.Add(dltType); }
    public void SetRoundingSize(Distance size) { Model.RoundingSize = size.Millimetres; }
    public void SetFactorGroup(int factorGroup) { Model.FactorGroup = factorGroup; }
    public void SetPricesIncludeVatFlag(bool includeVat) { Model.PricesIncludeVat = includeVat; }
    public void SetNumPriceGroups(int groups) { Model.NumPriceGroups = groups; }

    public void SetPriceSplitType(int splitType, int seriesId) {
        Model.PriceSplitType = splitType;
    }

    public void SetApplyPercentageToTableID(int tableId, bool apply) {
        Model.ApplyPercentageToTableID = tableId;
    }

    private List<double> Bands(EDirection direction) {
        List<double> bands;
        return Model.Bands.TryGetValue(direction, out bands) ? bands : new List<double>();
    }

    public int CountBands(EDirection direction) {
        return Bands(direction).Count;
    }

    /** The size of the n-th band (from 1) of a direction; negative for an "every" band. */
    public Distance GetNthBandDist(EDirection direction, int n) {
        List<double> bands = Bands(direction);
        return new Distance(Distance.EUnit.MetricMM, n >= 1 && n <= bands.Count ? bands[n - 1] : 0);
    }

    public void AddBand(EDirection direction, Distance size) {
        if (!Model.Bands.ContainsKey(direction)) {
            Model.Bands[direction] = new List<double>();
        }
        Model.Bands[direction].Add(size.Millimetres);
    }

    public void DeleteNthPriceBand(EDirection direction, int n) {
        List<double> bands = Bands(direction);
        if (n >= 1 && n <= bands.Count) {
            bands.RemoveAt(n - 1);
        }
    }

    /** The number of price rows: one per combination of the directions' bands, 0 for a table without bands. */
    public int CountTotalBands() {
        int total = 0;
        foreach (EDirection direction in new[] { EDirection.X, EDirection.Y, EDirection.Z }) {
            int count = CountBands(direction);
            if (count > 0) {
                total = Math.Max(total, 1) * count;
            }
        }
        return total;
    }

    /** The band of each direction (from 1; 0 for a direction without bands) that price row band (from 1) stands for. */
    public void GetXYZFromBand(ref int x, ref int y, ref int z, int band) {
        int[] at = new int[3];
        int rest = band - 1;
        for (int d = 0; d < 3; d++) {
            int count = CountBands((EDirection)d);
            if (count > 0) {
                at[d] = rest % count + 1;
                rest /= count;
            }
        }
        x = at[0];
        y = at[1];
        z = at[2];
    }

    /** The price of a band (row, from 1) and price group (or DLT entry id); the host's "not available" when unset. */
    public double GetTablePrice(int band, int priceGroup) {
        Dictionary<int, double> row;
        double price;
        return Model.TablePrices.TryGetValue(band, out row) && row.TryGetValue(priceGroup, out price) ? price : kPriceNA;
    }

    public void SetTablePrice(int band, int priceGroup, double price) {
        if (!Model.TablePrices.ContainsKey(band)) {
            Model.TablePrices[band] = new Dictionary<int, double>();
        }
        Model.TablePrices[band][priceGroup] = price;
    }
}

public partial class DLTEntry {
    public int EntryID => Model.Id;

    public void SetEntryName(string name) {
        Model.Name = name;
    }

    /** The stand-in's entries are the catalogue's own: changes are kept as they are made. */
    public void Save() {
    }

    public void GetDrawingOffset(ref int group, ref int number) {
        group = Model.DrawingGroup;
        number = Model.DrawingOffset;
    }

    public int CountColourLists() {
        return Model.ColourLists.Count;
    }

    public int GetNthColourListType(int n) {
        return new List<int>(Model.ColourLists.Keys)[n - 1];
    }

    public DLTColourList GetColourList(int listType) {
        List<int> colours;
        return Ties.Make<DLTColourList>(Model.ColourLists.TryGetValue(listType, out colours) ? colours : new List<int>());
    }

    /** A copy of the entry's parameter overrides: store a changed one with SetParameterOverrideList. */
    public ParameterOverrideList GetParameterOverrideList() {
        return Ties.Make<ParameterOverrideList>(Model.ParameterOverrides.ConvertAll(p => p.Copy()));
    }

    public void SetParameterOverrideList(ParameterOverrideList overrides) {
        Model.ParameterOverrides = Ties.Of<List<UnitParameterModel>>(overrides).ConvertAll(p => p.Copy());
    }
}

public partial class DLTColourList {
    public int CountColours() {
        return Ties.Of<List<int>>(this).Count;
    }

    public int GetNthColour(int n) {
        return Ties.Of<List<int>>(this)[n - 1];
    }
}

/** The parameter overrides of a DLT entry. */
public partial class ParameterOverrideList {
    private List<UnitParameterModel> Items => Ties.Of<List<UnitParameterModel>>(this);

    public int Count() {
        return Items.Count;
    }

    public UnitParameter GetNthItem(int n) {
        return n < 1 || n > Items.Count ? null : Ties.Make<UnitParameter>(Items[n - 1]);
    }

    /** Adds a parameter override, or replaces the one of the same parameter. */
    public void AddItem(UnitParameter parameter) {
        UnitParameterModel item = Ties.Of<UnitParameterModel>(parameter);
        int at = Items.FindIndex(p => p.Id == item.Id);
        if (at >= 0) {
            Items[at] = item;
        } else {
            Items.Add(item);
        }
    }
}

/** A parameter override: its value, minimum and maximum in each series it has. */
public partial class UnitParameter {
    private UnitParameterModel Model => Ties.Of<UnitParameterModel>(this);

    public int CountSeriesEntries() {
        return Model.Series.Count;
    }

    public int GetNthSeriesEntryID(int n) {
        return Model.Series[n - 1];
    }

    private static double Get(Dictionary<int, double> values, int seriesId) {
        double value;
        return values.TryGetValue(seriesId, out value) ? value : 0;
    }

    private void Set(Dictionary<int, double> values, int seriesId, double value) {
        if (!Model.Series.Contains(seriesId)) {
            Model.Series.Add(seriesId);
        }
        values[seriesId] = value;
    }

    public double GetParamValue(int seriesId) { return Get(Model.Values, seriesId); }
    public double GetMinimumParamValue(int seriesId) { return Get(Model.Minimums, seriesId); }
    public double GetMaximumParamValue(int seriesId) { return Get(Model.Maximums, seriesId); }
    public void SetParamValue(int seriesId, double value) { Set(Model.Values, seriesId, value); }
    public void SetMinimumParamValue(int seriesId, double value) { Set(Model.Minimums, seriesId, value); }
    public void SetMaximumParamValue(int seriesId, double value) { Set(Model.Maximums, seriesId, value); }

    public void RemoveSeriesData(int seriesId) {
        Model.Series.Remove(seriesId);
        Model.Values.Remove(seriesId);
        Model.Minimums.Remove(seriesId);
        Model.Maximums.Remove(seriesId);
    }
}

/** A drawing (a copy of the catalogue's until RepladDrawing stores it). */
public partial class Drawing {
    internal DrawingModel Model => Ties.Of<DrawingModel>(this);

    public string Description => Model.Description;

    public void SetDescription(string description) {
        Model.Description = description;
    }

    public void SetDrawingNumber(int group, int number) {
        Model.Group = group;
        Model.Number = number;
    }

    public void GetMaxDims(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Distance.EUnit.MetricMM, Model.MaxX);
        y = new Distance(Distance.EUnit.MetricMM, Model.MaxY);
        z = new Distance(Distance.EUnit.MetricMM, Model.MaxZ);
    }

    public void SetMaxDims(Distance x, Distance y, Distance z) {
        Model.MaxX = x.Millimetres;
        Model.MaxY = y.Millimetres;
        Model.MaxZ = z.Millimetres;
    }

    public int CountSurfaces() {
        return Model.Surfaces.Count;
    }

    public void DeleteNthSurface(int n) {
        if (n >= 1 && n <= Model.Surfaces.Count) {
            Model.Surfaces.RemoveAt(n - 1);
        }
    }

    /** Adds a surface to the drawing and hands it back. */
    public Surface GetNewSurface() {
        var surface = new SurfaceModel();
        Model.Surfaces.Add(surface);
        return Ties.Make<Surface>(surface);
    }

    public Surface GetNthSurface(int n) {
        return n < 1 || n > Model.Surfaces.Count ? null : Ties.Make<Surface>(Model.Surfaces[n - 1]);
    }
}

/** A surface of a drawing (changes reach the drawing it belongs to). */
public partial class Surface {
    private SurfaceModel Model => Ties.Of<SurfaceModel>(this);

    public ESurfaceType Surface_GetType => Model.Type;
    public int AliasDLTType => Model.AliasDLTType;
    public bool AliasColourOverride => Model.AliasColourOverride;

    public void SetType(ESurfaceType type) {
        Model.Type = type;
    }

    public void SetFlipable(bool x, bool y, bool z) {
        Model.Flipable = new[] { x, y, z };
    }

    public void SetFlipped(bool x, bool y, bool z) {
        Model.Flipped = new[] { x, y, z };
    }

    public void SetAliasDrawingNumber(int group, int number) {
        Model.AliasGroup = group;
        Model.AliasNumber = number;
    }

    public void GetAliasDrawingNumber(ref int group, ref int number) {
        group = Model.AliasGroup;
        number = Model.AliasNumber;
    }

    public void GetColourNum(ref int colourNum, ref bool isAlias) {
        colourNum = Model.ColourNum;
        isAlias = Model.ColourAlias;
    }

    public void SetColourNum(int colourNum, bool isAlias) {
        Model.ColourNum = colourNum;
        Model.ColourAlias = isAlias;
    }

    public void SetMaxDims(Distance x, Distance y, Distance z) {
        Model.MaxDims = new[] { x.Millimetres, y.Millimetres, z.Millimetres };
    }

    public PointsList GetPointsList() {
        return Ties.Make<PointsList>(Model.Points);
    }
}

/** The points of a surface (changes reach the surface). */
public partial class PointsList {
    private List<PointModel> Points => Ties.Of<List<PointModel>>(this);

    public int CountPoints() {
        return Points.Count;
    }

    public void AddPoint(Distance d1, Distance d2, Distance d3, Distance d4, Distance d5, Distance d6, bool flag) {
        Points.Add(new PointModel { D = new[] { d1.Millimetres, d2.Millimetres, d3.Millimetres, d4.Millimetres, d5.Millimetres, d6.Millimetres }, Flag = flag });
    }

    public void GetNthPoint(int n, ref Distance d1, ref Distance d2, ref Distance d3, ref Distance d4, ref Distance d5, ref Distance d6, ref bool flag) {
        PointModel p = Points[n - 1];
        d1 = new Distance(Distance.EUnit.MetricMM, p.D[0]);
        d2 = new Distance(Distance.EUnit.MetricMM, p.D[1]);
        d3 = new Distance(Distance.EUnit.MetricMM, p.D[2]);
        d4 = new Distance(Distance.EUnit.MetricMM, p.D[3]);
        d5 = new Distance(Distance.EUnit.MetricMM, p.D[4]);
        d6 = new Distance(Distance.EUnit.MetricMM, p.D[5]);
        flag = p.Flag;
    }

    public void SetNthPoint(int n, Distance d1, Distance d2, Distance d3, Distance d4, Distance d5, Distance d6, bool flag) {
        Points[n - 1] = new PointModel { D = new[] { d1.Millimetres, d2.Millimetres, d3.Millimetres, d4.Millimetres, d5.Millimetres, d6.Millimetres }, Flag = flag };
    }
}

} /* Namespace */
