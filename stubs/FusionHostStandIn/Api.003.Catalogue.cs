// Host stand-in: the catalogue members that the preview export of 003 (GCatDump) calls and 005 does not hold: units'
// links and handing, DLT types and entries with their preview drawings and illustrations, drawings and surfaces, the
// catalogue's image manager, objects made with their linked units or as non-standard units, and the host's plain
// text files (LegacyFile). Working on the model (Model.003.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Fusion.Scripting {

/** The kinds of a drawing's surfaces (an alias surface draws another drawing). */
public enum ESurfaceType { ESurface_Normal, ESurface_Alias }

public partial class Unit {
    public EHanding Handing => Model.Handing;
    public string GraphicAddFileName => Model.GraphicAddFileName;
    public bool CanCallIn => Model.CanCallIn;

    public int CountLinks() {
        return Model.Links.Count;
    }

    /** The kind and link-list reference of the unit's n-th link (from 1). */
    public void GetNthLinkInfo(int n, ref ELinkListType type, ref int linkListRef) {
        type = Model.Links[n - 1].Type;
        linkListRef = Model.Links[n - 1].Ref;
    }
}

public partial class CatalogueBase {
    public string RealCatLongName => Model.CatLongName;

    /** A unit-name link list of the catalogue, or null. */
    public LLUnitName GetUnitNameLinkList(int linkListRef) {
        List<string> names;
        if (!Model.LinkLists.TryGetValue(linkListRef, out names)) {
            return null;
        }
        return Ties.Tie((LLUnitName)FormatterServices.GetUninitializedObject(typeof(LLUnitName)), names);
    }

    public int CountDLTTypes() {
        return Model.DLTTypes.Count;
    }

    public int GetNthDLTType(int n) {
        return Model.DLTTypes[n - 1].Id;
    }

    public string GetDLTTypeDesc(int dltType) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null ? "" : type.Description;
    }

    /** The drawing (block, item) that previews the entries of a DLT type; 0, 0 for none. */
    public void GetDLTTypePreviewDrawing(int dltType, ref int block, ref int item) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        block = type == null ? 0 : type.PreviewBlock;
        item = type == null ? 0 : type.PreviewItem;
    }

    public int CountDLTItems(int dltType) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null ? 0 : type.Entries.Count;
    }

    public int GetNthDLTItemID(int dltType, int n) {
        return Model.FindDLTType(dltType).Entries[n - 1].Id;
    }

    public unsafe DLTEntry GetDLTEntry(int dltType, int entryId) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        DLTEntryModel entry = type == null ? null : type.Entries.Find(e => e.Id == entryId);
        return entry == null ? null : new DLTEntry(this, (CcgSSDLTEntry*)entry.Native);
    }

    /** A drawing of the catalogue by block and item number, or null. */
    public Drawing GetDrawing(int block, int item) {
        DrawingModel drawing = Model.Drawings.Find(d => d.Block == block && d.Item == item);
        return drawing == null ? null : Ties.Tie((Drawing)FormatterServices.GetUninitializedObject(typeof(Drawing)), drawing);
    }

    /** The value of a catalogue parameter (millimetres; 0 for an unknown one); the stand-in keeps one per catalogue. */
    public Distance GetResolvedParameter(int parameterId, int seriesId) {
        double value;
        Model.Parameters.TryGetValue(parameterId, out value);
        return new Distance(value);
    }
}

public partial class LLUnitName {
    internal List<string> Names => Ties.Of<List<string>>(this);

    public int CountItems() {
        return Names.Count;
    }

    public string GetItemName(int n) {
        return Names[n - 1];
    }
}

public partial class DLTEntry {
    public void GetDrawingOffset(ref int block, ref int item) {
        block = Model.DrawingOffsetBlock;
        item = Model.DrawingOffsetItem;
    }

    /** Sets a picture of the entry to an image of its catalogue's image manager (by description). */
    public void SetIllustration(EIllustrationType type, string imageDescription) {
        Model.Illustrations[type] = imageDescription;
    }

    /** Keeps the entry's changes in its catalogue: the stand-in's catalogue holds them already. */
    public void Save() {
    }
}

public partial class Drawing {
    internal DrawingModel Model => Ties.Of<DrawingModel>(this);

    public int CountSurfaces() {
        return Model.Surfaces.Count;
    }

