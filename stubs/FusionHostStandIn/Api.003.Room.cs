// Host stand-in: the room, object and session members that the room scripts of 003 call and 005 does not hold (the
// cursor, the room's XML order, an object's place, sizes, orientation, bounding points and kind, the session a room
// belongs to), working on the model (Model.cs, Model.003.cs). Positions and sizes in millimetres, angles in degrees.
using System.Collections.Generic;
using System.Xml.Linq;

namespace Fusion.Scripting {

public partial class RoomBase {
    public void GetCursorPosition(ref Distance x, ref Distance y, ref Distance z) {
        x = new Distance(Model.CursorX);
        y = new Distance(Model.CursorY);
        z = new Distance(Model.CursorZ);
    }

    public double CursorOrientation => Model.CursorOrientation;

    public void SetCursorPosition(Distance x, Distance y, Distance z) {
        Model.CursorX = x.Millimetres;
        Model.CursorY = y.Millimetres;
        Model.CursorZ = z.Millimetres;
    }

    public void SetCursorOrientation(double orientation) {
        Model.CursorOrientation = orientation;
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
        return new PPSystem(this, (CffPPSystem*)SessionModel.Current.Native);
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
}

public partial class PPSystem {
    unsafe internal SessionModel Model => HostModel.Find<SessionModel>(GetScriptObj());

    /** The room open for editing, or null. */
    public unsafe Room GetCurrentEditedRoom() {
        return Model.Room == null ? null : new Room(this, (CfnRoom*)Model.Room.Native);
    }
}

} /* Namespace */
