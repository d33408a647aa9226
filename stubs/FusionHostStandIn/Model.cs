// Host stand-in: the in-memory model that the Fusion host kept (the open room and its objects, a catalogue, the
// session). FusionHost reads it from and writes it back to a JSON file (the public fields are the JSON format; see
// README). Each model object gets an engine address (a block from utBaseAllocPtr) when a wrapper first needs it:
// 005's wrappers hold that address as their native object, and the API members in Room.cs, Catalogue.cs ... find
// the model object from it. The fields the scripts of 001, 002, 003 and 006 need besides stand in Model.001.cs,
// Model.002.cs, Model.003.cs and Api.006.cs.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Fusion.Scripting {

/** What a model object shares: its engine address. */
internal abstract class ModelObject {
    private IntPtr fNative;

    /** The engine address of this object, made on first use. */
    internal IntPtr Native {
        get {
            if (fNative == IntPtr.Zero) {
                fNative = HostModel.Register(this);
            }
            return fNative;
        }
    }
}

/** The addresses the stand-in engine handed out, and the model objects behind them. */
internal static unsafe class HostModel {
    private static readonly Dictionary<IntPtr, ModelObject> fObjects = new Dictionary<IntPtr, ModelObject>();

    internal static IntPtr Register(ModelObject model) {
        IntPtr address = (IntPtr)Module1.utBaseAllocPtr(8);
        fObjects.Add(address, model);
        return address;
    }

    /** The model object at an engine address, or null when that address holds no such object. */
    internal static T Find<T>(void* scriptObj) where T : ModelObject {
        ModelObject model;
        return fObjects.TryGetValue((IntPtr)scriptObj, out model) ? model as T : null;
    }
}

/** A room design: its objects and named views. */
internal partial class RoomModel : ModelObject {
    public string Title = "";
    public List<RoomObjModel> Objects = new List<RoomObjModel>();
    public List<NamedViewModel> NamedViews = new List<NamedViewModel>();

    internal RoomObjModel FindObject(int id) {
        return Objects.Find(o => o.Id == id);
    }

    [OnDeserialized]
    internal void OnDeserialized(StreamingContext context) {
        foreach (RoomObjModel o in Objects) {
            o.Room = this;
        }
    }
}

/** An object placed in a room. Sizes in millimetres; Parent is the Id of the object it belongs to (0: none). */
internal partial class RoomObjModel : ModelObject {
    public int Id;
    public string Name = "";
    public EObjectClass Class;
    public double X;
    public double Y;
    public double Z;
    public bool IsInternal;
    public int Parent;

    internal RoomModel Room;

    /** The objects that belong to this one. */
    internal List<RoomObjModel> SubItems => Room.Objects.FindAll(o => o.Parent == Id);
}

/** A named view of a room and the print areas drawn in it. */
internal partial class NamedViewModel : ModelObject {
    public string Name = "";
    public List<string> PrintAreas = new List<string>();
}

/** A catalogue as its file describes it. */
internal partial class CatalogueModel : ModelObject {
    public string CatLongName = "";
    public int CatalogueUniqueID;
    public string CatalogueFileSpec = "";
    public CatalogueBase.ECatalogueType CatalogueType;
    public int ParentCatalogueUniqueID;
}

/** The host session a PPSystem entry sees: the room open for editing (FusionHost opens the model file's room). */
internal partial class SessionModel : ModelObject {
    internal RoomModel Room;
}

} /* Namespace */
