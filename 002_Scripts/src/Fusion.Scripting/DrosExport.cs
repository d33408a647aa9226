/*
 * Writes the catalogue's drawing list to a tab-delimited text file chosen by the user. The first
 * line holds the catalogue's unique ID and long name. Each further line gives a drawing's group
 * ID, group name, drawing number and description. Groups whose IDs appear, one per line, in a file
 * named by the Dros.ini settings are skipped. Errors.txt is deleted when the export ends.
 */
using System;
using Zensania.Fusion;

namespace Fusion.Scripting
{
    public static partial class DrosExport
    {
        private static FusionSystem kSystem = new FusionSystem();
        /// <summary>
        /// Captions, the default description, and the ini file, section and entry names shared by
        /// the methods below.
        /// </summary>
        public static string kFileCaption = "Select output file";
        public static string kDefaultDrawingDescription = "(Unnamed drawing)";
        public static string kIniFile = "Dros.ini";
        public static string kSecImport = "Import";
        public static string kEntExcludeDrawingGroups = "ExcludeDrawingGroups";
        public static string kErrorFile = "Errors.txt";

        [Main]
        public static bool Main(Catalogue _object)
        {
            FileSpec spec = new FileSpec();

            // Nothing is written when the save prompt is not confirmed.
            if ( spec.SaveFilePrompt(kFileCaption) == Constants.kOk)
            {
                WriteCatalogue(_object, spec);
            }
            return true;
        }

        public static bool WriteCatalogue(Catalogue _object, FileSpec spec)
        {
            // Errors.txt is resolved as a bare file name, with no folder given.
            FileSpec errorFile = new FileSpec(kErrorFile.ToString());

            FileSpec excludedFile = new FileSpec(GetExcludedGroupFile(_object).ToString());
            // The exclusion list is read before the output file is created.
            LegacyArray<string> excludedGroups = ReadExcludedGroups(_object, excludedFile);

            LegacyFile output = new LegacyFile();
            // If the new file can't be created, nothing is written. The result is returned, and
            // Errors.txt is still deleted.
            bool result = output.NewFile(spec.ToString());
            if (result == true)
            {
                WriteHeader(_object, output);
                WriteAllDrawingGroups(_object, output, excludedGroups);
                output.CloseFile();
            }
            new FileSystem().DeleteFile(errorFile.ToString());
            return result;
        }

        public static bool WriteHeader(Catalogue _object, LegacyFile output)
        {
            string tabStr = "";
            /*
             Tab field delimiter
             Sometimes the kSystem.ColumnSeparator function returns "\x9"
             instead of Tab. This then get written to the document/text file
             instead of the correct control character. The hard fix is to 
             assign the correct character before use
             */
            tabStr = "\x9";

            // For example, ID 42 and name "Kitchens" produce the header line "42\tKitchens".
            int catCodeInt = _object.CatalogueUniqueID;

            string catName = _object.CatLongName;

            // Write it out, converting to strings as we go...
            string catCodeIntStr = Convert.ToString(catCodeInt);
            output.WriteString(catCodeIntStr, false);
            output.WriteString(tabStr, false);
            output.WriteString(catName, true);
            
            return true;
        }

        public static bool WriteAllDrawingGroups(Catalogue    _object,
                                                 LegacyFile   output,
                                                 LegacyArray<string>  excludedGroups)
        {
            int gcount = _object.CountDrawingGroups();

            // Iterate over all the drawing groups
            for (int i = 1; i <= gcount; i++)
            {
                int groupNum = _object.GetNthDrawingGroupID(i);

                if (IsGroupExcluded(_object, groupNum, excludedGroups) == false)
                {
                    string groupName = _object.GetDrawingGroupName(groupNum);

                    WriteDrawingGroup(_object, output, groupNum, groupName);
                }
            }

            return true;
        }

        public static bool WriteDrawingGroup(Catalogue  _object,
                                             LegacyFile output, 
                                             int    groupID, 
                                             string groupName)
        {
            int dcount = _object.CountDrawingsFromGroup(groupID);
            for (int j = 1; j <= dcount; j++)
            {
                // The drawing number comes from the drawing's position in the group. Drawings that
                // GetDrawing can't return are skipped without a line.
                int drawingNum = _object.GetNthDrawingNumFromGroup(groupID, j);
                Drawing thisDrawing = null;

                thisDrawing = _object.GetDrawing(groupID, drawingNum);

                if (thisDrawing != null)
                {
                    string desc = thisDrawing.Description;
                    string mydelim = "";

                    mydelim = "\x9";

                    string grIDstr = Convert.ToString(groupID);
                    string drIDstr = Convert.ToString(drawingNum);

                    output.WriteString(grIDstr, false);
                    output.WriteString(mydelim, false);
                    output.WriteString(groupName, false);
                    output.WriteString(mydelim, false);
                    output.WriteString(drIDstr, false);
                    output.WriteString(mydelim, false);

                    // An empty description is written as "(Unnamed drawing)", for example
                    // "3\tDoors\t17\t(Unnamed drawing)".
                    if (desc.StringLength() > 0)
                    {
                        output.WriteString(desc, true);
                    }
                    else
                    {
                        output.WriteString(kDefaultDrawingDescription, true);
                    }
                }
            }
            return true;
        }

        public static LegacyArray<string> ReadExcludedGroups(Catalogue _object,
                                                           FileSpec  spec)
        {
            LegacyArray<string> gpList = new LegacyArray<string>();
            LegacyFile inFile = new LegacyFile();
            // If the file can't be opened, the list stays empty, so no group is excluded.
            if (inFile.OpenFile(spec.ToString()) == true)
            {
                string buffer = "";

                while (inFile.ReadLine(ref buffer))
                {
                    // Each line is stored as it is, with no trimming or number check.
                    string verifiedNum = buffer;

                    gpList.AddItem(verifiedNum);
                }
                inFile.CloseFile();
            }
            return gpList;
        }

        // The file listing the excluded drawing groups: entry ExcludeDrawingGroups of section [Import] in Dros.ini in the
        // user's preference folder; "" when there is none (then nothing is excluded).
        public static string GetExcludedGroupFile(Catalogue _object)
        {
            // The folder string is joined directly to "Dros.ini", so it must end with a path
            // separator.
            string iniFile = kSystem.UserPrefIniFolder + kIniFile;
            PrefList prefs = new PrefList();
            string value = prefs.LoadPreferences(iniFile) ? prefs.GetPrefString(kSecImport, kEntExcludeDrawingGroups) : "";
            // A relative value is resolved against the ini file's folder; Path.Combine returns a
            // rooted value unchanged.
            return (value.Length > 0) ? System.IO.Path.Combine(System.IO.Path.GetDirectoryName(iniFile), value) : "";
        }

        public static bool IsGroupExcluded(Catalogue _object,
                                           int       groupID, 
                                           LegacyArray<string> excludedGroups)
        {
            bool groupInList = false;

            // The comparison is exact text, so a list line of "05" or " 5" does not exclude group
            // 5.
            string groupIDstr = Convert.ToString(groupID);

            int    specifiedNumItems10 = excludedGroups.Count();

            for (int k = 1; k <= specifiedNumItems10; k++)
            {
                if (excludedGroups[k] == groupIDstr)
                {
                    groupInList = true;
                    // Moving k past the end ends the loop at the first match.
                    k = excludedGroups.Count() + 1; //exit loop
                }
            }

            return groupInList;
        }
    }
}
