// Host stand-in: the parts of the in-memory model (Model.cs) that the catalogue scripts of 002 read and change: a
// catalogue's series, units (descriptions and flags per series, price tables with bands and date ranges, links), DLT
// types and entries, colour strings, linked colours, materials, height categories, drawing groups with drawings,
// surfaces and points, link lists, parameters, layers, factor groups and exchange marks, and the answer to a host
// dialog (DialogAnswer). The public fields are the JSON format (see README); sizes are in millimetres.
// The parts of the same classes that the room scripts of 003 read stand in Model.003.cs.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Fusion.Scripting {

internal partial class CatalogueModel {
    public int BaseCatalogueFileID;
    public int DLTTypeForSeries;
    /** The catalogue this one derives from (its base file), if any. */
    public CatalogueModel BaseCatalogue;
    public List<SeriesModel> SeriesList = new List<SeriesModel>();
    public List<ParameterModel> Parameters = new List<ParameterModel>();
    public List<ColourStringModel> ColourStrings = new List<ColourStringModel>();
    public List<LinkedColourModel> LinkedColours = new List<LinkedColourModel>();
    /** The catalogue's own (local) materials. */
    public List<ShaderModel> Shaders = new List<ShaderModel>();
    public List<HeightCategoryModel> HeightCategories = new List<HeightCategoryModel>();
    public List<DrawingGroupModel> DrawingGroups = new List<DrawingGroupModel>();
    public List<LinkListModel> LinkLists = new List<LinkListModel>();
    public List<CatLayerModel> Layers = new List<CatLayerModel>();
    public Dictionary<int, string> FactorGroups = new Dictionary<int, string>();
    public List<ExchangeMarkModel> ExchangeMarks = new List<ExchangeMarkModel>();

    internal DrawingGroupModel FindDrawingGroup(int id) {
        return DrawingGroups.Find(g => g.Id == id);
    }

    internal DrawingModel FindDrawing(int group, int number) {
        DrawingGroupModel g = FindDrawingGroup(group);
        return g == null ? null : g.Drawings.Find(d => d.Number == number);
    }

    internal ColourStringModel FindColourString(int reference) {
        return ColourStrings.Find(c => c.Ref == reference);
    }

    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context) {
        foreach (DrawingGroupModel group in DrawingGroups) {
            foreach (DrawingModel drawing in group.Drawings) {
                drawing.Group = group.Id;
            }
        }
    }
}

/** A series of a catalogue. */
internal class SeriesModel {
    public int Id;
    public string Name = "";
}

/** A catalogue parameter, the series it has values in and its value (millimetres; the stand-in keeps one for all). */
internal class ParameterModel : ModelObject {
    public int Id;
    public string Description = "";
    public List<int> Series = new List<int>();
    public double Value;
}

/** A colour string: its name, the material it shows and its sort code. */
internal class ColourStringModel {
    public int Ref;
    public string Name = "";
    public int Material;
    public string SortCode = "";
}

internal class LinkedColourModel {
    public int Id;
    public string Description = "";
}

internal class ShaderModel {
    public int Id;
    public string Description = "";
}

internal class HeightCategoryModel {
    public int Id;
    public string Description = "";
}

internal class CatLayerModel {
    public string Name = "";
    public bool Selectable = true;
}

internal class ExchangeMarkModel {
    public int Index;
    public string Name = "";
    public string Desc = "";
}

/** A link list of a catalogue: a named list of units, each with its link status. */
internal class LinkListModel {
    public ELinkListType Type = ELinkListType.UnitList;
    public int Id;
    public string Name = "";
    public List<LinkItemModel> Items = new List<LinkItemModel>();
}

internal class LinkItemModel {
    public string Name = "";
    public LLUnitName.ELinkStatus Status;
}

internal class DrawingGroupModel {
    public int Id;
    public string Name = "";
    public List<DrawingModel> Drawings = new List<DrawingModel>();
}

