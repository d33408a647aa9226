/*
 * Sets a FileSpec's path to standard folders supplied by a shared FusionSystem instance and
 * searches those folders in a fixed order for a file. FindTheScriptsFiles drives the search
 * through the SetFileSpec helpers. Each helper builds a FileSpec from one FusionSystem location,
 * reads its FilePath, and applies that path to the caller's FileSpec only when it is non-empty.
 * The caller's FileSpec is changed in place, so after a search it points at the last folder that
 * was set.
 */
using System;

using Fusion.Scripting;

namespace Zensania
{
    namespace Reports
    {
        namespace Universal
        {
            /// <summary>
            /// TFilePath
            /// A utility file for all general file-path related functions.
            /// Be aware that files and paths can be dangerous things to fiddle with.
            /// You should really use functions provided by the Fusion Object Model.
            /// </summary>
            public static class TFilePath
            {

                #region Private global variables

                /// <summary>
                /// The only source of the folder locations used by the methods here, and shared by
                /// all their calls.
                /// </summary>
                private static FusionSystem kSystem = new FusionSystem();

                #endregion


                /// <summary>
                /// FindTheScriptsFiles
                /// Check the file in turn beginning in the UserPref folder, then up 3 tiers to Application folder.
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool FindTheScriptsFiles(FileSpec _object)
                {
                    bool fileFound = false;
                    // The folders are tried in this order: user preferences, user application
                    // data, the running script's folder, then the application folder. The first
                    // folder where FileExists is true wins, and later folders are not tried.
                    SetFileSpecUserPrefFolder(_object);
                    fileFound = _object.FileExists();

                    // The helpers' return values are ignored here; if a folder path comes back
                    // empty, the FileSpec keeps its previous path and FileExists checks that same
                    // location again.
                    if (!fileFound)
                    {
                        SetFileSpecAppDataFolder(_object);
                        fileFound = _object.FileExists();
                    }

                    if (!fileFound)
                    {
                        SetFileSpecScriptsFolder(_object);
                        fileFound = _object.FileExists();
                    }

                    if (!fileFound)
                    {
                        SetFileSpecApplicationFolder(_object);
                        fileFound = _object.FileExists();
                    }
                    // On true the FileSpec points at the folder where the file was found; on false
                    // it points at the last folder whose path could be set.
                    return fileFound;
                }

                /// <summary>
                /// SetFileSpecAppDataFolder
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool SetFileSpecAppDataFolder(FileSpec _object)
                {
                    bool result = false;
                    // The folder is wrapped in a FileSpec and its FilePath read; an empty path
                    // leaves _object untouched and the method returns false.
                    var filePath = new FileSpec(kSystem.UserAppDataFolder).FilePath;
                    if (filePath != string.Empty)
                    {
                        result = _object.SetFilePath(filePath);
                    }
                    return result;
                }

                /// <summary>
                /// SetFileSpecUserDocFolder
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool SetFileSpecUserDocFolder(FileSpec _object)
                {
                    bool result = false;
                    var filePath = new FileSpec(kSystem.UserDocumentsFolder).FilePath;
                    if (filePath != string.Empty)
                    {
                        result = _object.SetFilePath(filePath);
                    }
                    return result;
                }

                /// <summary>
                /// SetFileSpecApplicationFolder
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool SetFileSpecApplicationFolder(FileSpec _object)
                {
                    bool result = false;
                    var filePath = new FileSpec(kSystem.ApplicationFolder).FilePath;
                    if (filePath != string.Empty)
                    {
                        result = _object.SetFilePath(filePath);
                    }
                    return result;
                }

                /// <summary>
                /// SetFileSpecScriptsFolder
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool SetFileSpecScriptsFolder(FileSpec _object)
                {
                    bool result = false;
                    // Takes the path part of the running script's file spec, so the caller's
                    // FileSpec is pointed at the script's folder.
                    string filePath = new FileSpec(kSystem.ScriptFileSpec).FilePath;
                    if (filePath != string.Empty)
                    {
                        result = _object.SetFilePath((filePath));
                    }
                    return result;
                }

                /// <summary>
                /// SetFileSpecUserPrefFolder
                /// </summary>
                /// <param name="_object"></param>
                /// <returns></returns>
                public static bool SetFileSpecUserPrefFolder(FileSpec _object)
                {
                    bool result = false;
                    string filePath = new FileSpec(kSystem.UserPrefIniFolder).FilePath;
                    if (filePath != string.Empty)
                    {
                        result = _object.SetFilePath(filePath);
                    }
                    return result;
                }
            }
        }
    }
}
