/*
 * Reads export settings from an ini file in the user preference folder, then writes two
 * Windows-1252 CSV files for the room's main catalogue into a folder named after it: one row per
 * unit, and a type tree limited to primary types that some exported unit used. Each unit is placed
 * into the emptied room, priced and measured through the resulting room object, optionally
 * exported as geometry, and deleted again. The usedTypes list is filled during the product export
 * and read by the type export, so ExportCatalogue must run before ExportTypes.
 */
using System;
using Fusion.Scripting;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

namespace Fusion.Scripting.SolvetraExport
{
    public class SolveTraExport
    {
        /// <summary>
        /// Script entry point; it returns true once both files are written.
        /// </summary>
        [Fusion.Scripting.Main()]
        public static bool ScriptMain(Fusion.Scripting.Room room)
        {
            string salespathIniEntry = "SolveTraExport.ini";
            string sectionName = "General";
            string pathEntry = "Path";
            string typeEntry = "ExportType";
            string noDrawingEntry = "NoDrawings";

            // Find the SolveTraExport.ini file in the Users' Preferences folder.
			FusionSystem system = new FusionSystem();
			// The ini file name is appended straight onto the preference folder string, with no
			// separator added here.
			string salesPathIniFile = system.UserPrefIniFolder + salespathIniEntry;
            PrefList prefList = new PrefList();
            prefList.LoadPreferences(salesPathIniFile);
            // A separator is added next if missing, because every later path is built by plain
            // string concatenation onto this folder.
            string baseExportFolder = prefList.GetPrefString(sectionName, pathEntry, 1, 1);
            if (!baseExportFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseExportFolder += Path.DirectorySeparatorChar;            
            // Axel is kept only when the General section has no ExportType entry; otherwise the
            // integer read from the file is cast to the export type enum.
            int exportType = (int)RoomBase.EGeometryExportType.Axel;
            if (0 < prefList.CountPrefEntries(sectionName, typeEntry))
                exportType = prefList.GetPrefInteger(sectionName, typeEntry, 1, 1);
            // Drawings are exported unless NoDrawings reads as true.
            bool withDrawings = true;
            if (prefList.GetPrefBoolean(sectionName, noDrawingEntry, 1, 1))
                withDrawings = false;

            // Get the room's sub-series ID for the subsequent exports.
            DLTBlock theDLTBlock = room.GetDefaultDLTBlock();
            // The series id selects which descriptions, drawing numbers and info URL are read for
            // each unit.
            int seriesId = theDLTBlock.SeriesID;

            // Get the room's main catalogue and make a sub-directory based on its name.
            CatRef catRef = room.GetMainCatRef();
            Catalogue cat = catRef.GetCat();
            // The catalogue long name names both this sub-folder and the prefix of each CSV file
            // written into it.
            string exportFolder = baseExportFolder + cat.CatLongName + Path.DirectorySeparatorChar;
            if (!Directory.Exists(exportFolder))
                Directory.CreateDirectory(exportFolder);

            // Delete any objects in the room. This includes any default ones placed in the budgeting area.
            for (int theIndex = room.CountObjects(); theIndex > 0; theIndex--)
            {
                // Objects are 1-based and visited from the last one down, so each deletion leaves
                // the indices still to visit unchanged.
                RoomObj nextObj = room.GetNthObject(theIndex);
                room.DeleteRoomObject(nextObj.ObjectRef);
            }

            // Make sure all the types used are actually present in the exported products
            List<string> usedTypes = new List<string>();

            // Export all products in the catalogue to a .csv (Windows-1252 encoded) file.
            ExportCatalogue(exportFolder, room, catRef, cat, seriesId, (RoomBase.EGeometryExportType)exportType, withDrawings, usedTypes);

            // Export the Primary and Secondary types used in a .csv (Windows-1252 encoded) file.
            ExportTypes(exportFolder, cat, usedTypes);

            return true;
        }

        /// <summary>
        /// Writes the products CSV, one line per catalogue unit, and fills usedTypes with the type
        /// pair of each unit as a side effect.
        /// </summary>
        private static void ExportCatalogue(string path, Room room, CatRef catRef, Catalogue cat, int seriesId, RoomBase.EGeometryExportType exportType, bool withDrawings, List<string> usedTypes)
        {
            string catalogueProducts = path + cat.CatLongName + @"_Products.csv";

            if (File.Exists(catalogueProducts))
                File.Delete(catalogueProducts);

            // Any earlier file was deleted above, and append is false, so the file always starts
            // empty.
            System.IO.StreamWriter outputFile = new System.IO.StreamWriter(catalogueProducts, false, System.Text.Encoding.GetEncoding(1252));
            if (outputFile != null)
            {
                // Sixteen columns; ExportUnit must write its fields in exactly this order.
                outputFile.WriteLine("ProductGroup,Code,Name,SKU,ShortDescription,Description,LongDescription,PricingMode,Price,HasGraphic,Width,Depth,Height,SourceModelRef,Taxonomy,MoreInfoURL");
                int unitLength = cat.CountUnits();
                using (ProgressDialog dlg = new ProgressDialog(unitLength))
                {
                    dlg.ChangeMessage("Export units");

                    for (int index = 1; index <= unitLength; index++)
                    {
                        Unit nextUnit = cat.GetNthUnit(index);
                        // The same list object is shared across all units, so every unit's type
                        // pair ends up in one list.
                        ExportUnit(path, outputFile, room, catRef, cat, seriesId, nextUnit, exportType, withDrawings, ref usedTypes);

                        dlg.GoToPosition(index);
                    }
                }

                // Disposing the writer flushes and closes the file.
                outputFile.Dispose();
            }
        }

        /// <summary>
        /// Writes the menu CSV: a root row, then for each primary type used by any unit a primary
        /// row followed by its secondary rows.
        /// </summary>
        private static void ExportTypes(string path, Catalogue cat, List<string> usedTypes)
        {
            string catalogueTypes = path + cat.CatLongName + @"_UIMenuStructure.csv";

            if (File.Exists(catalogueTypes))
                File.Delete(catalogueTypes);

            System.IO.StreamWriter theOutputFile = new System.IO.StreamWriter(catalogueTypes, false, System.Text.Encoding.GetEncoding(1252));
            if (theOutputFile != null)
            {
                theOutputFile.WriteLine("Code,Parent,DisplayName,ProductGroup");
                // With both types 0 this writes the root row, "0_0" with an empty parent.
                ExportType(theOutputFile, cat, 0, 0, usedTypes);

                // If any of the Secondary Types within a Primary Type was used we need to export all Secondary Types in that Primary Type
                int noOfPrimaryTypes = cat.CountPrimaryTypes();
                using (ProgressDialog dlg = new ProgressDialog(noOfPrimaryTypes))
                {
                    dlg.ChangeMessage("Export types");
                    int primaryIndex;
                    for (primaryIndex = 1; primaryIndex <= noOfPrimaryTypes; primaryIndex++)
                    {
                        int primaryType = cat.GetNthPrimaryType(primaryIndex);
                        int noOfSecondaryTypes = cat.CountSecondaryTypes(primaryType);
                        bool primaryUsed = false;
                        // This first pass only decides whether any secondary of this primary
                        // appears in usedTypes; nothing is written yet.
                        for (int secondaryIndex = 1; secondaryIndex <= noOfSecondaryTypes; secondaryIndex++)
                        {
                            int secondaryType = cat.GetNthSecondaryType(secondaryIndex, primaryType);
                            string primarySecondaryType = EscapePrimarySecondaryType(primaryType, secondaryType);
                            if (usedTypes.Contains(primarySecondaryType))
                                primaryUsed = true;
                        }

                        if (primaryUsed)
                        {
                            ExportType(theOutputFile, cat, primaryType, 0, usedTypes);
                            for (int secondaryIndex = 1; secondaryIndex <= noOfSecondaryTypes; secondaryIndex++)
                            {
                                int secondaryType = cat.GetNthSecondaryType(secondaryIndex, primaryType);
                                // ExportType itself writes a secondary row only when that pair is
                                // in usedTypes, so unused secondaries are skipped here.
                                ExportType(theOutputFile, cat, primaryType, secondaryType, usedTypes);
                            }
                        }

                        dlg.GoToPosition(primaryIndex);
                    }
                }

                theOutputFile.Dispose();
            }
        }


        /// <summary>
        /// Writes one Code,Parent,DisplayName,ProductGroup row: primary 3 with secondary 5 gives
        /// "3_5,3_0,desc,3_5", primary 3 with secondary 0 gives "3_0,0_0,desc," and 0 with 0 gives
        /// "0_0,,desc,". Rows with secondary 0 are always written; other rows only if listed in
        /// usedTypes.
        /// </summary>
        private static void ExportType(StreamWriter outputFile, Catalogue cat, int primaryType, int secondaryType, List<string> usedTypes)
        {
            string comma = ",";
            string primarySecondaryType = EscapePrimarySecondaryType(primaryType, secondaryType);

            if (secondaryType == 0 || usedTypes.Contains(primarySecondaryType))
            {
                outputFile.Write(primarySecondaryType + comma);
                if (secondaryType == 0)
                {
                    if (primaryType == 0)
                        outputFile.Write(comma);
                    else
                        outputFile.Write("0_0" + comma);
                }
                else
                    outputFile.Write(primaryType.ToString() + "_0" + comma);

                // The display name is quoted only if it contains a comma or a quote.
                WriteQuotedString(outputFile, cat.GetSecondaryTypeDescription(primaryType, secondaryType), false);
                outputFile.Write(comma);

                if (secondaryType != 0)
                {
                    outputFile.WriteLine(primarySecondaryType);
                }
                else
                    outputFile.WriteLine("");
            }
        }

        /// <summary>
        /// Places the unit, writes its product row from unit data and the placed object, optionally
        /// exports its geometry, and then removes it, so the room holds no object between units.
        /// </summary>
        private static void ExportUnit(string path, StreamWriter outputFile, Room room, CatRef catRef, Catalogue cat, int seriesId, Unit unit, RoomBase.EGeometryExportType exportType, bool withDrawings, ref List<string> usedTypes)
        {
            // Place the unit into the room
            Distance SizeX = new Distance(Distance.EUnit.MetricMM, 0);
            Distance SizeY = new Distance(Distance.EUnit.MetricMM, 0);
            Distance SizeZ = new Distance(Distance.EUnit.MetricMM, 0);
            Distance heightFromFloor = new Distance(0);
            // The object is created with zero sizes at floor level; its real sizes are read back
            // from the room object further down.
            int objRef = room.CreateObject(catRef.LocalCatId, unit.UnitName, SizeX, SizeY, SizeZ, heightFromFloor, heightFromFloor, heightFromFloor, 0.0);
            RoomObj roomObj = room.GetObjectByRef(objRef);

            // Create the Primary and Secondary Type
            string primarySecondaryType = EscapePrimarySecondaryType(unit.PrimaryType, unit.SecondaryType);
            // Records this unit's type pair for ExportTypes; the product group column uses the
            // same "primary_secondary" form.
            CachePrimarySecondaryType(unit.PrimaryType, unit.SecondaryType, ref usedTypes);

            // Mangle the name to deal with characters that aren't permitted on the filesystem.
            string productName = EscapeUnitName(unit.UnitName);

            // Write out the Product entry information...
            outputFile.Write(primarySecondaryType + ",");
            // The escaped name goes in the Code column and later in SourceModelRef, and names the
            // geometry file; the raw unit name goes in Name.
            WriteQuotedString(outputFile, productName, false);
            outputFile.Write(",");
			WriteQuotedString(outputFile, unit.UnitName, false);
			outputFile.Write(",");
			// A null order code becomes empty because WriteQuotedString calls Contains on its
			// text.
			WriteQuotedString(outputFile, unit.OrderCode ?? string.Empty, false);
			outputFile.Write(",");
            WriteQuotedString(outputFile, unit.GetDescriptionEx(seriesId, EDescriptionType.Short), false);
            outputFile.Write(",");
            WriteQuotedString(outputFile, unit.GetDescriptionEx(seriesId, EDescriptionType.Long), false);
            outputFile.Write(",");
            WriteQuotedString(outputFile, unit.GetDescriptionEx(seriesId, EDescriptionType.kUD_LEGENDPOSTSCRIPT), false);
            outputFile.Write(",");
            // Graphic items get the DesignArtifact pricing mode and an empty Price column.
            if (roomObj.IsGraphicItem())
                outputFile.Write("DesignArtifact,,");
            else
            {
                // RetailPrice is divided by 100, so 12345 is written as 123.45; the invariant
                // culture keeps the decimal point from clashing with the comma separator.
                double price = roomObj.RetailPrice / 100.0;
                outputFile.Write("Standard," + price.ToString(CultureInfo.InvariantCulture) + ",");
            }
            int dwgBlkNo = 0; 
            int dwgItemNo = 0;
            unit.GetDrawingNum(seriesId, ref dwgBlkNo, ref dwgItemNo);
            bool hasGraphic = true;
            // The unit counts as having a graphic only if both the block and item drawing numbers
            // are non-zero.
            if (dwgBlkNo == 0 || dwgItemNo == 0)
                hasGraphic = false;

            if (hasGraphic)
                outputFile.Write("Yes,");
            else
                outputFile.Write("No,");

            // Get the units' precalculated sizes
            roomObj.GetSizes(ref SizeX, ref SizeY, ref SizeZ);
            // Width, depth and height are written in millimetres with the invariant culture.
            outputFile.Write(SizeX.GetDistanceAs(Distance.EUnit.MetricMM).Value.ToString(CultureInfo.InvariantCulture) + ",");
            outputFile.Write(SizeY.GetDistanceAs(Distance.EUnit.MetricMM).Value.ToString(CultureInfo.InvariantCulture) + ",");
            outputFile.Write(SizeZ.GetDistanceAs(Distance.EUnit.MetricMM).Value.ToString(CultureInfo.InvariantCulture) + ",");

            // We'll use the unit name as our source identifier - this gets us around mutilating
            // org and base unit names that may be the same in different subserieses for the same catalogue
            WriteQuotedString(outputFile, productName, false);
            outputFile.Write(",");
            // ItemType fills the Taxonomy column and the info URL ends the row; neither goes
            // through WriteQuotedString.
            outputFile.Write(unit.ItemType + ",");
            outputFile.WriteLine(unit.GetUnitItemInfoURL(seriesId));

            // Geometry is exported before the object is deleted, while this unit is the only
            // object in the room.
            if (hasGraphic && withDrawings)
                ExportUnitDrawing(path, productName, room, exportType);

            // ...and delete it again when we're done.
            room.DeleteRoomObject(objRef);
        }

        /// <summary>
        /// Exports the whole room, which then holds just the current unit, to path plus escaped
        /// name plus an extension chosen from the export type.
        /// </summary>
        private static void ExportUnitDrawing(string path, string name, Room room, RoomBase.EGeometryExportType exportType)
        {
            string extension = ExtensionFromExportType(exportType);
            string geometry = path + name + "." + extension;
            room.ExportGeometry(geometry, exportType, false, false);
        }

        // Apply the same escaping rules as used by the CladdingOutputEngineer's FileSystem model code - that's what's running in the cloud.
        private static string EscapeUnitName(string unitName)
        {
            // '#' is our escape character, so always escape that first
            unitName = unitName.Replace("#", "##");

            // Escape the characters an interop with us "/", "*", "?", "\"", "<", ">" and "|" 
            string[] interOpEscapes = { "/", null, "*", "?", "\"", "<", ">", "|" };
            // Each listed character becomes '#' plus its index plus 2: "/" gives #2, "*" #4, "?"
            // #5, "\"" #6, "<" #7, ">" #8, "|" #9, and the null slot leaves #3 unused. As '#' was
            // doubled first, "A/B#" becomes "A#2B##" and the inserted markers are not doubled
            // again.
            for (int i = 0; i < interOpEscapes.Length; i++)
            {
                if (interOpEscapes[i] != null)
                    unitName = unitName.Replace(interOpEscapes[i], string.Format("#{0}", i+2));
            }

            return unitName;
        }

        // Avoid long technical sounding names and use something that's more readable and easy to understand in the PDM Catalogue Delivery
        private static string EscapePrimarySecondaryType(int primaryType, int secondaryType)
        {
            // Joins the two numbers with an underscore, so primary 3 and secondary 5 give "3_5";
            // every type key and lookup in this file uses this form.
            return primaryType.ToString() + "_" + secondaryType.ToString();
        }

        private static string ExtensionFromExportType(RoomBase.EGeometryExportType exportType)
        {
            // A type not matched below keeps the empty extension, so the geometry file name then
            // ends with a bare dot.
            string extension = string.Empty;
            if (RoomBase.EGeometryExportType.DXF3D == exportType || RoomBase.EGeometryExportType.DXF2D == exportType)
                extension = "dxf";
            if (RoomBase.EGeometryExportType.Collada == exportType)
                extension = "dae";
            if (RoomBase.EGeometryExportType.Obj == exportType)
                extension = "obj";
            if (RoomBase.EGeometryExportType.Stl == exportType)
                extension = "stl";
            if (RoomBase.EGeometryExportType.Sketchup == exportType)
                extension = "skp";
            if (RoomBase.EGeometryExportType.Axel == exportType)
                extension = "axs";

            return extension;
        }

        private static void WriteQuotedString(System.IO.StreamWriter file, string text, bool newLine)
        {
            // Quoting happens only for commas or quotes: a text 5" door, white becomes "5"" door,
            // white", with inner quotes doubled.
            if (text.Contains(",") || text.Contains("\""))
            {
                text = @"""" + text.Replace(@"""", @"""""") + @"""";
            }

            // Every caller here passes false, so the caller writes the separator or line end
            // itself.
            if (newLine)
            {
                file.WriteLine(text);
            }
            else
            {
                file.Write(text);
            }
        }

        /// <summary>
        /// Adds the pair's key only if absent, keeping usedTypes free of duplicates, and returns
        /// whether it was added.
        /// </summary>
        private static bool CachePrimarySecondaryType(int primaryType, int secondaryType, ref List<string> usedTypes)
        {
            bool wasAdded = false;
            string primarySecondary = EscapePrimarySecondaryType(primaryType, secondaryType);
            if (!usedTypes.Contains(primarySecondary))
            {
                usedTypes.Add(primarySecondary);
                wasAdded = true;
            }

            return wasAdded;
        }

    }
}