/** A drawing: its description, maximum sizes and surfaces; Group is the drawing group it is (to be) stored in. */
internal class DrawingModel {
    public int Number;
    public string Description = "";
    public double MaxX;
    public double MaxY;
    public double MaxZ;
    public List<SurfaceModel> Surfaces = new List<SurfaceModel>();

    internal int Group;

    internal DrawingModel Copy() {
        DrawingModel copy = (DrawingModel)MemberwiseClone();
        copy.Surfaces = Surfaces.ConvertAll(s => s.Copy());
        return copy;
    }
}

/** A surface: its type, flip flags, colour, the drawing it aliases (if any) and its points. */
internal class SurfaceModel {
    public ESurfaceType Type;
    public bool[] Flipable = new bool[3];
    public bool[] Flipped = new bool[3];
    public int ColourNum;
    public bool ColourAlias;
    public int AliasGroup;
    public int AliasNumber;
    public int AliasDLTType;
    public bool AliasColourOverride;
    public double[] MaxDims = new double[3];
    public List<PointModel> Points = new List<PointModel>();

    internal SurfaceModel Copy() {
        SurfaceModel copy = (SurfaceModel)MemberwiseClone();
        copy.Flipable = (bool[])Flipable.Clone();
        copy.Flipped = (bool[])Flipped.Clone();
        copy.MaxDims = (double[])MaxDims.Clone();
        copy.Points = Points.ConvertAll(p => p.Copy());
        return copy;
    }
}

/** A point of a surface: its six distances (position and offsets) and its flag. */
internal class PointModel {
    public double[] D = new double[6];
    public bool Flag;

    internal PointModel Copy() {
        return new PointModel { D = (double[])D.Clone(), Flag = Flag };
    }
}

internal partial class DLTTypeModel {
    /** The names of the price splits the type offers. */
    public List<string> PriceSplits = new List<string>();
}

internal partial class DLTEntryModel {
    public int DrawingGroup;
    public int DrawingOffset;
    /** The colour lists of the entry: colour string refs by list type. */
    public Dictionary<int, List<int>> ColourLists = new Dictionary<int, List<int>>();
    public List<UnitParameterModel> ParameterOverrides = new List<UnitParameterModel>();
}

/** A parameter override of a DLT entry: its value, minimum and maximum per series. */
internal class UnitParameterModel {
    public int Id;
    public List<int> Series = new List<int>();
    public Dictionary<int, double> Values = new Dictionary<int, double>();
    public Dictionary<int, double> Minimums = new Dictionary<int, double>();
    public Dictionary<int, double> Maximums = new Dictionary<int, double>();

    internal UnitParameterModel Copy() {
        return new UnitParameterModel { Id = Id, Series = new List<int>(Series), Values = new Dictionary<int, double>(Values),
                                        Minimums = new Dictionary<int, double>(Minimums), Maximums = new Dictionary<int, double>(Maximums) };
    }
}

internal partial class UnitModel {
    /** The descriptions by series and kind. */
    public Dictionary<int, Dictionary<EDescriptionType, string>> Descriptions = new Dictionary<int, Dictionary<EDescriptionType, string>>();
    /** The drawing (group and number) by series. */
    public Dictionary<int, int[]> Drawings = new Dictionary<int, int[]>();
    /** The date ranges of dated price tables by series; a table's DateRange is its place (from 1) in its series' list. */
    public Dictionary<int, List<DateRangeModel>> DateRanges = new Dictionary<int, List<DateRangeModel>>();
    public int UnitDLTTypes;
    public bool IsPercentagePriced;
    public EObjectClass UnitClass;
    public EReportCategory ReportCategory;
    public EDimensionCategory DimensionCat;
    public int HeightCat = 3;
    public bool HeightHangDown;
    public double RelativeHeight;
    public bool VariableX;
    public bool VariableY;
    public bool VariableZ;
    public bool CanAnnotate = true;
    /** The unit's other yes/no settings by their API name (IgnoreForAutoFeatures, CanCornice, CanPlinth ...). */
    public Dictionary<string, bool> Flags = new Dictionary<string, bool>();
    public CursorMoveModel CursorMove = new CursorMoveModel();
    public List<int> TileMaterials = new List<int>();
    public List<LinkModel> Links = new List<LinkModel>();

