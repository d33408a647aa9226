// Host stand-in: the API members and model parts that the PortesCoulissantes modifier (006) calls and 005 does not
// hold, working on the model (Model.cs): an object's visibility, selection, orientation, sizes and parameter
// replacements; a catalogue's default DLT block; the script's translation file. The stand-in draws nothing, so
// redrawing the document has nothing to redo. The members 006 shares with the other parts (sub-items, GetRoom,
// ReportCategory, ForceResolve, SetDLTBlock, DLT entries, the log folder ...) stand in the 001/002/003 files.
// Translation file (ResourceStrings.LoadTranslations): "[<library id>_<file id>]" section lines, then
// "<string id>=<text>" lines, the text taken as it stands after "="; lines starting with ";" are comments.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace Fusion.Scripting {

// Host API enum types that 006 names in `using static` lines only (no member is used).
public enum EAssert { }
public enum EModel { }
public enum EPattern { }
public enum EProposalAttr { }
public enum EProposalType { }
public enum ERoomObjProjection { }
public enum ETracePattern { }
public enum EQueryParameter { }
public enum EDocEvent { }

internal partial class RoomObjModel {
    public bool IsVisible = true;
    public bool Selected;
    public double Pitch;
    public double Roll;
    /** Parameter replacements: parameter number -> value in millimetres. */
    public Dictionary<int, double> ParameterReplacements = new Dictionary<int, double>();
}

public partial class RoomBase {
    /** Adds an object of a catalogue unit at a position, not turned (see the 9-argument form). */
    public int CreateObject(int localCatId, string unitName, Distance x, Distance y, Distance z, Distance posX, Distance posY, Distance posZ) {
        return CreateObject(localCatId, unitName, x, y, z, posX, posY, posZ, 0);
    }

    public unsafe ReadOnlyCollection<RoomObj> GetSelectedObjects() {
        var selected = new List<RoomObj>();
        foreach (RoomObjModel o in Model.Objects.FindAll(o => o.Selected)) {
            selected.Add(new RoomObj(this, (CfnRoomObj*)o.Native));
        }
        return selected.AsReadOnly();
    }

    /** Redraws the document: the stand-in draws nothing. */
    public void DocumentReset() {
    }
}

public partial class RoomObjBase {
    public void SetIsVisible(bool isVisible) {
        Model.IsVisible = isVisible;
    }

    public void SetDimensions(ObjectDimensions dimensions) {
        Model.X = dimensions.Object.X;
        Model.Y = dimensions.Object.Y;
        Model.Z = dimensions.Object.Z;
    }

    public void GetObjectPos(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Distance.EUnit.MetricMM, Model.PosX);
        y = new Distance(Distance.EUnit.MetricMM, Model.PosY);
        z = new Distance(Distance.EUnit.MetricMM, Model.PosZ);
    }

    /** Angles in degrees; the yaw is the object's orientation in plan. */
    public void GetObjectOrientation(ref double pitch, ref double yaw, ref double roll) {
        pitch = Model.Pitch;
        yaw = Model.Orientation;
        roll = Model.Roll;
    }

    public void SetObjectOrientation(double pitch, double yaw, double roll) {
        Model.Pitch = pitch;
        Model.Orientation = yaw;
        Model.Roll = roll;
    }

    public void AddParameterReplacement(int parameter, Distance value) {
        Model.ParameterReplacements[parameter] = value.Millimetres;
    }
}

public partial class ObjectDimensions {
    /** Sets the sizes this set holds; a room object takes them with SetDimensions. */
    public void SetGraphic(Distance x, Distance y, Distance z) {
        Ties.Tie(this, new RoomObjModel { X = x.Millimetres, Y = y.Millimetres, Z = z.Millimetres });
    }
}

public partial class CatRef {
    /** A new DLT block of the catalogue with its default entries (each type's first). */
    public DLTBlock DuplicateDefaultDLTBlock() {
        return DLTBlock.Of(Model, new Dictionary<int, int>());
    }
}

/** A script's translation file: strings by library, file and string id. */
public partial class ResourceStrings {
    internal Dictionary<string, string> Strings => Ties.Of<Dictionary<string, string>>(this) ?? Ties.Tie(this, new Dictionary<string, string>()).Strings;

    public void LoadTranslations(string fileName) {
        Strings.Clear();
        string section = "";
        foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8)) {
            string trimmed = line.Trim();
            if (trimmed.StartsWith("[") && trimmed.EndsWith("]")) {
                section = trimmed.Substring(1, trimmed.Length - 2).Trim();
            } else if (!trimmed.StartsWith(";") && line.IndexOf('=') > 0) {
                Strings[section + "/" + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
            }
        }
    }

    /** A string of the loaded file, "" when it holds none. */
    public string GetString(int libraryId, int fileId, int stringId) {
        string text;
        return Strings.TryGetValue(libraryId + "_" + fileId + "/" + stringId, out text) ? text : "";
    }
}

public partial class FusionSystemBase {
    /** Sends a line to the debugger attached to the host, if any. */
    public void OutputDebugStringA(string message) {
        System.Diagnostics.Debugger.Log(0, null, message + Environment.NewLine);
    }
}

} /* Namespace */
