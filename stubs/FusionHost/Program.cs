// Host stand-in: FusionHost, the runner that does what the native Fusion host did to start a script, and no more.
// It lists a script assembly's entries through ScriptManager, or loads a room or catalogue JSON file into the
// stand-in model (Fusion.Scripting's Model.cs), runs one entry through ScriptManager with the object it takes,
// prints the result or ScriptManager's error message, and saves the changed model back. See README.
using System;
using System.Collections.Generic;
using System.IO;
using Fusion.Scripting;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FusionHost {

/** The JSON file: a room, a catalogue, or both; the session (the user's settings, the catalogue library, the answers
 *  to the host's dialogs). */
internal class HostFile {
    public RoomModel Room;
    public CatalogueModel Catalogue;
    public SessionModel System;
}

/** The host's own side of the subscriptions: what it hands to a script depends on it and it keeps them. */
internal class HostSubscriber : ISubscribable {
    private readonly Dictionary<IntPtr, IDisposable> fDependencies = new Dictionary<IntPtr, IDisposable>();

    public unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj) {
        fDependencies[new IntPtr(scriptObj)] = dependency;
    }

    public unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj) {
        fDependencies.Remove(new IntPtr(scriptObj));
    }
}

public static class Program {
    /** The entry kinds the host offers, in the order it looks for an entry. */
    private static readonly essEntryPoint[] gkEntryKinds = {
        essEntryPoint.MAIN, essEntryPoint.MODIFIER, essEntryPoint.MAIN_WITH_ARGS, essEntryPoint.REPORTSECTION,
        essEntryPoint.REPORT_BACKGROUND_SAFE, essEntryPoint.INFOBAR, essEntryPoint.OPENWINDOW, essEntryPoint.CLOSEWINDOW,
        essEntryPoint.DUPLICATE_ROOM, essEntryPoint.GENERATE_ORDER, essEntryPoint.CONNECT_DATABASE
    };

    private static readonly JsonSerializerSettings gkJson = new JsonSerializerSettings {
        Formatting = Formatting.Indented,
        Converters = { new StringEnumConverter() }
    };

    [STAThread]
    public static int Main(string[] args) {
        try {
            return Run(args, Console.Out, Console.Error);
        } catch (ArgumentException e) {
            Console.Error.WriteLine("FusionHost: " + e.Message);
            Console.Error.WriteLine("usage: FusionHost --list <scripts.dll> [--culture NAME]");
            Console.Error.WriteLine("       FusionHost <scripts.dll> <entry> <model.json> [--object ID] [--modifier-type N] [--args TEXT] [--out saved.json]");
            return 2;
        }
    }

