/*
 * Renders catalogue units into image files in a batch run: ProcessBatchUnits reads the unit names
 * and preferences from a JSON argument and passes each name to ProcessUnit. ProcessUnit looks the
 * unit up in the room's main catalogue and works out its suggested sizes. It also collects any
 * linked component units from the import links file and picks a file-safe base name. It then calls
 * ExportUnitImage for each of three outputs whose BMP or JPG flag is set, and finally deletes
 * every object from the room. ExportUnitImage places the unit as a new room object, builds a named
 * view of it, exports that view and deletes the view again.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using Newtonsoft.Json;

namespace Fusion.Scripting
{
	public class GCatDumpBackground : GCatDump
	{
        [MainWithArgsAttribute()]
        public static bool ProcessBatchUnits(Room tempRoom, string args)
        {
            // The args string must be JSON for BackgroundSettings; its Units list gives the unit
            // names and Prefs the options shared by all of them. The method returns true whatever
            // happens to each unit.
            BackgroundSettings settings = JsonConvert.DeserializeObject<BackgroundSettings>(args);
            foreach (string unit in settings.Units)
            {
                ProcessUnit(tempRoom, unit, settings.Prefs);
            }

            return true;
        }

        private static void ProcessUnit(Room tempRoom, string unitName, Preferences prefs)
        {
            Catalogue cat = tempRoom.GetMainCatRef().GetCat();
            Unit unit = cat.GetUnit(unitName);
            LegacyArray<string> importLinks = new LegacyArray<string>();
            // Fills importLinks with the strings read from the import file named in the
            // preferences; they are treated below as tab-delimited records.
            ExportLinks.LoadImportFileStrings(ref importLinks, prefs.importFile);

            int seriesId = GetMainCatDefaultIdSeries(tempRoom);

            CatRef mainCatRef = null;
            mainCatRef = tempRoom.GetMainCatRef();
            if (mainCatRef != null)
            {
                int localCatID = mainCatRef.LocalCatId;

                Distance AX = new Distance(0);
                Distance AY = new Distance(0);
                Distance AZ = new Distance(0);
                // The three sizes start at zero and ResolveSuggestedDims fills them from the unit
                // and the catalogue's default series; the same sizes are used for all three
                // outputs.
                ResolveSuggestedDims(unit, seriesId, ref AX, ref AY, ref AZ, cat);

                string catUnitName = unit.UnitName;
                LegacyArray<string> componentUnits = new LegacyArray<string>();
                // Component units are only gathered when the global export-links switch, the
                // import-links preference and a non-empty import list all hold; otherwise the
                // object is created with an empty list.
                if (gkExportLinks && prefs.importLinks && importLinks.Count() > 0)
                {
                    foreach (string importItem in importLinks)
                    {
                        // A record applies when its field read without an index equals the
                        // catalogue unit name; every matching record adds to the same list.
                        if (importItem.NthDelimitedField(ExportLinks.gkTabChar) == catUnitName)
                        {
                            int elementCount = importItem.CountDelimitedFields(ExportLinks.gkTabChar);
                            if (elementCount > 0)
                            {
                                // Fields are read from the second up to the count, skipping empty
                                // ones; for a count of 3, fields 2 and 3 are read, and a count of
                                // 1 reads nothing.
                                for (int i = 2; i <= elementCount; i++)
                                {
                                    string importObject = importItem.NthDelimitedField(ExportLinks.gkTabChar, i);
                                    if (importObject != string.Empty)
                                    {
                                        componentUnits.AddItem(importObject);
                                    }
                                }
                            }
                        }
                    }
                }

                unitName = unit.GraphicAddFileName;
                if (unitName.StringLength() == 0)
                {
                    unitName = unit.UnitName;
                }
                // The base name prefers the unit's graphic file name and falls back to the unit
                // name when that is empty; invalid file characters are then replaced, since the
                // name becomes part of the output path.
                unitName = ReplaceInvalidFileChars(unitName);

                // Item1, Item2 and Item3 of each preference hold the settings of three separate
                // outputs, told apart in the file names by the suffixes _S, _M and _L; an output
                // is rendered only when its BMP or JPG flag is set.
                if (prefs.exportBMP.Item1 || prefs.exportJPG.Item1)
                {
                    ExportUnitImage(
                        cat, tempRoom, unit, unitName, prefs.exportPath.Item1, "_S", localCatID, catUnitName, componentUnits, AX, AY, AZ, "UnitView", 
                        prefs.renderSetting, prefs.fieldOfView,
                        prefs.exportPictureWidth.Item1, prefs.exportPictureHeight.Item1,
                        prefs.viewType,
                        prefs.longitude, prefs.latitude,
                        prefs.exportBMP.Item1, prefs.exportJPG.Item1, prefs.exportQuality.Item1,
                        prefs.brightness);
                }

                if (prefs.exportBMP.Item2 || prefs.exportJPG.Item2)
                {
                    ExportUnitImage(
                        cat, tempRoom, unit, unitName, prefs.exportPath.Item2, "_M", localCatID, catUnitName, componentUnits, AX, AY, AZ, "UnitView",
                        prefs.renderSetting, prefs.fieldOfView,
                        prefs.exportPictureWidth.Item2, prefs.exportPictureHeight.Item2,
                        prefs.viewType,
                        prefs.longitude, prefs.latitude,
                        prefs.exportBMP.Item2, prefs.exportJPG.Item2, prefs.exportQuality.Item2,
                        prefs.brightness);
                }

                if (prefs.exportBMP.Item3 || prefs.exportJPG.Item3)
                {
                    ExportUnitImage(
                        cat, tempRoom, unit, unitName, prefs.exportPath.Item3, "_L", localCatID, catUnitName, componentUnits, AX, AY, AZ, "UnitView", 
                        prefs.renderSetting, prefs.fieldOfView,
                        prefs.exportPictureWidth.Item3, prefs.exportPictureHeight.Item3,
                        prefs.viewType,
                        prefs.longitude, prefs.latitude,
                        prefs.exportBMP.Item3, prefs.exportJPG.Item3, prefs.exportQuality.Item3,
                        prefs.brightness);
                }

                int roomObjectCount = 0;
                roomObjectCount = tempRoom.CountObjects();
                // Deletes every room object, including those ExportUnitImage created, walking from
                // the last index down to 1 so a deletion can only renumber positions already
                // visited.
                for (; roomObjectCount > 0; roomObjectCount--)
                {
                    RoomObj obj = null;
                    obj = tempRoom.GetNthObject(roomObjectCount);
                    if (obj != null)
                    {
                        int objRef = obj.ObjectRef;
                        tempRoom.DeleteRoomObject(objRef);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the JPG file for this name and suffix already exists, even if only BMP
        /// output is asked for, so existing output is not rendered again.
        /// </summary>
        private static void ExportUnitImage(
            Catalogue cat, Room tempRoom, Unit unit, string unitName, FileSpec exportPath, string extension, int localCatID, string catUnitName,
            LegacyArray<string> componentUnits, Distance xSize, Distance ySize, Distance zSize,
            string unitViewName, int renderSetting, double fieldOfView,
            int exportPictureWidth, int exportPictureHeight,
            int viewType,
            double longitude, double latitude,
            bool exportBMP, bool exportJPG, int exportQuality,
            int brightness)
        {
            FileSpec jpgFilespec = new FileSpec(
                exportPath.FilePath + kBackSlashChar
                + unitName + extension + kFileDelimiter + kJPGFileType);

            if (!jpgFilespec.FileExists())
            {
                bool graphAdded = false;
                // Places the unit with its component links at the resolved sizes, with the three
                // further distances and the last argument at zero; the object stays in the room
                // after this method, and ProcessUnit removes it.
                int newObjRef = tempRoom.CreateObjectWithMoreLinks(localCatID, catUnitName, componentUnits, xSize, ySize, zSize, new Distance(0), new Distance(0), new Distance(0), 0);
                RoomObj obj = null;
                obj = tempRoom.GetObjectByRef(newObjRef);
                if (obj != null)
                {
                    if (unit.Handing == EHanding.Left)
                    {
                        obj.SetHanding(EHanding.Left);
                    }

                    obj.ForceResolve();

                    // Objects under the depth threshold always get a plan view; otherwise viewType
                    // picks a perspective view using longitude and latitude, a plan view, or, for
                    // any other value, an elevation view.
                    if (DepthSmallerThanThreshold(obj))
                    {
                        graphAdded = CreatePlanGraphView(tempRoom, obj, cat, unit, unitViewName, renderSetting, fieldOfView, new Distance(exportPictureWidth), new Distance(exportPictureHeight), brightness);
                    }
                    else
                    {
                        // Determine the view type for the new object view
                        if (viewType == System.Convert.ToInt32(EViewType.ViewPerspective))
                        {
                            graphAdded = CreatePerspGraphView(tempRoom, obj, cat, unit, unitViewName, renderSetting, fieldOfView, longitude, latitude, new Distance(exportPictureWidth), new Distance(exportPictureHeight), brightness);
                        }
                        else if (viewType == System.Convert.ToInt32(EViewType.Plan))
                        {
                            graphAdded = CreatePlanGraphView(tempRoom, obj, cat, unit, unitViewName, renderSetting, fieldOfView, new Distance(exportPictureWidth), new Distance(exportPictureHeight), brightness);
                        }
                        else
                        {
                            graphAdded = CreateElevGraphView(tempRoom, obj, cat, unit, unitViewName, renderSetting, fieldOfView, new Distance(exportPictureWidth), new Distance(exportPictureHeight), brightness);
                        }
                    }
                }
                else
                {
                    // When the object cannot be created, graphAdded stays false and nothing is
                    // exported; the message only appears in development builds.
                    if (CF_DevelopmentVersion)
                    {
                        cat.OK("Could not create Room Object");
                    }
                }

                if (graphAdded)
                {
                    if (exportBMP)
                    {
                        FileSpec bmpFilespec = new FileSpec(
                            exportPath.FilePath + kBackSlashChar
                            + unitName + extension + kFileDelimiter + kBitmapFileType);

                        // Each format gets fresh settings at the requested pixel size with no
                        // border or info block, no reuse of an existing view and no background
                        // process; JPG also sets the quality value.
                        NamedViewExportSettings settings = new NamedViewExportSettings();
                        settings.SetExportType(EExportImageFormatType.BMP);
                        settings.SetExportLocation(bmpFilespec.ToString());
                        settings.SetPixelsX(exportPictureWidth);
                        settings.SetPixelsY(exportPictureHeight);
                        settings.SetIncludeBorder(false);
                        settings.SetIncludeInfoBlock(false);
                        settings.SetReuseExistingView(false);
                        settings.SetUseBackgroundProcess(false);

                        bool exported = tempRoom.ExportNamedView(unitViewName, settings);
                        if (exported == false)
                        {
                            if (CF_DevelopmentVersion)
                            {
                                cat.OK("Could not create BMP file!");
                            }
                        }
                    }

					if (exportJPG)
                    {
						NamedViewExportSettings settings = new NamedViewExportSettings();
						settings.SetExportType(EExportImageFormatType.JPEG);
						settings.SetExportLocation(jpgFilespec.ToString());
						settings.SetPixelsX(exportPictureWidth);
						settings.SetPixelsY(exportPictureHeight);
						settings.SetIncludeBorder(false);
						settings.SetIncludeInfoBlock(false);
						settings.SetQuality(exportQuality);
						settings.SetReuseExistingView(false);
						settings.SetUseBackgroundProcess(false);

						bool exported = tempRoom.ExportNamedView(unitViewName, settings);
						if (exported == false)
						{
							if (CF_DevelopmentVersion)
							{
								cat.OK("Could not create JPG file!");
							}
						}
					}

					// Removes the named view once the exports are done; this is only reached when
					// a view was added.
					tempRoom.DeleteNamedView(unitViewName, EViewType.ViewPerspective, true);
                }
            }
		}
	}
}
