// Host stand-in: the host's room files and session that the room scripts of 003 use: rooms made, saved, opened and
// closed (a room file holds the room as the model file's "Room" part does, in JSON), the catalogue library and its
// selection (the model file's "System" part), and background jobs (Room.RunInBackground runs the [MainWithArgs] entry
// through ScriptManager, on the room it was asked on, before it returns).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Fusion.Scripting {

internal partial class RoomModel {
    private static readonly JsonSerializerSettings gkRoomFile = new JsonSerializerSettings {
        Formatting = Formatting.Indented,
        Converters = { new StringEnumConverter() }
    };

    /** The room in a room file, or null when there is none. */
    internal static RoomModel Load(string fileName) {
        if (!File.Exists(fileName)) {
            return null;
        }
        RoomModel room = JsonConvert.DeserializeObject<RoomModel>(File.ReadAllText(fileName), gkRoomFile);
        room.FileSpec = fileName;
        return room;
    }

    internal void Save(string fileName) {
        FileSpec = fileName;
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
        File.WriteAllText(fileName, JsonConvert.SerializeObject(this, gkRoomFile));
    }
}

public partial class RoomBase {
    /** Saves the room under another name (beside its file when the name has no folder). */
    public bool SaveRoomAs(string fileName) {
        if (!Path.IsPathRooted(fileName) && Model.FileSpec != "") {
            fileName = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Model.FileSpec)), fileName);
        }
        Model.Save(fileName);
        return true;
    }

    /**
     * Runs a script's [MainWithArgs] entry on this room with the arguments, as the host's background process did;
     * the stand-in runs it here and waits for it. What ScriptManager refuses is printed.
     */
    public unsafe void RunInBackground(Type script, string args) {
        using (var manager = new ScriptManager(IntPtr.Zero)) {
            string scriptFile = script.Assembly.Location;
            short[] types = manager.GetEntryObjectTypes(scriptFile, script.Name, essEntryPoint.MAIN_WITH_ARGS);
            var room = new Room(this, (CfnRoom*)Model.Native);
            object result;
            int err = manager.RunMethod(scriptFile, script.Name, essEntryPoint.MAIN_WITH_ARGS, types, new object[] { room, args }, out result);
            Console.WriteLine("[background] " + script.Name + (err == 0 ? " returned " + result : ": " + manager.GetErrorMessage(err)));
        }
    }
}

public partial class PPSystem {
    private unsafe Room Opened(RoomModel room) {
        return room == null ? null : new Room(this, (CfnRoom*)room.Native);
    }

    /** The IDs of the catalogues selected in the host's catalogue library. */
    public List<int> GetCatalogueSelection() {
        return new List<int>(SessionModel.Current.CatalogueSelection);
    }

    /**
     * Makes and saves a new room using catalogues of the library (by ID; each with the library's catalogue it derives
     * from) and opens it for editing.
     */
    public Room CreateNewRoomWithCatalogues(string fileName, LegacyArray<int> catalogueIds) {
        var room = new RoomModel();
        foreach (int id in catalogueIds) {
            CatalogueModel catalogue = SessionModel.Current.FindCatalogue(id);
            if (catalogue != null) {
                room.CatRefs.Add(new CatRefModel {
                    LocalCatId = room.CatRefs.Count + 1, Catalogue = catalogue,
                    Base = SessionModel.Current.FindCatalogue(catalogue.ParentCatalogueUniqueID)
                });
            }
        }
        room.Save(fileName);
        Model.Room = room;
        return Opened(room);
    }

    /** Closes a room (unsaved changes are lost: the file keeps what was last saved). */
    public void CloseRoom(Room room) {
        if (Model.Room == room.Model) {
            Model.Room = null;
        }
    }

    /** Opens a room file for editing; null when there is no such file. */
    public Room OpenRoomForEditing(string fileName) {
        RoomModel room = RoomModel.Load(fileName);
        if (room != null) {
            Model.Room = room;
        }
        return Opened(room);
    }

    /** Opens a catalogue of the library by its long name or file; null when the library has none. */
    public unsafe Catalogue OpenCatalogue(string name) {
        CatalogueModel catalogue = SessionModel.Current.Catalogues.Find(c => c.CatLongName == name || c.CatalogueFileSpec == name);
        return catalogue == null ? null : new Catalogue(this, (CcgSSCatalogue*)catalogue.Native);
    }
}

} /* Namespace */
