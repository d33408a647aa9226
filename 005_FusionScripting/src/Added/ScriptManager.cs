// The pieces of ScriptManager that the native host drove and 005 does not hold: loading the script assembly and
// calling a chosen entry, written from its private GetMainMethod, GetMethodType and GetDotNetType.
using System;
using System.Reflection;

namespace Fusion.Scripting {

internal partial class ScriptManager {
    /** Loads a script assembly; on failure keeps the reason for GetErrorMessage(ESS_ASSEMBLY_NOT_LOADED). */
    private Assembly LoadAssembly(String scriptFile) {
        try {
            return Assembly.LoadFrom(scriptFile);
        } catch (Exception e) {
            fErrorMessage = e.Message;
            return null;
        }
    }

    /** The class of the script assembly named className (its name or full name), or null. */
    private Type FindScriptClass(Assembly a, String className) {
        foreach (Type t in GetLoadableTypes(a)) {
            if (t.Name == className || t.FullName == className) {
                return t;
            }
        }
        return null;
    }

    /** The object types (ESS_ codes) the host hands to an entry of this kind: a modifier gets the object and the
     *  kind of change, a report section the room and the section, an entry with arguments the room and the
     *  arguments; any other entry the one top-level object its first parameter names (GetMethodType). */
    public Int16[] GetEntryObjectTypes(String scriptFile, String className, essEntryPoint scriptType) {
        switch (scriptType) {
            case essEntryPoint.MODIFIER:
                return new Int16[] { ESS_ROOMOBJ_OBJ, ESS_INT };
            case essEntryPoint.REPORTSECTION:
            case essEntryPoint.REPORT_BACKGROUND_SAFE:
                return new Int16[] { ESS_ROOM_OBJ, ESS_SECTION_OBJ };
            case essEntryPoint.MAIN_WITH_ARGS:
                return new Int16[] { ESS_ROOM_OBJ, ESS_STRING };
        }
        Assembly a = LoadAssembly(scriptFile);
        Type t = (null == a) ? null : FindScriptClass(a, className);
        if (null != t) {
            foreach (MethodInfo mi in t.GetMethods(BindingFlags.Static | BindingFlags.Public)) {
                if (mi.IsDefined(AttributeFromScriptType(scriptType), false)) {
                    return new Int16[] { GetMethodType(mi) };
                }
            }
        }
        return new Int16[] { ESS_UNDEFINED };
    }

    /** Calls the entry of kind scriptType in class className with the host's objects (of the types that
     *  GetEntryObjectTypes gave). Returns 0, or an error number whose text GetErrorMessage gives. */
    public unsafe Int32 RunMethod(String scriptFile, String className, essEntryPoint scriptType, Int16[] objectTypes, Object[] args, out Object result) {
        result = null;
        Assembly a = LoadAssembly(scriptFile);
        if (null == a) {
            return ESS_ASSEMBLY_NOT_LOADED;
        }
        Type t = FindScriptClass(a, className);
        if (null == t) {
            return ESS_NO_MAIN_METHOD;
        }
        Type[] methodTypes = new Type[objectTypes.Length];
        for (int i = 0; i < objectTypes.Length; i++) {
            methodTypes[i] = GetDotNetType(objectTypes[i]);
        }
        Int32 err = 0;
        MethodInfo mi = GetMainMethod(t, AttributeFromScriptType(scriptType), &err, methodTypes);
        if (null == mi) {
            return err;
        }
        try {
            result = mi.Invoke(null, args);
        } catch (TargetInvocationException e) {
            fErrorMessage = e.InnerException.ToString();
            return ESS_SCRIPT_ERROR;
        }
        return 0;
    }
}

} /* Namespace */
