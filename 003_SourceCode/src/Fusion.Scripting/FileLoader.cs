namespace Fusion.Scripting;

public static class FileLoader // Methods for locating and loading files
{
    static FusionSystem kSystem = new();

    //---------------------------------------------------------------------
    // Load a File
    // Resets read only status, checks file existence, and calls File.OpenFile method
    public static bool RunFileLoader(FileSpec _object, ref LegacyFile VARfile)
    {
        bool VARsuccess = false;

        //Get FileSpec info
        if (FileSpecExists(_object))
        {
            // Set the read-only attribute of the file, so it can be cleared
            if (_object.ReadOnly)
            {
                _object.SetReadOnly(false);
            }
            VARsuccess = VARfile.OpenFile(_object.ToString());
        }
        return VARsuccess;
    }

    //-------------------------------------------------------------------------
    // Load a PrefList
    // Resets read only status, checks file existence, and calls PrefList.LoadPreferences method
    public static bool PrefLoader(FileSpec _object, ref PrefList VARprefs)
    {
        bool VARsuccess = false;

        //Get FileSpec info
        if (FileSpecExists(_object))
        {

            // Set the read-only attribute of the file, so it can be cleared
            if (_object.ReadOnly)
            {
                _object.SetReadOnly(false);
            }
            VARsuccess = VARprefs.LoadPreferences(_object.ToString());
        }
        return VARsuccess;
    }

    //-------------------------------------------------------------------------
    // Load and execute a lookup file
    // Resets read only status, checks file existence, and calls Base.Execute method
    public static bool ExecuteLoader(FileSpec _object, Base baseObject, string methodName, GenDataBlock _params)
    {
        bool VARsuccess = false;

        //Get FileSpec info
        if (FileSpecExists(_object))
        {
            // Set the read-only attribute of the file, so it can be cleared
            if (_object.ReadOnly)
            {
                _object.SetReadOnly(false);
            }
            VARsuccess = baseObject.Execute(_object.ToString(), methodName, _params);
        }
        return VARsuccess;
    }

    //-------------------------------------------------------------------------
    // Check whether the file of a FileSpec exists
    public static bool FileSpecExists(FileSpec _object)
    {
        bool VARsuccess = false;

        VARsuccess = _object.FileExists();
        if (VARsuccess == false)
        {
            FileSpec VARFS = kSystem.ScriptFileSpec;

            var shortName = string.Empty;
            var baseName = string.Empty;
            var path = string.Empty;
            VARFS.GetDetails(ref shortName, ref baseName, ref path);

            _object.SetFilePath(path);
            VARsuccess = _object.FileExists();
        }

        if (VARsuccess == false)
        {
            FileSpec VARFS = new();
            VARFS = kSystem.ApplicationFolder;
            _object.SetFilePath(VARFS.FilePath);

            VARsuccess = _object.FileExists();
        }
        return VARsuccess;
    }
}