    /** Runs one command line; returns the exit code (0 done, 1 ScriptManager refused or the script failed). */
    public static int Run(string[] args, TextWriter output, TextWriter errors) {
        var options = new Dictionary<string, string>();
        var words = new List<string>();
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--list") {
                options["--list"] = "";
            } else if (args[i].StartsWith("--")) {
                if (i + 1 >= args.Length) {
                    throw new ArgumentException(args[i] + " needs a value");
                }
                options[args[i]] = args[++i];
            } else {
                words.Add(args[i]);
            }
        }
        string culture = options.TryGetValue("--culture", out string c) ? c : System.Globalization.CultureInfo.CurrentCulture.Name;
        var manager = new ScriptManager(IntPtr.Zero);
        if (options.ContainsKey("--list")) {
            if (words.Count != 1) {
                throw new ArgumentException("--list takes one script assembly");
            }
            return List(manager, Path.GetFullPath(words[0]), culture, output, errors);
        }
        if (words.Count != 3) {
            throw new ArgumentException("a run takes a script assembly, an entry and a model file");
        }
        return RunEntry(manager, Path.GetFullPath(words[0]), words[1], words[2], options, culture, output, errors);
    }

    /** Prints one line per entry: kind, class, entry name, parameter type. */
    private static int List(ScriptManager manager, string scriptFile, string culture, TextWriter output, TextWriter errors) {
        foreach (essEntryPoint kind in gkEntryKinds) {
            List<string>[] entries = manager.GetMethods(scriptFile, kind, culture);
            if (entries == null) {
                errors.WriteLine(manager.GetErrorMessage(ScriptManager.ESS_ASSEMBLY_NOT_LOADED));
                return 1;
            }
            for (int i = 0; i < entries[0].Count; i++) {
                output.WriteLine("{0}\t{1}\t{2}\t{3}", kind, entries[0][i], entries[1][i], entries[2][i]);
            }
        }
        return 0;
    }

    private static unsafe int RunEntry(ScriptManager manager, string scriptFile, string entry, string modelFile,
                                       Dictionary<string, string> options, string culture, TextWriter output, TextWriter errors) {
        // the entry: a class name or an entry name, of the first kind that has it
        string className = null;
        essEntryPoint entryKind = essEntryPoint.MAIN;
        foreach (essEntryPoint kind in gkEntryKinds) {
            List<string>[] entries = manager.GetMethods(scriptFile, kind, culture);
            if (entries == null) {
                errors.WriteLine(manager.GetErrorMessage(ScriptManager.ESS_ASSEMBLY_NOT_LOADED));
                return 1;
            }
            int at = entries[0].IndexOf(entry) >= 0 ? entries[0].IndexOf(entry) : entries[1].IndexOf(entry);
            if (at >= 0) {
                className = entries[0][at];
                entryKind = kind;
                break;
            }
        }
        if (className == null) {
            errors.WriteLine(manager.GetErrorMessage(ScriptManager.ESS_NO_MAIN_METHOD) + ": " + entry);
            return 1;
        }

        HostFile model = JsonConvert.DeserializeObject<HostFile>(File.ReadAllText(modelFile), gkJson);
        SessionModel.Current = model.System ?? new SessionModel();
        SessionModel.Current.Room = model.Room;
        var host = new HostSubscriber();
        short[] objectTypes = manager.GetEntryObjectTypes(scriptFile, className, entryKind);
        var objects = new object[objectTypes.Length];
        for (int i = 0; i < objectTypes.Length; i++) {
            objects[i] = HostObject(objectTypes[i], model, host, options);
        }

        int err = manager.RunMethod(scriptFile, className, entryKind, objectTypes, objects, out object result);
        foreach (object o in objects) {
            if (o is LSection) {
                output.Write(((LSection)o).Print());
            }
            (o as IDisposable)?.Dispose();
        }
        if (err != 0) {
            errors.WriteLine(manager.GetErrorMessage(err));
            return 1;
        }
        output.WriteLine("{0} returned {1}", className, result ?? "nothing");
        string saveTo = options.TryGetValue("--out", out string o2) ? o2 : modelFile;
        File.WriteAllText(saveTo, JsonConvert.SerializeObject(model, gkJson));
        return 0;
    }

    /** The object the host hands over for one parameter type; null for a type it has none of. */
    private static unsafe object HostObject(short objectType, HostFile model, HostSubscriber host, Dictionary<string, string> options) {
        switch (objectType) {
            case ScriptManager.ESS_ROOM_OBJ:
                return new Room(host, (CfnRoom*)Need(model.Room, "a room").Native);
            case ScriptManager.ESS_ROOMOBJ_OBJ:
                if (!options.TryGetValue("--object", out string id)) {
                    throw new ArgumentException("this entry takes a room object: name it with --object ID");
                }
                RoomObjModel o = Need(model.Room, "a room").FindObject(int.Parse(id));
                return new RoomObj(host, (CfnRoomObj*)Need(o, "object " + id).Native);
            case ScriptManager.ESS_INT:
                return options.TryGetValue("--modifier-type", out string type) ? int.Parse(type) : 0;
            case ScriptManager.ESS_STRING:
                return options.TryGetValue("--args", out string text) ? text : "";
            case ScriptManager.ESS_SECTION_OBJ:
                return new LSection(true);
            case ScriptManager.ESS_PMSYSTEM_OBJ:
                return new PPSystem(host, (CffPPSystem*)SessionModel.Current.Native);
            case ScriptManager.ESS_CATALOGUE_OBJ:
                return new Catalogue(host, (CcgSSCatalogue*)Need(model.Catalogue, "a catalogue").Native);
            default:
                return null;
        }
    }

    private static T Need<T>(T value, string what) where T : class {
        if (value == null) {
            throw new ArgumentException("the model file holds no " + what);
        }
        return value;
    }
}

} /* Namespace */