    public Surface GetNthSurface(int n) {
        return n < 1 || n > Model.Surfaces.Count ? null
            : Ties.Tie((Surface)FormatterServices.GetUninitializedObject(typeof(Surface)), Model.Surfaces[n - 1]);
    }

    public void GetMaxDims(ref Distance width, ref Distance depth, ref Distance height) {
        width = new Distance(Model.Width);
        depth = new Distance(Model.Depth);
        height = new Distance(Model.Height);
    }
}

public partial class Surface {
    internal SurfaceModel Model => Ties.Of<SurfaceModel>(this);

    public ESurfaceType Surface_GetType => Model.Type;

    public void GetAliasDrawingNumber(ref int block, ref int item) {
        block = Model.AliasBlock;
        item = Model.AliasItem;
    }
}

public partial class ImageManager {
    private CatalogueModel fCatalogue;

    /** The image manager of a catalogue. */
    public ImageManager(Catalogue catalogue) : base() {
        fCatalogue = catalogue.Model;
    }

    /** Adds an image to the catalogue (the stand-in keeps its description). */
    public void AddImage(Image image) {
        fCatalogue.Images.Add(image.fDescription);
    }
}

public partial class Image {
    internal string fFileName = "";
    internal string fDescription = "";

    public void LoadFromFile(string fileName) {
        if (!File.Exists(fileName)) {
            throw new FileNotFoundException("no image file " + fileName, fileName);
        }
        fFileName = fileName;
    }

    public void SetDescription(string description) {
        fDescription = description;
    }
}

public partial class RoomBase {
    /**
     * Adds an object of a catalogue unit (as CreateObject) with the units it links to (by name, from the same
     * catalogue) as its sub-items; returns its reference, 0 when the catalogue holds no such unit.
     */
    public int CreateObjectWithMoreLinks(int localCatId, string unitName, LegacyArray<string> links, Distance x, Distance y, Distance z, Distance posX, Distance posY, Distance posZ, double orientation) {
        int objectRef = CreateObject(localCatId, unitName, x, y, z, posX, posY, posZ, orientation);
        if (objectRef != 0) {
            foreach (string link in links) {
                int linkRef = CreateObject(localCatId, link, new Distance(0), new Distance(0), new Distance(0), posX, posY, posZ, orientation);
                RoomObjModel linked = Model.FindObject(linkRef);
                if (linked != null) {
                    linked.Parent = objectRef;
                }
            }
        }
        return objectRef;
    }

    /** Adds a non-standard object of a class, drawn with a catalogue drawing; returns its reference. */
    public int AddNonStandard(int localCatId, string name, string description, EObjectClass objectClass, int drawingBlock, int drawingItem) {
        var o = new RoomObjModel {
            Id = Model.NextObjectId(), Name = name, Description = description, Class = objectClass, CatRef = localCatId, Room = Model,
            DrawingBlock = drawingBlock, DrawingItem = drawingItem
        };
        Model.Objects.Add(o);
        return o.Id;
    }
}

public partial class RoomObjBase {
    public void SetHanding(EHanding handing) {
        Model.Handing = handing;
    }

    /** Resolves the object after changes (sizes, handing, DLT); the stand-in's objects are always resolved. */
    public void ForceResolve() {
    }

    /** Gives the object a DLT block's entries. */
    public void SetDLTBlock(DLTBlock block) {
        Model.DLTEntries = new Dictionary<int, int>(block.Model.Chosen);
    }
}

/** A plain text file of the host's script library: opened to read or made new to write, a line at a time. */
public partial class LegacyFile {
    private StreamReader fReader;
    private StreamWriter fWriter;

    public bool OpenFile(string fileName) {
        CloseFile();
        if (!File.Exists(fileName)) {
            return false;
        }
        fReader = new StreamReader(fileName);
        return true;
    }

    public bool NewFile(string fileName) {
        CloseFile();
        try {
            fWriter = new StreamWriter(fileName, false);
        } catch (IOException) {
            return false;
        } catch (UnauthorizedAccessException) {
            return false;
        }
        fWriter.AutoFlush = true;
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

    /** Writes text, then a line end when asked. */
    public void WriteString(string text, bool endLine) {
        fWriter.Write(text);
        if (endLine) {
            fWriter.Write("\r\n");
        }
    }

    public void CloseFile() {
        if (fReader != null) {
            fReader.Dispose();
            fReader = null;
        }
        if (fWriter != null) {
            fWriter.Dispose();
            fWriter = null;
        }
    }
}

} /* Namespace */
