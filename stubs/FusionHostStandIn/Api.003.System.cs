// Host stand-in: the host's room files and session that the room scripts of 003 use: rooms made, saved, opened and
// closed (a room file holds the room as the model file's "Room" part does, in JSON), the catalogue library and its
// selection (the model file's "System" part), background jobs (Room.RunInBackground runs the [MainWithArgs] entry
// through ScriptManager, on the room it was asked on, before it returns), the customer details and resource profiles,
// and the host's e-mail (written to an outbox folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
     * from as its base) and opens it for editing.
     */
    public Room CreateNewRoomWithCatalogues(string fileName, LegacyArray<int> catalogueIds) {
        var room = new RoomModel();
        foreach (int id in catalogueIds) {
            CatalogueModel catalogue = SessionModel.Current.FindCatalogue(id);
            if (catalogue != null) {
                catalogue.BaseCatalogue = catalogue.BaseCatalogue ?? SessionModel.Current.FindCatalogue(catalogue.ParentCatalogueUniqueID);
                room.CatRefs.Add(new CatRefModel { LocalCatId = room.CatRefs.Count + 1, Catalogue = catalogue });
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

namespace Fusion.Scripting {

public partial class RoomBase {
    /** Saves the room to its file; false when it has none yet (it was never saved). */
    public bool SaveRoom() {
        if (Model.FileSpec == "") {
            return false;
        }
        Model.Save(Model.FileSpec);
        return true;
    }

    /** Saves the room to its file and a copy of it to another. */
    public void SaveAndCopy(string copyFileName) {
        if (SaveRoom()) {
            File.Copy(Model.FileSpec, copyFileName, true);
        }
    }

    public int SalesPersonUniqueID => Model.SalesPersonUniqueID;

    /** The host's resource profiles (its users). */
    public ResourceProfileManager GetResourceProfileManager() {
        return new ResourceProfileManager();
    }

    public void SetCustomerRef(string text) { Model.CustomerRef = text; }
    public void SetCustomerName(string text) { Model.CustomerName = text; }
    public void SetCustomerSalesperson(string text) { Model.CustomerSalesperson = text; }
    public void SetCustomerTelephone(string text) { Model.CustomerTelephone = text; }
    public void SetCustomerEmailAddress(RoomBase.EEmailType type, string text) { Model.CustomerEmails[type] = text; }
    public void SetCustomerPhoneNumber(RoomBase.EPhoneType type, string text) { Model.CustomerPhones[type] = text; }

    /** Sets the n-th line (from 1) of the customer's (home) address. */
    public void SetCustomerAddressLine(string text, int n) { SetAddressLine(RoomBase.EAddressType.Home, text, n); }

    public void SetDeliveryAddressLine(string text, int n) { SetAddressLine(RoomBase.EAddressType.Delivery, text, n); }

    private void SetAddressLine(RoomBase.EAddressType type, string text, int n) {
        List<string> lines;
        if (!Model.CustomerAddresses.TryGetValue(type, out lines)) {
            lines = Model.CustomerAddresses[type] = new List<string>();
        }
        while (lines.Count < n) {
            lines.Add("");
        }
        lines[n - 1] = text;
    }
}

public partial class ResourceProfileManager {
    /** The resource profile of that id, or null. */
    public ResourceProfile GetResourceProfileByID(int id) {
        ResourceProfileModel profile = SessionModel.Current.ResourceProfiles.Find(p => p.Id == id);
        return Ties.Make<ResourceProfile>(profile);
    }
}

public partial class ResourceProfile {
    internal ResourceProfileModel Model => Ties.Of<ResourceProfileModel>(this);

    public string Name => Model.Name;
    public string EmailAddress => Model.EmailAddress;
    public string PhoneNumber => Model.PhoneNumber;
}

public partial class PPSystem {
    /** Opens a room file (not for editing); null when there is no such file. */
    public Room OpenRoom(string fileName) {
        return Opened(RoomModel.Load(fileName));
    }
}

public partial class FusionSystemBase {
    /** The number of the host's licence dongle. */
    public string DongleLicenceNumber => SessionModel.Current.DongleLicenceNumber;

    /**
     * Sends an e-mail through the host: the stand-in posts nothing, it writes the mail to the outbox
     * ($FUSION_HOME/Outbox/<n>/: mail.txt with the addresses, subject, server and text, and zipName with the files
     * attached) and reports it sent. The account's password is not written.
     */
    public bool SendEmailEx(string toAddress, string fromAddress, string subject, string mailServer, string bodyText, string zipName, IEnumerable<string> fileSpecArray, int mailPort, string accountName, string accountPassword, bool enableProtocols) {
        string outbox = Path.Combine(Home, "Outbox");
        int n = Directory.Exists(outbox) ? Directory.GetDirectories(outbox).Length + 1 : 1;
        string mail = Path.Combine(outbox, n.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Directory.CreateDirectory(mail);
        File.WriteAllText(Path.Combine(mail, "mail.txt"), "To: " + toAddress + "\r\nFrom: " + fromAddress + "\r\nSubject: " + subject
            + "\r\nServer: " + mailServer + ":" + mailPort + " (account " + accountName + (enableProtocols ? ", TLS" : "") + ")\r\n\r\n" + bodyText);
        using (ZipArchive zip = ZipFile.Open(Path.Combine(mail, zipName), ZipArchiveMode.Create)) {
            foreach (string file in fileSpecArray) {
                zip.CreateEntryFromFile(file, Path.GetFileName(file));
            }
        }
        return true;
    }
}

} /* Namespace */
