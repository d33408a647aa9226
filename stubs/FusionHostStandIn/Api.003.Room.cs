// Host stand-in: the room, object and session members that the room scripts of 003 call and 005 does not hold (the
// cursor, objects by catalogue, an object's place, sizes, orientation, handing and bounding points, the session a
// room belongs to), working on the model (Model.cs, Model.003.cs). Positions and sizes in millimetres, angles in
// degrees.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Fusion.Scripting {

public partial struct Distance {
    private static double Mm(Distance d) {
        return d.GetDistanceAs(Distance.EUnit.MetricMM).Value;
    }

    public static bool operator <(Distance first, Distance second) { return Mm(first) < Mm(second); }
    public static bool operator >(Distance first, Distance second) { return Mm(first) > Mm(second); }
    public static bool operator <=(Distance first, Distance second) { return Mm(first) <= Mm(second); }
    public static bool operator >=(Distance first, Distance second) { return Mm(first) >= Mm(second); }

    /** Puts the distance in other units (its length kept). */
    public void SetDistanceUnits(Distance.EUnit units) {
        this = GetDistanceAs(units);
    }
}

public partial class RoomBase {
    public void GetCursorPosition(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Model.CursorX);
        y = new Distance(Model.CursorY);
        z = new Distance(Model.CursorZ);
    }

    public double CursorOrientation => Model.CursorOrientation;

    public void SetCursorPosition(Distance x, Distance y, Distance z) {
        Model.CursorX = Mm(x, 0);
        Model.CursorY = Mm(y, 0);
        Model.CursorZ = Mm(z, 0);
    }

    public void SetCursorOrientation(double orientation) {
        Model.CursorOrientation = orientation;
    }

    private List<RoomObjModel> ObjectsOf(CatRef catRef) {
        return Model.Objects.FindAll(o => o.CatRef == catRef.LocalCatId);
    }

    /** The objects made from the units of one of the room's catalogues. */
    public int CountObjectsByCatRef(CatRef catRef) {
        return ObjectsOf(catRef).Count;
    }

    /** The n-th (from 1) object made from the units of one of the room's catalogues, or null. */
    public unsafe RoomObj GetNthObjectByCatRef(int n, CatRef catRef) {
        List<RoomObjModel> objects = ObjectsOf(catRef);
        return n < 1 || n > objects.Count ? null : new RoomObj(this, (CfnRoomObj*)objects[n - 1].Native);
    }

    public string RoomTitle => Model.Title;

    /** The room's general data (its texts by id). */
    public GenDataBlock GetGeneralDataBlock() {
        return Ties.Tie(new GenDataBlock(), Model.GenTexts);
    }

    /**
     * Exports the room as an XML order: its title and texts, and per object its unit, order code, description,
     * sizes (mm), place and prices (cents).
     */
    public void ExportToXMLEx(string fileName, EXMLStreamType streamType) {
        var room = new XElement("Room", new XAttribute("Title", Model.Title));
        foreach (KeyValuePair<int, string> text in Model.GenTexts) {
            room.Add(new XElement("GenText", new XAttribute("Id", text.Key), text.Value));
        }
        foreach (RoomObjModel o in Model.Objects) {
            room.Add(new XElement("Object", new XAttribute("Id", o.Id), new XAttribute("Parent", o.Parent),
                new XElement("Unit", o.Name), new XElement("OrderCode", o.OrderCode), new XElement("Description", o.Description),
                new XElement("Width", o.X), new XElement("Depth", o.Y), new XElement("Height", o.Z),
                new XElement("X", o.PosX), new XElement("Y", o.PosY), new XElement("Z", o.PosZ), new XElement("Orientation", o.Orientation),
                new XElement("RetailPrice", o.RetailPrice), new XElement("TradePrice", o.TradePrice)));
        }
        new XDocument(room).Save(fileName);
    }

    /** The host session the room is open in. */
    public unsafe PPSystem GetSystem() {
        return new PPSystem(this, (CffPPSystem*)SystemModel.Of(Model).Native);
    }
}

public partial class RoomObjBase {
    /** The object's place: the corner its sizes run from. */
    public XYZ<Distance> ObjectPos => new XYZ<Distance> { X = new Distance(Model.PosX), Y = new Distance(Model.PosY), Z = new Distance(Model.PosZ) };

    public XYZ<Distance> Sizes => new XYZ<Distance> { X = new Distance(Model.X), Y = new Distance(Model.Y), Z = new Distance(Model.Z) };

    /** The object's rotation about each axis; objects stand upright, so only Z (its orientation on plan) turns. */
    public XYZ<double> ObjectOrientation => new XYZ<double> { X = 0, Y = 0, Z = Model.Orientation };

    /**
     * The eight corners of the object's box: X/Y/Z lists of eight, the four bottom corners (place, along the width,
     * along the depth, along both) then the four top ones in the same order.
     */
    public XYZ<List<Distance>> BoundingPoints {
        get {
            double cos = Model.Orientation.Cos();
            double sin = Model.Orientation.Sin();
            double[] along = { 0, Model.X, 0, Model.X };
            double[] across = { 0, 0, Model.Y, Model.Y };
            var points = new XYZ<List<Distance>> { X = new List<Distance>(), Y = new List<Distance>(), Z = new List<Distance>() };
            foreach (double z in new[] { Model.PosZ, Model.PosZ + Model.Z }) {
                for (int i = 0; i < 4; i++) {
                    points.X.Add(new Distance(Model.PosX + along[i] * cos - across[i] * sin));
                    points.Y.Add(new Distance(Model.PosY + along[i] * sin + across[i] * cos));
                    points.Z.Add(new Distance(z));
                }
            }
            return points;
        }
    }

    /** The master number of the object's catalogue unit (0 without one). */
    public int MasterNumber {
        get {
            UnitModel unit = Model.CatUnit;
            return unit == null ? 0 : unit.MMNumber;
        }
    }

    /** Whether the object belongs to the room itself (a door, a window ...) rather than to a catalogue. */
    public bool IsRoomObject() {
        return Model.Class != EObjectClass.Unit;
    }

    public bool IsLeftHanded() {
        return Model.Handing == EHanding.Left;
    }

    public bool IsRightHanded() {
        return Model.Handing == EHanding.Right;
    }
}

public partial class PPSystem {
    unsafe internal SystemModel Model => HostModel.Find<SystemModel>(GetScriptObj());

    /** The room open for editing, or null. */
    public unsafe Room GetCurrentEditedRoom() {
        return Model.Room == null ? null : new Room(this, (CfnRoom*)Model.Room.Native);
    }
}

} /* Namespace */