    /** The unit's description of a kind in a series, "" when it has none; the name plus description is made of both. */
    internal string Description(int seriesId, EDescriptionType descriptionType) {
        if (descriptionType == EDescriptionType.eDescriptionType_UnitNamePlusDescription) {
            return Name + " " + Description(seriesId, EDescriptionType.Short);
        }
        Dictionary<EDescriptionType, string> descriptions;
        string text;
        return Descriptions.TryGetValue(seriesId, out descriptions) && descriptions.TryGetValue(descriptionType, out text) ? text : "";
    }
}

internal class DateRangeModel {
    public DateTime Start;
    public DateTime End;
}

internal class LinkModel {
    public ELinkListType Type;
    public int Id;
}

/** How the cursor moves before (Pre) and after (Post) the unit is placed: distance and method per axis, rotation. */
internal class CursorMoveModel {
    public int[] PreDist = new int[3];
    public CursorMove.ECursorMoveFlag[] PreFlag = new CursorMove.ECursorMoveFlag[3];
    public int PreRot;
    public int[] PostDist = new int[3];
    public CursorMove.ECursorMoveFlag[] PostFlag = new CursorMove.ECursorMoveFlag[3];
    public int PostRot;
}

/** 002: the table's place among the unit's tables (series, kind, stage, date range), its bands and its prices. */
internal partial class PriceTableModel {
    public int Series;
    public EPriceTableType Type;
    public EPriceStageType Stage;
    public int DateRange;
    public PriceTable.EBlockTableType BlockTableType;
    /** The bands per direction; a negative size is an "every" band. */
    public Dictionary<EDirection, List<double>> Bands = new Dictionary<EDirection, List<double>>();
    public double RoundingSize;
    public bool PricesIndexed;
    public int FactorGroup;
    public int ExchangeMarkOverride;
    public int PriceSplitType;
    public int ApplyPercentageToTableID;
    public int NumPriceGroups;
    /** The prices by band (from 1) and price group (or DLT entry id when split by DLT). */
    public Dictionary<int, Dictionary<int, double>> TablePrices = new Dictionary<int, Dictionary<int, double>>();

    internal PriceTableModel Copy() {
        var copy = new PriceTableModel {
            DLTType = DLTType, MultipleTypes = new List<int>(MultipleTypes),
            PricesIncludeVat = PricesIncludeVat, Series = Series, Type = Type, Stage = Stage, DateRange = DateRange,
            BlockTableType = BlockTableType, RoundingSize = RoundingSize, PricesIndexed = PricesIndexed,
            FactorGroup = FactorGroup, ExchangeMarkOverride = ExchangeMarkOverride, PriceSplitType = PriceSplitType,
            ApplyPercentageToTableID = ApplyPercentageToTableID, NumPriceGroups = NumPriceGroups
        };
        foreach (var bands in Bands) {
            copy.Bands[bands.Key] = new List<double>(bands.Value);
        }
        foreach (var row in TablePrices) {
            copy.TablePrices[row.Key] = new Dictionary<int, double>(row.Value);
        }
        return copy;
    }
}

/**
 * One answer to a host dialog (see UserDialog): boxes to set and check boxes to tick (by name), items to select in the
 * dialog's List-th string list, and the control to press. A run's answers stand in its session (SessionModel.Dialogs).
 */
internal class DialogAnswer {
    public Dictionary<string, string> Set = new Dictionary<string, string>();
    public Dictionary<string, bool> Check = new Dictionary<string, bool>();
    public string Press = "";
    public int List = 1;
    public List<string> Select = new List<string>();
}

} /* Namespace */
