// Host stand-in: the catalogue members that the preview export of 003 (GCatDump) calls and 005 does not hold: units'
// handing, DLT types with their preview drawings, entries' illustrations, link list items, resolved parameters, the
// catalogue's image manager, objects made with their linked units or as non-standard units. Working on the model
// (Model.003.cs; the units' links, link lists, parameters, drawings and surfaces are 002's: Model.002.cs, Api.002.cs).
using System.Collections.Generic;
using System.IO;

namespace Fusion.Scripting {

public partial class Unit {
    public EHanding Handing => Model.Handing;
    public string GraphicAddFileName => Model.GraphicAddFileName;
    public bool CanCallIn => Model.CanCallIn;
}

public partial class CatalogueBase {
    public string RealCatLongName => Model.CatLongName;

    public string GetDLTTypeDesc(int dltType) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        return type == null ? "" : type.Description;
    }

    /** The drawing (group, number) that previews the entries of a DLT type; 0, 0 for none. */
    public void GetDLTTypePreviewDrawing(int dltType, ref int group, ref int number) {
        DLTTypeModel type = Model.FindDLTType(dltType);
        group = type == null ? 0 : type.PreviewGroup;
        number = type == null ? 0 : type.PreviewNumber;
    }

    /** The value of a catalogue parameter (millimetres; 0 for an unknown one); the stand-in keeps one for all series. */
    public Distance GetResolvedParameter(int parameterId, int seriesId) {
        ParameterModel parameter = Model.Parameters.Find(p => p.Id == parameterId);
        return new Distance(parameter == null ? 0 : parameter.Value);
    }
}

public partial class LLUnitName {
    public string GetItemName(int n) {
        return Model.Items[n - 1].Name;
    }
}

public partial class DLTEntry {
    /** Sets a picture of the entry to an image of its catalogue's image manager (by description). */
    public void SetIllustration(EIllustrationType type, string imageDescription) {
        Model.Illustrations[type] = imageDescription;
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
    internal string fDescription = "";

    public void LoadFromFile(string fileName) {
        if (!File.Exists(fileName)) {
            throw new FileNotFoundException("no image file " + fileName, fileName);
        }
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
    public int AddNonStandard(int localCatId, string name, string description, EObjectClass objectClass, int drawingGroup, int drawingNumber) {
        var o = new RoomObjModel {
            Id = Model.NextObjectId(), Name = name, Description = description, Class = objectClass, CatRef = localCatId, Room = Model,
            DrawingGroup = drawingGroup, DrawingNumber = drawingNumber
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

} /* Namespace */
