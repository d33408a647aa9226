/*
 * Loads script assemblies by reflection and finds the methods tagged with the attribute for a
 * given entry-point kind. The constructor hooks OnAssemblyResolve into both normal and
 * reflection-only resolution, so later loads can find this scripting assembly whatever its
 * version, and other dependencies in the requesting assembly's folder. CountMethods and GetMethods
 * walk the same path: LoadAssembly, then GetLoadableTypes, then at most one tagged public method
 * per type. Failures leave detail text in fErrorMessage, which GetErrorMessage returns for codes
 * 20 and 60, so read it before the next failure replaces it.
 */
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {
  internal partial class ScriptManager : Manager {
    /// <summary>
    /// Error codes handed to callers and turned into text by GetErrorMessage; codes 20 and 60 carry
    /// the detail held in fErrorMessage.
    /// </summary>
    private const Int32 ESS_BAD_ENTRY_PARAM_NAME = 7;
    private const Int32 ESS_SCRIPT_ERROR = 20;
    internal const Int32 ESS_ASSEMBLY_NOT_LOADED = 60;
    internal const Int32 ESS_NO_MAIN_METHOD = 61;
    private const Int32 ESS_MAIN_METHOD_INVALID = 62;
    private const Int32 ESS_MISSING_MAIN_METHOD = 63;

    /// <summary>
    /// Object-type codes: GetMethodType derives some of them from a method's first parameter, and
    /// GetDotNetType maps codes back to .NET types.
    /// </summary>
    private const Int16 ESS_UNDEFINED = 0;
    internal const Int16 ESS_INT = 2;
    internal const Int16 ESS_STRING = 4;
    private const Int16 ESS_OBJARRAY = 5;
    internal const Int16 ESS_SECTION_OBJ = 200;
    private const Int16 ESS_OBJVARNAME = 302;
    internal const Int16 ESS_ROOM_OBJ = 1001;
    internal const Int16 ESS_ROOMOBJ_OBJ = 1003;
    private const Int16 ESS_ROOMORDER_OBJ = 1019;
    internal const Int16 ESS_PMSYSTEM_OBJ = 1801;
    internal const Int16 ESS_CATALOGUE_OBJ = 5000;
    private const Int16 ESS_DATABASECON_OBJ = 6000;

    /// <summary>
    /// Detail text from the last type-load failure; the catch blocks replace it with the exception
    /// text and then append every loader exception.
    /// </summary>
    private String fErrorMessage;

    /// <summary>
    /// If adding a handler throws, succeeded stays false and the finally block disposes the partly
    /// built manager before the exception leaves the constructor.
    /// </summary>
    public ScriptManager(IntPtr memInfo) : base(memInfo, UserFoldersMode.LegacyFolders) {
      Boolean succeeded = false;
      try {
        // Starts empty so code 20 gives empty text, not null, before any failure.
        fErrorMessage = String.Empty;
        AppDomain currentDomain = AppDomain.CurrentDomain;
        ResolveEventHandler myReflectionOnlyResolveEventHandler =
            new ResolveEventHandler(OnAssemblyResolve);
        currentDomain.ReflectionOnlyAssemblyResolve +=
        myReflectionOnlyResolveEventHandler;
        currentDomain.AssemblyResolve +=
            new ResolveEventHandler(OnAssemblyResolve);
        succeeded = true;
      } finally {
        if (!succeeded) {
          Dispose(true);
        }
      }
    }

    /// <summary>
    /// Unknown codes, including 0, give an empty string rather than null.
    /// </summary>
    public String GetErrorMessage(Int32 err) {
      String retVal;
      switch (err) {
        case ESS_BAD_ENTRY_PARAM_NAME:
          retVal = "Script entry point should take one parameter, which is a recognised top-level object";
          break;
        case ESS_SCRIPT_ERROR:
          retVal = fErrorMessage;
          break;
        case ESS_ASSEMBLY_NOT_LOADED:
          retVal = "Unable to load assembly: " + fErrorMessage;
          break;
        case ESS_NO_MAIN_METHOD:
          retVal = "No suitable public static main method is defined";
          break;
        case ESS_MAIN_METHOD_INVALID:
          retVal = "Main method has the wrong parameters";
          break;
        case ESS_MISSING_MAIN_METHOD:
          retVal = "Main method does not exist with this entry point";
          break;
        default:
          retVal = "";
          break;
      }
      return retVal;
    }

    /// <summary>
    /// Counts the types that declare at least one public method carrying the attribute for
    /// scriptType; returns 0 when LoadAssembly gives null. Example: type A with two tagged methods
    /// and type B with one give 2, because the break counts each type once.
    /// </summary>
    public UInt64 CountMethods(String scriptFile, essEntryPoint scriptType) {
      UInt64 total;
      total = 0;
      System.Reflection.Assembly a = LoadAssembly(scriptFile);
      if (null != a) {
        try {
          foreach (Type t in GetLoadableTypes(a)) {       
            foreach (System.Reflection.MethodInfo mi in t.GetMethods()) {
              if (mi.IsDefined(AttributeFromScriptType(scriptType), false)) {
                total = total + 1;
                break;
              }
            }
          }        
        } catch (System.Reflection.ReflectionTypeLoadException e) {
          // A type-load failure discards any partial count, so callers see 0 and can read the
          // cause through code 20.
          total = 0;
          fErrorMessage = e.ToString();
          Exception[] exceptions = e.LoaderExceptions;          
          for (int i = 0; (i < exceptions.Length); i++) {
            String s;
            s = exceptions[i].ToString();
            fErrorMessage += s;
          }
        }
      }   
      return total;
    }

    /// <summary>
    /// Returns three parallel lists where index i describes one type: its name, its display name
    /// and its tagged method's first parameter type name. Returns null when the assembly fails to
    /// load or a type-load exception is caught.
    /// </summary>
    public List<string>[] GetMethods(String scriptFile, essEntryPoint scriptType, string culture) {
      List<string> Script = new List<string>();
      List<string> EntryName = new List<string>();
      List<string> ParamType = new List<string>();
      List<string>[] result = null;
      String entryName = null, paramType = null;
      System.Reflection.ParameterInfo[] arg;
      arg = null;
      System.Reflection.Assembly a = LoadAssembly(scriptFile);
      if (null != a) {
        try {
          foreach (Type t in GetLoadableTypes(a)) {
            foreach (System.Reflection.MethodInfo mi in t.GetMethods()) {
              if (mi.IsDefined(AttributeFromScriptType(scriptType), false)) {
                // The type name is the fallback display name when no EntryName attribute applies.
                entryName = t.Name;
                // A culture-less name applies only until a culture match is seen, and a match
                // always wins. Comparison is exact string equality, so "fr-FR" does not match
                // "fr". Example with culture "fr" and attributes ("fr","Ouvrir") and ("Open"):
                // either order gives "Ouvrir"; with culture "de" it gives "Open".
                bool foundCultureMatch = false;
                foreach (EntryNameAttribute attribute in mi.GetCustomAttributes(typeof(EntryNameAttribute), false)) {
                  if (!foundCultureMatch && null == attribute.Culture) {
                    entryName = attribute.Name;
                  }
                  if (null != attribute.Culture && culture == attribute.Culture.ToString()) {
                    entryName = attribute.Name;
                    foundCultureMatch = true;
                  }
                }
                // Only the first parameter is reported; a parameterless method gives an empty
                // string.
                paramType = string.Empty;
                arg = mi.GetParameters();
                if (arg.Length > 0) {
                  paramType = arg[0].ParameterType.Name;
                }            
                Script.Add(t.Name);
                EntryName.Add(entryName);
                ParamType.Add(paramType);
                // Each type adds at most one row, the same rule CountMethods uses.
                break;
              }
            }        
          }
          // The lists are packed only after the whole walk finishes, so a caught exception leaves
          // result null.
          result = new List<string>[3];
          result[0] = Script;
          result[1] = EntryName;
          result[2] = ParamType;
        } catch (System.Reflection.ReflectionTypeLoadException e) {                    
          fErrorMessage = e.ToString();
          Exception[] exceptions = e.LoaderExceptions;         
          for (int i = 0; (i < exceptions.Length); i++) {
            String s;
            s = exceptions[i].ToString();
            fErrorMessage += s;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// The same domain the constructor attached its resolve handlers to.
    /// </summary>
    public AppDomain GetDomain() {
      return AppDomain.CurrentDomain;
    }

    /// <summary>
    /// Classifies a method by the exact type of its first parameter; derived types, other types and
    /// parameterless methods give ESS_UNDEFINED.
    /// </summary>
    private Int16 GetMethodType(System.Reflection.MethodInfo method) {
      Int16 retVal = ESS_UNDEFINED;
      System.Reflection.ParameterInfo[] paramType;
      paramType = method.GetParameters();
      if (paramType.Length > 0) {
        Type type = paramType[0].ParameterType;
        if (typeof(PPSystem) == type) {
          retVal = ESS_PMSYSTEM_OBJ;
        } else if (typeof(Room) == type) {
          retVal = ESS_ROOM_OBJ;
        } else {
          retVal = (typeof(Catalogue) == type) ? ESS_CATALOGUE_OBJ : ESS_UNDEFINED;
        }

      }
      return retVal;
    }

    /// <summary>
    /// ESS_STRING and ESS_OBJVARNAME both map to String; unlisted codes, ESS_UNDEFINED included,
    /// fall back to Object.
    /// </summary>
    private Type GetDotNetType(Int16 objectType) {
      Type dotNetObject = typeof(System.Object);
      switch (objectType) {
        case ESS_INT:
          dotNetObject = typeof(int);
          break;
        case ESS_OBJARRAY:
          dotNetObject = typeof(System.Object[]);
          break;
        case ESS_STRING:
        case ESS_OBJVARNAME:
          dotNetObject = typeof(System.String);
          break;
        case ESS_PMSYSTEM_OBJ:
          dotNetObject = typeof(PPSystem);
          break;
        case ESS_ROOM_OBJ:
          dotNetObject = typeof(Room);
          break;
        case ESS_ROOMOBJ_OBJ:
          dotNetObject = typeof(RoomObj);
          break;
        case ESS_ROOMORDER_OBJ:
          dotNetObject = typeof(RoomOrderObj);
          break;
        case ESS_CATALOGUE_OBJ:
          dotNetObject = typeof(Catalogue);
          break;
        case ESS_DATABASECON_OBJ:
          dotNetObject = typeof(ConnectDatabase);
          break;
        case ESS_SECTION_OBJ:
          dotNetObject = typeof(LSection);
          break;
        default:
          break;
      }
      return dotNetObject;
    }

    /// <summary>
    /// Returns the first public static method tagged with attributeType whose parameter list
    /// matches methodTypes position by position. Tagged methods with a different parameter count
    /// are skipped silently. *err must start at 0: a type mismatch sets ESS_MAIN_METHOD_INVALID,
    /// and finding nothing sets ESS_MISSING_MAIN_METHOD only if no code was set earlier. Example
    /// requesting (Room): Main(Room) matches; Main(PPSystem) gives 62; only Main(Room, int) gives
    /// 63.
    /// </summary>
    private unsafe System.Reflection.MethodInfo GetMainMethod(System.Type objectType, System.Type attributeType, Int32* err, params Type[] methodTypes) {

      System.Reflection.MethodInfo retVal = null;
      System.Reflection.MethodInfo[] methodInfoArray;
      methodInfoArray = objectType.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
      // The scan stops as soon as a method is accepted.
      for (int i = 0; (null == retVal) && (i < methodInfoArray.Length); ++i) {
        System.Reflection.MethodInfo methodInfo = methodInfoArray[i];
        if (methodInfo.IsDefined(attributeType, false)) {
          System.Reflection.ParameterInfo[] paramInfo;
          paramInfo = methodInfo.GetParameters();
          if (paramInfo.Length == methodTypes.Length) {
            // With no requested types, any tagged parameterless method is accepted and the inner
            // loop does nothing.
            if (0 == paramInfo.Length) {
              retVal = methodInfo;
            }
            for (int j = 0; j < paramInfo.Length; j++) {
              // An Int32 entry in methodTypes accepts any enum-typed parameter in that position.
              Boolean isWholeNumericEnum = (paramInfo[j].ParameterType.IsEnum && (typeof(System.Int32) == methodTypes[j])) ? true : false;
              if (isWholeNumericEnum || ((j < methodTypes.Length) && (paramInfo[j].ParameterType == methodTypes[j]))) {      
                // A method is accepted only on reaching its last parameter, so every earlier
                // parameter has already matched.
                if (j >= (paramInfo.Length - 1)) {
                  retVal = methodInfo;                 
                  break;
                }
              } else {
                *err = ESS_MAIN_METHOD_INVALID;
                break;
              }
            }
          }
        }
      }
      if ((null == retVal) && (0 == *err)) {
        *err = ESS_MISSING_MAIN_METHOD;
      }
      return retVal;
    }

    /// <summary>
    /// ReflectionTypeLoadException.Types holds null for each type that failed to load, so the nulls
    /// are dropped and the types that did load are kept.
    /// </summary>
    private IEnumerable<Type> GetLoadableTypes(System.Reflection.Assembly assembly) {
      IEnumerable<Type> result = null;
      try {
        result = assembly.GetTypes();
      }
      catch (System.Reflection.ReflectionTypeLoadException e) {
        List<System.Type> goodtypes = new List<Type>(e.Types.Length);
        foreach (Type type in e.Types) {
          if (type != null) {
            goodtypes.Add(type);
          }
        }
        result = goodtypes;
      }
      return result;
    }

    /// <summary>
    /// GENERIC has no attribute and returns null, as does any value not listed.
    /// </summary>
    private Type AttributeFromScriptType(essEntryPoint scriptType) {
      Type memberType = null;
      switch (scriptType) {
        case essEntryPoint.MAIN:
          memberType = typeof(MainAttribute);
          break;
        case essEntryPoint.REPORTSECTION:
          memberType = typeof(ReportSectionAttribute);
          break;
        case essEntryPoint.MODIFIER:
          memberType = typeof(ModifierAttribute);
          break;
        case essEntryPoint.INFOBAR:
          memberType = typeof(InfobarAttribute);
          break;
        case essEntryPoint.OPENWINDOW:
          memberType = typeof(OpenCreateRoomAttribute);
          break;
        case essEntryPoint.CLOSEWINDOW:
          memberType = typeof(ClosingRoomAttribute);
          break;
        case essEntryPoint.DUPLICATE_ROOM:
          memberType = typeof(DuplicateRoomAttribute);
          break;
        case essEntryPoint.GENERATE_ORDER:
          memberType = typeof(GenerateOrderAttribute);
          break;
        case essEntryPoint.REPORT_BACKGROUND_SAFE:
          memberType = typeof(ReportBackgroundSafeAttribute);
          break;
        case essEntryPoint.CONNECT_DATABASE:
          memberType = typeof(ConnectDatabaseAttribute);
          break;
        case essEntryPoint.GENERIC:
          break;
        case essEntryPoint.MAIN_WITH_ARGS:
          memberType = typeof(MainWithArgsAttribute);
          break;
      }
      return memberType;
    }

    /// <summary>
    /// Requests for this scripting assembly resolve to the loaded copy, ignoring version. Any other
    /// request searches the requesting assembly's folder for an exact full-name match. Returns null
    /// when nothing matches or there is no requesting assembly, and resolution then fails.
    /// </summary>
    private System.Reflection.Assembly OnAssemblyResolve(System.Object sender, ResolveEventArgs args) {
      System.Reflection.Assembly retVal = null;
      System.Reflection.Assembly ass;
      System.Reflection.Assembly scriptingAssembly = this.GetType().Assembly;     
      // Removes a version whose four parts are each one digit, with its trailing comma, from both
      // names before comparing. A version with any multi-digit part stays in place, so such names
      // match only when identical.
      String removeVersion = @"Version=\d\.\d\.\d\.\d\,";
      String toStrip = System.Text.RegularExpressions.Regex.Replace(scriptingAssembly.FullName, removeVersion, string.Empty);
      String input = System.Text.RegularExpressions.Regex.Replace(args.Name, removeVersion, string.Empty);
      if (toStrip == input) {
        retVal = scriptingAssembly;
      } else if (null != args.RequestingAssembly) {
        // Only the requesting assembly's own folder is searched, not its subfolders.
        String[] fileEntries = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(args.RequestingAssembly.Location));
        for (int i = 0; (i < fileEntries.Length); i++) {
          bool failed = false;
          String s;
          s = fileEntries[i];
          try {
            // GetAssemblyName acts as a probe: files that are not managed assemblies throw
            // BadImageFormatException and are skipped without being loaded.
            System.Reflection.AssemblyName test;
            test = System.Reflection.AssemblyName.GetAssemblyName(s);
          } catch (BadImageFormatException) {
            failed = true;
          }
          if (!failed) {
            // Each probed file is loaded before its name is compared, so non-matching assemblies
            // from the folder are loaded too. The comparison is exact on the full name, version
            // included.
            ass = System.Reflection.Assembly.LoadFile(s);
            if (ass.GetName().FullName == args.Name) {
              retVal = ass;
              break;
            }
          }
        }
      }
      return retVal;
    }

  };
}
