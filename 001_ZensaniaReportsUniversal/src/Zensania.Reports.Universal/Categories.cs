/*
 * Builds the data for a price report that groups a room's objects into categories. It first
 * decides which catalogue references in a room take part, dropping those with no usable objects,
 * those whose unique IDs the default preference file excludes and, optionally, graphic catalogues.
 * For each reference it then loads a preference list that gives the report sections, the report
 * category IDs each section gathers and the columns it prints. That list comes from a reference
 * file, a base-catalogue file, the default file or built-in defaults. Collecting a category's
 * objects also adds their surcharged prices to static accumulators shared across the class:
 * current-pass per-category arrays, running all-category arrays, per-manufacturer arrays with
 * discounted VAT sums, and three report-wide totals. InitialiseManufacturers and
 * InitialiseCategories reset these through TSystem.InitialiseArray, and every array is walked with
 * 1-based indexes.
 */
using System;
using System.Linq;

using System.Collections.Generic;

using Fusion.Scripting;
using System.Windows.Forms; // Need to set reference to assembly System.Windows.Forms.dll

namespace Zensania.Reports.Universal
{
    public static class Categories
    {
        static private FusionSystem kSystem = new FusionSystem();
        /// <summary>
        /// Key names looked up in the category preference lists: the Entry names are keys inside a
        /// section, while gkCatExludeSection and gkCategoryGlobalSection name sections that hold
        /// exclusion data and report-wide settings.
        /// </summary>
        static public string gkReportCategoryEntry = "ReportCategory";
        static public string gkColumnDefsEntry = "ColumnDefs";
        static public string gkColumnHeadersEntry = "ColumnHeaders";
        static public string gkColumnWidthsEntry = "ColumnWidths";
        static public string gkCatExludeSection = "CatExclude";
        static public string gkCatExcludeEntry = "CatExclude";
        static public string gkGraphicExcludeEntry = "ExcludeGraphic";
        static public string gkNotesEntry = "Notes";
        static public string gkCategoryGlobalSection = "GLOBAL";
        static public string gkManufacturerNameEntry = "ManufacturerName";
        static public string gkCategoryUnitListDisplay = "CategoryUnitListDisplay";
        static public string gkCategorySubTotalDisplay = "CategorySubTotalDisplay";
        static public string gkManufacturerSubTotalDisplay = "ManufacturerSubTotalDisplay";
        /// <summary>
        /// Column type codes as they appear among a section's ColumnDefs values;
        /// GetColumnsBasedOnCategory compares against prc, euprc and cc, and CreateDefaultPrefList
        /// writes lst, ord, dsc and prc.
        /// </summary>
        static public string gkPosColType = "pos";
        static public string gkLstColType = "lst";
        static public string gkQtyColType = "qty";
        static public string gkHndColType = "hnd";
        static public string gkOrdColType = "ord";
        static public string gkNamColType = "nam";
        static public string gkDscColType = "dsc";
        static public string gkPrcColType = "prc";
        static public string gkEuroPrcColType = "euprc";
        static public string gkVATColType = "vat";
        static public string gkDimX = "dimx";
        static public string gkDimY = "dimy";
        static public string gkDimZ = "dimz";
        static public string gkGNColType = "GN";
        static public string gkGTColType = "GT";
        static public string gkCubicCapacityColType = "cc";
        static public string gkNotEqualToChar = "#";
        /// <summary>
        /// String IDs handed to TranslationLibrary.GetTranslatedString by CreateDefaultPrefList for
        /// the default section name and its four column headers.
        /// </summary>
        static public int gkDefaultSectionNameID = 200;
        static public int gkDefaultLstColHeaderID = 201; 
        static public int gkDefaultOrdColHeaderID = 202; 
        static public int gkDefaultDscColHeaderID = 203; 
        static public int gkDefaultPrcColHeaderID = 204;
        /// <summary>
        /// Object class values that AnalyseObjectClass rejects; the list starts empty, so every
        /// class passes until InitialiseManufacturers appends its classes.
        /// </summary>
        static public LegacyArray<int> invalidObjectClasses = new LegacyArray<int>();
        /// <summary>
        /// Per-category sums of ex-VAT, inc-VAT and trade prices, indexed by report category
        /// number; InitialiseCategories resets only these three, so they hold the current pass
        /// while the gAllCategory arrays keep adding up until InitialiseManufacturers.
        /// </summary>
        static public LegacyArray<int> gCategoryExVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gCategoryIncVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gCategoryTradePrices = new LegacyArray<int>();
        /// <summary>
        /// Per-manufacturer sums indexed by the manufacturer number given to
        /// AddObjectPricesToManfArrays, reset by InitialiseManufacturers.
        /// </summary>
        static public LegacyArray<int> gManufacturerExVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gManufacturerIncVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gManufacturerTradePrices = new LegacyArray<int>();
        /// <summary>
        /// VAT amounts per VAT category, reduced by the room discount in
        /// AddObjectPricesToManfArrays; an object whose VATCategory is 0 or larger than this
        /// array's count adds nothing.
        /// </summary>
        static public LegacyArray<int> gCatVatTotals = new LegacyArray<int>();
        static public LegacyArray<double> gCatVatRates = new LegacyArray<double>();
        /// <summary>
        /// Report-wide sums filled by AddObjectPricesToReportArrays and zeroed by
        /// InitialiseManufacturers.
        /// </summary>
        static public int gExVatTotals = 0;
        static public int gIncVatTotals = 0;
        static public int gTradeTotals = 0;
        static public LegacyArray<int> gAllCategoryExVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gAllCategoryIncVatPrices = new LegacyArray<int>();
        static public LegacyArray<int> gAllCategoryTradePrices = new LegacyArray<int>();
        /// <summary>
        /// Preference file names are this prefix, then an ID or the default suffix, then
        /// UniversalReport.kFileDelimiter and ini; e.g. unique ID 42 gives Categories - 42 followed
        /// by the delimiter and ini.
        /// </summary>
        static public string gkIniFilePrefix = "Categories - ";
        static public string gkDefaultIniFileSuffix = "Default";

        /// <summary>
        /// Returns true whenever the room has any catalogue references before filtering, even if
        /// both filters then remove every one, so a true result can come with an empty
        /// VARroomCatRefs.
        /// </summary>
        static public bool GetRoomCatRefs(Room _object, ref LegacyArray<CatRef> VARroomCatRefs)
        {
            bool GetRoomCatRefs = false;
            VARroomCatRefs = _object.GetCatRefs();
            if (VARroomCatRefs.Count() > 0)
            {
                // Filter off catalogueRefs with no roomobjs
                RemoveCataloguesWithNoRoomUnits(_object, ref VARroomCatRefs);
                // Filter off excluded catalogues
                RemoveExcludedCatalogues(_object, ref VARroomCatRefs);
                GetRoomCatRefs = true;
            }
            return GetRoomCatRefs;
        }

        /// <summary>
        /// Deletes in place each reference whose catalogue type, compared as an integer, equals
        /// catTypeToRemove; references whose catalogue cannot be loaded stay in the list, and the
        /// result is always true.
        /// </summary>
        static public bool RemoveCatalogueType(Room _object, LegacyArray<CatRef> catalogueRefs, int catTypeToRemove)
        {
            int catRefCount = catalogueRefs.Count();
            if (catRefCount > 0)
            {
                // Filter off arrow cats (or any other cat type)
                for (int counter = 1; counter <= catRefCount; counter++)
                {
                    CatRef currentCatRef = null;
                    currentCatRef = catalogueRefs[counter];
                    if (currentCatRef != null)
                    {
                        Catalogue workingCatalogue = null;
                        workingCatalogue = currentCatRef.GetCat();
                        if ( (workingCatalogue != null) && (Convert.ToInt32(workingCatalogue.CatalogueType) == catTypeToRemove) )
                        {
                            // After a delete the count shrinks and the counter steps back, so the
                            // reference that moves into the freed slot is checked next; e.g. with
                            // A, B, C and B removed at position 2, the loop then reads C at
                            // position 2.
                            catalogueRefs.Delete(counter);
                            --catRefCount;
                            --counter;
                        }
                    }
                }
            }
            return true;

        }

        // _object is a myp Room
        static public bool RemoveCataloguesWithNoRoomUnits(Room _object, ref LegacyArray<CatRef> VARcatalogueRefs)
        {
            // Removes a reference when the room holds no objects for it, or when none of its
            // objects passes any of the five condition checks in HasValidObjectsInRoom; always
            // returns true.
            int catRefCount = VARcatalogueRefs.Count();
            if (catRefCount > 0)
            {
                for (int counter = 1; counter <= catRefCount; counter++)
                {
                    CatRef currentCatRef = null;
                    currentCatRef = VARcatalogueRefs[counter];
                    if (currentCatRef != null)
                    {
                        if (_object.CountObjectsByCatRef(currentCatRef) == 0)
                        {
                            // Same step-back as in RemoveCatalogueType, so the next reference is
                            // not skipped.
                            VARcatalogueRefs.Delete(counter);
                            --catRefCount;
                            --counter;
                        }
                        // Remove refs with Units that are all non-st modelled graphic units or invisible layer items
                        else if (!(HasValidObjectsInRoom(_object, currentCatRef)))
                        {
                            VARcatalogueRefs.Delete(counter);
                            --catRefCount;
                            --counter;
                        }
                    }
                }
            }
            return true;
        }

        // _object is a myp Room
        static public bool RemoveExcludedCatalogues(Room _object, ref LegacyArray<CatRef> VARroomCatRefs)
        {
            // check ini file for exclusions
            LegacyArray<int> excludedCatUniqueIDs = new LegacyArray<int>();
            // Stays false unless the default file's ExcludeGraphic entry has a value to read.
            bool excludeGraphicCat = false;
            PrefList globalPrefList = new PrefList();
            // Exclusions come only from the default preference file, not from per-catalogue files;
            // if it cannot be loaded, the ID list stays empty and graphic catalogues are kept.
            if (Categories.GetDefaultPrefsOverridden(_object, ref globalPrefList))
            {
                // Every value of every CatExclude line in the CatExclude section is read as a
                // catalogue unique ID, so IDs may sit together on one line or be spread over
                // several.
                int excludeSectionEntryCount = globalPrefList.CountPrefEntries(gkCatExludeSection, gkCatExcludeEntry);
                for (int entryCounter = 1; entryCounter <= excludeSectionEntryCount; entryCounter++)
                {
                    int prefValueCount = globalPrefList.CountPrefValues(gkCatExludeSection, gkCatExcludeEntry, entryCounter);
                    for (int valueCounter = 1; valueCounter <= prefValueCount; valueCounter++)
                    {
                        int excludedCatUniqueID = globalPrefList.GetPrefInteger(gkCatExludeSection, gkCatExcludeEntry, valueCounter, entryCounter);
                        excludedCatUniqueIDs.AddItem(excludedCatUniqueID);
                    }
                }
                // Check graphic category exclusion
                int graphicExcludeValueCount = globalPrefList.CountPrefValues(gkCatExludeSection, gkGraphicExcludeEntry, 1);
                if (graphicExcludeValueCount > 0)
                    excludeGraphicCat = globalPrefList.GetPrefBoolean(gkCatExludeSection, gkGraphicExcludeEntry, 1, 1);
            }
            int excludedCatUniqueIDCount = excludedCatUniqueIDs.Count();
            int catRefCount = VARroomCatRefs.Count();
            if ( (catRefCount > 0) && (excludedCatUniqueIDCount > 0))
            {
                // Walks backwards so a delete never shifts a reference that has not yet been
                // visited.
                for (int refCounter = catRefCount; refCounter > 0; refCounter--)
                {
                    CatRef currentCatRef = null;
                    currentCatRef = VARroomCatRefs[refCounter];
                    if (currentCatRef != null)
                    {
                        int localCatUniqueID = currentCatRef.CatUniqueId;
                        for (int excludeCounter = 1; excludeCounter <= excludedCatUniqueIDCount; excludeCounter++)
                        {
                            int excludedCatUniqueID = excludedCatUniqueIDs[excludeCounter];
                            if (localCatUniqueID == excludedCatUniqueID)
                            {
                                VARroomCatRefs.Delete(refCounter);
                                // Pushing the counter to its limit ends the ID scan after the
                                // first match, because the reference at refCounter has already
                                // been deleted.
                                excludeCounter = excludedCatUniqueIDCount;
                            }
                        }
                    }
                }
            }
            // Recounted because the ID pass may have shortened the list.
            catRefCount = VARroomCatRefs.Count();
            if ( (excludeGraphicCat == true) && (catRefCount > 0))
            {
                for (int refCounter = catRefCount; refCounter > 0; refCounter--)
                {
                    CatRef currentCatRef = null;
                    currentCatRef = VARroomCatRefs[refCounter];
                    if (currentCatRef != null)
                    {
                        Catalogue cat = null;
                        cat = currentCatRef.GetCat();
                        // Only references whose catalogue loads and has the Graphic type are
                        // removed; references with no loadable catalogue stay.
                        if ( (cat != null) && (cat.CatalogueType == CatalogueBase.ECatalogueType.Graphic) )
                        {
                            VARroomCatRefs.Delete(refCounter);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Appends every object of the reference to VARcatRefObjs and its report category, as an
        /// integer, to VARcatRefObjCategories at the same position, so the arrays stay parallel; no
        /// condition filter is applied. Returns true when VARcatRefObjs holds anything, including
        /// items it had before the call.
        /// </summary>
        static public bool GetRoomObjsForCatRef(Room _object, ref LegacyArray<RoomObj> VARcatRefObjs, ref LegacyArray<int> VARcatRefObjCategories, CatRef currentCatRef)
        {
            int roomObjCount = _object.CountObjectsByCatRef(currentCatRef);
            for (int roomObjCounter = 1; roomObjCounter <= roomObjCount; roomObjCounter++)
            {
                RoomObj currentRoomObj = null;
                currentRoomObj = _object.GetNthObjectByCatRef(roomObjCounter, currentCatRef);
                if (currentRoomObj != null)
                {
                    int roomObjReportCategory = Convert.ToInt32(currentRoomObj.ReportCategory);
                    VARcatRefObjs.AddItem(currentRoomObj);
                    VARcatRefObjCategories.AddItem(roomObjReportCategory);
                }
            }
            return (VARcatRefObjs.Count() > 0);
        }

        // TD-6117, get prefs based on integers from string-cast list of catRef/Cat UIDs
        static public bool GetPrefsForCatRef(Room _object, CatRef catRef, ref PrefList VARprefs)
        {
            // Preferences are tried in order: the file for the reference's CatUniqueId, the file
            // for its base catalogue's CatalogueUniqueID, the default file, and then built-in
            // defaults. The first found fills VARprefs, and because CreateDefaultPrefList returns
            // true, every path ends true.
            bool prefsOverridden = false;

            // GetCatRef, then check CatRef.CatUniqueID > then get Cataloque.CatalogueUniqueID
            int catUniqueID = catRef.CatUniqueId;
            // An ID of zero or less skips both catalogue-specific files and goes straight to the
            // default file.
            if (catUniqueID > 0)
            {
                // if catUniqueID exists, get CatRef ini if it exists
                prefsOverridden = GetPrefsBasedOnInteger(catUniqueID, ref VARprefs);
                // if CatRef ini not exists, i.e. PrefList.HasPrefList = false, get base Catalogue
                if (!prefsOverridden)
                {
                    Catalogue baseCatalogue = null;
                    baseCatalogue = catRef.GetBaseCat();

                    if (baseCatalogue != null)
                    {
                        int catalogueUniqueID = baseCatalogue.CatalogueUniqueID;
                        // if catalogueUniqueID exists, get base Catalogue ini overrides if it exists
                        if (catalogueUniqueID > 0)
                        {
                            // The base catalogue is only tried when the reference's own file was
                            // not found, so a reference file fully hides the base catalogue's
                            // settings.
                            if (GetPrefsBasedOnInteger(catalogueUniqueID, ref VARprefs))
                                prefsOverridden = true;
                        }
                    }
                }
                else
                    prefsOverridden = true;
            }
            // if no override then GetDefaultPrefsOverridden (apanel or user)
            if (!prefsOverridden)
            {
                // Reached when neither catalogue file exists or the reference has no positive
                // unique ID.
                prefsOverridden = GetDefaultPrefsOverridden(_object, ref VARprefs);
                if (!prefsOverridden)
                {
                    //else create defaults in VARprefs
                    prefsOverridden = CreateDefaultPrefList(_object, ref VARprefs);
                }
            }
            return prefsOverridden;
        }

        /// <summary>
        /// Turns the integer into the file name, e.g. 1234 becomes Categories - 1234 plus the
        /// delimiter and ini, and returns whether FileLoader.PrefLoader loaded it into VARprefs.
        /// </summary>
        static public bool GetPrefsBasedOnInteger(int _object, ref PrefList VARprefs)
        {
            string cacheFileName = Convert.ToString(_object);
            return FileLoader.PrefLoader(new FileSpec((gkIniFilePrefix + cacheFileName + UniversalReport.kFileDelimiter) + "ini".ToString()), ref VARprefs);
        }

        /// <summary>
        /// Uses the fixed Default suffix; the room is not part of the file name, so every room
        /// reads the same file.
        /// </summary>
        static public bool GetDefaultPrefsOverridden(Room _object, ref PrefList VARprefs)
        {
            return FileLoader.PrefLoader(new FileSpec((gkIniFilePrefix + gkDefaultIniFileSuffix + UniversalReport.kFileDelimiter) + "ini".ToString()), ref VARprefs);
        }

        /// <summary>
        /// Fills the list with one section, named by the translated gkDefaultSectionNameID string,
        /// holding 26 ReportCategory values, four column definitions, four translated headers and
        /// five widths, all on the first entry line; always returns true.
        /// </summary>
        static public bool CreateDefaultPrefList(Room _object, ref PrefList VARprefList)
        {
            // Set defaults
            int lstWidth = 10;
            int ordWidth = 20;
            int dscWidth = -1;
            int prcWidth = 25;
            int totalWidth = 30;

            string sectionName = TranslationLibrary.GetTranslatedString(gkDefaultSectionNameID);
            // Value positions 1 to 26 set the order of the report categories gathered under this
            // default section.
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cCabinetCat), sectionName, gkReportCategoryEntry, 1, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cAccessoryCat), sectionName, gkReportCategoryEntry, 2, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cApplianceCat), sectionName, gkReportCategoryEntry, 3, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cElectricalCat), sectionName, gkReportCategoryEntry, 4, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cFanCat), sectionName, gkReportCategoryEntry, 5, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cFittingCat), sectionName, gkReportCategoryEntry, 6, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cFlooringCat), sectionName, gkReportCategoryEntry, 7, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cFurnishingCat), sectionName, gkReportCategoryEntry, 8, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cGraphicsCat), sectionName, gkReportCategoryEntry, 9, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cHeatingCat), sectionName, gkReportCategoryEntry, 10, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cKitchenUtensilCat), sectionName, gkReportCategoryEntry, 11, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cLightingCat), sectionName, gkReportCategoryEntry, 12, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cPlumbingCat), sectionName, gkReportCategoryEntry, 13, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cShelvingCat), sectionName, gkReportCategoryEntry, 14, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cSockelleCat), sectionName, gkReportCategoryEntry, 15, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cSundryCat), sectionName, gkReportCategoryEntry, 16, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cTilingCat), sectionName, gkReportCategoryEntry, 17, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cTopCat), sectionName, gkReportCategoryEntry, 18, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cVentilationCat), sectionName, gkReportCategoryEntry, 19, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cComponentUnit), sectionName, gkReportCategoryEntry, 20, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cWorktopCat), sectionName, gkReportCategoryEntry, 21, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cWindowCoveringCat), sectionName, gkReportCategoryEntry, 22, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cArrowCat), sectionName, gkReportCategoryEntry, 23, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cWallUnitCat), sectionName, gkReportCategoryEntry, 24, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cWallCat), sectionName, gkReportCategoryEntry, 25, 1);
            VARprefList.SetPrefInteger(Convert.ToInt32(EReportCategory.cWaterproofingCat), sectionName, gkReportCategoryEntry, 26, 1);

            // Column order is lst, ord, dsc, prc; the headers and widths below use the same
            // positions.
            VARprefList.SetPrefString(gkLstColType, sectionName, gkColumnDefsEntry, 1, 1);
            VARprefList.SetPrefString(gkOrdColType, sectionName, gkColumnDefsEntry, 2, 1);
            VARprefList.SetPrefString(gkDscColType, sectionName, gkColumnDefsEntry, 3, 1);
            VARprefList.SetPrefString(gkPrcColType, sectionName, gkColumnDefsEntry, 4, 1);

            VARprefList.SetPrefString(TranslationLibrary.GetTranslatedString(gkDefaultLstColHeaderID), sectionName, gkColumnHeadersEntry, 1, 1);
            VARprefList.SetPrefString(TranslationLibrary.GetTranslatedString(gkDefaultOrdColHeaderID), sectionName, gkColumnHeadersEntry, 2, 1);
            VARprefList.SetPrefString(TranslationLibrary.GetTranslatedString(gkDefaultDscColHeaderID), sectionName, gkColumnHeadersEntry, 3, 1);
            VARprefList.SetPrefString(TranslationLibrary.GetTranslatedString(gkDefaultPrcColHeaderID), sectionName, gkColumnHeadersEntry, 4, 1);

            // Widths are stored as plain integers, which GetAllDstValuesForEntry later turns into
            // millimetres; the fifth width has no column definition beside it.
            VARprefList.SetPrefInteger(lstWidth, sectionName, gkColumnWidthsEntry, 1, 1);
            VARprefList.SetPrefInteger(ordWidth, sectionName, gkColumnWidthsEntry, 2, 1);
            VARprefList.SetPrefInteger(dscWidth, sectionName, gkColumnWidthsEntry, 3, 1);
            VARprefList.SetPrefInteger(prcWidth, sectionName, gkColumnWidthsEntry, 4, 1);
            VARprefList.SetPrefInteger(totalWidth, sectionName, gkColumnWidthsEntry, 5, 1);
            return true;
        }

        /// <summary>
        /// Appends each section name of categoryPrefs that VARcategoryNames does not already hold,
        /// so the first occurrence keeps its place; returns true whenever the list has any
        /// sections, even if nothing new was added.
        /// </summary>
        static public bool GetCategoriesBasedOnPrefs(Room _object, PrefList categoryPrefs, ref LegacyArray<string> VARcategoryNames)
        {
            bool success = false;
            LegacyArray<string> tempArray = new LegacyArray<string>();
            tempArray = categoryPrefs.GetPrefSections();
            int arrayCount = tempArray.Count();
            if (arrayCount > 0)
            {
                for (int itemCounter = 1; itemCounter <= arrayCount; itemCounter++)
                {
                    string item = tempArray[itemCounter];
                    // IsItemInStringArray returning 0 is what marks a name as not yet present.
                    if (TSystem.IsItemInStringArray(VARcategoryNames, item) == 0)
                    {
                        VARcategoryNames.AddItem(item);
                    }
                }
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Returns false when any nonzero value on any ExcludeFromReports line of the section
        /// equals reportType, otherwise true. E.g. values 2 and 5 with reportType 5 give false; a
        /// reportType of 0 can never match because zero values are skipped.
        /// </summary>
        static public bool CheckReportCategoryExclusion(Room _object, string currentCategoryName, PrefList catRefPrefs, int reportType)
        {
            bool categoryForThisReportOnly = true;
            string excludeEntry = "ExcludeFromReports";
            int entryCount = catRefPrefs.CountPrefEntries(currentCategoryName, excludeEntry);
            if (entryCount > 0)
            {
                for (int entryCounter = 1; entryCounter <= entryCount; entryCounter++)
                {
                    int numberOfCategoriesExcluded = catRefPrefs.CountPrefValues(currentCategoryName, excludeEntry, entryCounter);
                    if (numberOfCategoriesExcluded > 0)
                    {
                        for (int valueCounter = 1; valueCounter <= numberOfCategoriesExcluded; valueCounter++)
                        {
                            int excludedReportType = catRefPrefs.GetPrefInteger(currentCategoryName, excludeEntry, valueCounter, entryCounter);
                            if ((excludedReportType != 0) && (excludedReportType == reportType))
                            {
                                categoryForThisReportOnly = false;
                                // Both counters are pushed to their limits so scanning stops at
                                // the first match.
                                valueCounter = numberOfCategoriesExcluded;
                                entryCounter = entryCount;
                            }
                        }
                    }
                }
            }
            return categoryForThisReportOnly;
        }

        /// <summary>
        /// Reads only the first ReportCategory line of the section and appends its values in order;
        /// returns true if the array holds anything afterwards, which includes earlier contents.
        /// </summary>
        static public bool GetReportCategoryIDsForSection(Room _object, ref LegacyArray<int> VARreportCategoryIDs, PrefList categoryPrefs, string section)
        {
            int prefValues = categoryPrefs.CountPrefValues(section, gkReportCategoryEntry, 1);
            for (int categoryCounter = 1; categoryCounter <= prefValues; categoryCounter++)
            {
                int reportCategoryID = categoryPrefs.GetPrefInteger(section, gkReportCategoryEntry, categoryCounter, 1);
                VARreportCategoryIDs.AddItem(reportCategoryID);
            }

            return (VARreportCategoryIDs.Count() > 0);
        }

        // _object is a myp Room
        static public bool GetRoomObjsOnReportCategory(Room _object, ref LegacyArray<RoomObj> VARcategoryObjects, int reportCategory, CatRef currentCatRef, int manufacturerNum, bool groupByLinks, bool showSubsFromManfs)
        {
            // Gathers the objects of one catalogue reference whose report category equals
            // reportCategory, adds priced ones to all three accumulator sets and pulls in their
            // sub-items via AddSubItems. Each object takes only the first branch whose
            // AnalyseDefaultConditions combination it passes, so an object is not added twice
            // here; success turns true once anything is listed.
            bool success = false;
            int roomObjCount = _object.CountObjectsByCatRef(currentCatRef);
            if (roomObjCount > 0)
            {
                for (int roomObjCounter = 1; roomObjCounter <= roomObjCount; roomObjCounter++)
                {
                    RoomObj currentRoomObj = null;
                    currentRoomObj = _object.GetNthObjectByCatRef(roomObjCounter, currentCatRef);
                    if (currentRoomObj != null)
                    {
                        int roomObjReportCategory = 0;
                        // First branch: visible, priced objects that are not sub-items, not room
                        // objects and not graphic.
                        if (AnalyseDefaultConditions(currentRoomObj, false, false, false))
                        {
                            roomObjReportCategory = Convert.ToInt32(currentRoomObj.ReportCategory);
                            if ( ( roomObjReportCategory == reportCategory) && (!IsComponentUnit(currentRoomObj)))
                            {
                                VARcategoryObjects.AddItem(currentRoomObj);
                                // The object is listed whether or not it has a valid price; only
                                // the totals depend on HasValidPrice.
                                if (currentRoomObj.HasValidPrice)
                                {
                                    // The same surcharged prices go into the category,
                                    // manufacturer and report totals, so all three grow together.
                                    AddObjectPricesToCategoryArrays(currentRoomObj, reportCategory);
                                    AddObjectPricesToManfArrays(currentRoomObj, manufacturerNum);
                                    AddObjectPricesToReportArrays(currentRoomObj);
                                }
                                // Sub-items are gathered right after their parent, so they follow
                                // it in VARcategoryObjects.
                                AddSubItems(_object, currentRoomObj, ref VARcategoryObjects, groupByLinks, showSubsFromManfs, reportCategory, manufacturerNum);
                                success = true;
                            }
                        }
                        else if (currentRoomObj.IsRoomObject())
                        {
                            // Room objects count as top-level or as sub-items, but only when
                            // non-graphic; a room object that fails both checks is skipped,
                            // because this else-if keeps it out of the later branches.
                            if ((AnalyseDefaultConditions(currentRoomObj, true, true, false) || AnalyseDefaultConditions(currentRoomObj, false, true, false)) && (Convert.ToInt32(currentRoomObj.ReportCategory) == reportCategory))
                            {
                                VARcategoryObjects.AddItem(currentRoomObj);
                                success = true;
                                if (currentRoomObj.HasValidPrice)
                                {
                                    AddObjectPricesToCategoryArrays(currentRoomObj, reportCategory);
                                    AddObjectPricesToManfArrays(currentRoomObj, manufacturerNum);
                                    AddObjectPricesToReportArrays(currentRoomObj);
                                }
                                AddSubItems(_object, currentRoomObj, ref VARcategoryObjects, groupByLinks, showSubsFromManfs, reportCategory, manufacturerNum);
                            }
                        }
                        else if (AnalyseDefaultConditions(currentRoomObj, true, false, false))
                        {
                            // Non-graphic sub-items that are not room objects are listed and
                            // priced only when they come from a different catalogue than their
                            // parent or their parent is a graphic item; same-catalogue ones are
                            // the ones AddSubItems lists with their parent. Their own sub-items
                            // are gathered either way.
                            if (Convert.ToInt32(currentRoomObj.ReportCategory) == reportCategory)
                            {
                                if ((TRoomObj.IsFromDifferentCatalogue(currentRoomObj, currentRoomObj.GetParentObject())) || (currentRoomObj.GetParentObject().IsGraphicItem()))
                                {
                                    VARcategoryObjects.AddItem(currentRoomObj);
                                    success = true;
                                    if (currentRoomObj.HasValidPrice)
                                    {
                                        AddObjectPricesToCategoryArrays(currentRoomObj, reportCategory);
                                        AddObjectPricesToManfArrays(currentRoomObj, manufacturerNum);
                                        AddObjectPricesToReportArrays(currentRoomObj);
                                    }
                                }
                                AddSubItems(_object, currentRoomObj, ref VARcategoryObjects, groupByLinks, showSubsFromManfs, reportCategory, manufacturerNum);
                            }
                        }
                        else if (AnalyseDefaultConditions(currentRoomObj, false, false, true))
                        {
                            // TD-8698 allow invisible layer Xwalls through
							// TD-8872 allow invisible layer Wallpaper, wall, floor through
                            if (Convert.ToInt32(currentRoomObj.ReportCategory) == reportCategory)
                            {
                                // Graphic top-level objects pass only when the reference's
                                // catalogue is of Graphic type and the object class is XWall or
                                // Area; they are priced but their sub-items are not collected.
                                Catalogue currentCat = null;
                                currentCat = currentCatRef.GetCat();
                                if ((currentCat != null) && (Convert.ToInt32(currentCat.CatalogueType) == Convert.ToInt32(CatalogueBase.ECatalogueType.Graphic)))
                                {
                                    // Holds the object's class, compared with the XWall and Area
                                    // classes.
                                    int reportCategoryInt = Convert.ToInt32(currentRoomObj.ObjectClass);
                                    if ((reportCategoryInt == Convert.ToInt32(EObjectClass.cXWallClass)) || (reportCategoryInt == Convert.ToInt32(EObjectClass.cAreaClass))) //TD-11427 - Invisible layered XWall or wallpaper
                                    {
                                        VARcategoryObjects.AddItem(currentRoomObj);
                                        success = true;
                                        if (currentRoomObj.HasValidPrice)
                                        {
                                            AddObjectPricesToCategoryArrays(currentRoomObj, reportCategory);
                                            AddObjectPricesToManfArrays(currentRoomObj, manufacturerNum);
                                            AddObjectPricesToReportArrays(currentRoomObj);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Adds one object's surcharged prices to both the current-pass and the running
        /// all-category arrays at categoryNum; both sets are sized by InitialiseCategories and
        /// InitialiseManufacturers.
        /// </summary>
        static public bool AddObjectPricesToCategoryArrays(RoomObj _object, int categoryNum)
        {
            int exVatValue = 0;
            int incVatValue = 0;
            int tradeValue = 0;
            GetUnitsPrices(_object, ref exVatValue, ref incVatValue, ref tradeValue);
            AddSurcharge(_object, ref exVatValue, ref incVatValue);
            gCategoryExVatPrices[categoryNum] += exVatValue;
            gCategoryIncVatPrices[categoryNum] += incVatValue;
            gCategoryTradePrices[categoryNum] += tradeValue;
            gAllCategoryExVatPrices[categoryNum] += exVatValue;
            gAllCategoryIncVatPrices[categoryNum] += incVatValue;
            gAllCategoryTradePrices[categoryNum] += tradeValue;
            return true;
        }

        //TD-8721
        static public double GetManfDiscount(this Room room, CatRef localManf)
        {
            // Extension on Room that gives the discount percentage of the manufacturer whose
            // LocalCatId matches localManf, taken from the first match in the parallel lists from
            // GetManfDiscounts; 0 when the room's discount type is not ByManufacturer or nothing
            // matches.
            double manfDiscount = 0;
            if (room.DiscountType == EDiscountType.ByManufacturer)
            {
                LegacyArray<CatRef> cArr = new LegacyArray<CatRef>();
                LegacyArray<double> dArr = new LegacyArray<double>();
                room.GetManfDiscounts(ref cArr, ref dArr);
                for (int i = 1; i <= cArr.Count(); i++)
                {
                    if (cArr[i].LocalCatId == localManf.LocalCatId)
                    {
                        manfDiscount = dArr[i];
                        break;
                    }
                }
            }
            return manfDiscount;
        }

        /// <summary>
        /// Adds the object's surcharged prices to the manufacturer arrays, then adds its VAT
        /// amount, inc-VAT minus ex-VAT, to gCatVatTotals after taking off the room's discount.
        /// That discount is global, per manufacturer or per report category, chosen by the room's
        /// discount type.
        /// </summary>
        static public bool AddObjectPricesToManfArrays(RoomObj _object, int manufacturerNum)
        {
            int exVatValue = 0;
            int incVatValue = 0;
            int tradeValue = 0;
            RoomObj y = _object;
            GetUnitsPrices(_object, ref exVatValue, ref incVatValue, ref tradeValue);
            AddSurcharge(_object, ref exVatValue, ref incVatValue);
            gManufacturerExVatPrices[manufacturerNum] += exVatValue;
            gManufacturerIncVatPrices[manufacturerNum] += incVatValue;
            gManufacturerTradePrices[manufacturerNum] += tradeValue;
            int vatCat = y.VATCategory;
            // A VAT category beyond the array maps to 0, and 0 means the VAT amount is not
            // recorded at all.
            if (vatCat > gCatVatTotals.Count())
            {
                vatCat = 0;
            }
            int discPct = 0;
            if (vatCat > 0)
            {
                // The VAT amount comes from the surcharged values, so a surcharge raises it too.
                int vatBalance = incVatValue - exVatValue;
                Room room = y.GetRoom();
                if (room != null)
                {
                    // TD-8723
                    int discountType = Convert.ToInt32(room.DiscountType);
                    if (discountType == Convert.ToInt32(EDiscountType.Global))
                    {
                        // GlobalDiscount is turned into a whole percentage before use.
                        discPct = Convert.ToInt32(room.GlobalDiscount);
                        if (discPct != 0.0)
                        {
                            int discValue = 0;
                            // Rounds the discount share of the VAT amount; e.g. a balance of 203
                            // at 10 percent gives 20.3 + 0.5 = 20.8, converted to 21, leaving 182.
                            discValue = Convert.ToInt32(((Convert.ToDouble(vatBalance) * discPct) / 100.0 + 0.5));
                            vatBalance -= discValue;
                        }
                    }
                    else if (discountType == Convert.ToInt32(EDiscountType.ByManufacturer))
                    {
                        // TD-8721
                        var discount = GetManfDiscount(room, room.GetCatRef(manufacturerNum));
                        // GetDiscountedValue returns the discount amount rather than the reduced
                        // value, so it is subtracted; a percentage of zero or less subtracts
                        // nothing.
                        vatBalance -= GetDiscountedValue(room, vatBalance, discount);
                    }
                    else if (discountType == Convert.ToInt32(EDiscountType.ByCategory))
                    {
                        // TD-8722
                        LegacyArray<int> catList = new LegacyArray<int>();
                        LegacyArray<double> pctList = new LegacyArray<double>();
                        room.GetCategoryDiscounts(ref catList, ref pctList);
                        int reportCatToSearch = Convert.ToInt32(_object.ReportCategory);
                        // The index into pctList is the position of the object's report category
                        // in catList; 0 or less means this category has no discount.
                        int catIndex = TSystem.IsItemInReportCatArray(catList, reportCatToSearch);
                        if (catIndex > 0 )
                        {
                            vatBalance -= GetDiscountedValue(room, vatBalance, pctList[catIndex]);
                        }
                    }
                    
                }
                gCatVatTotals[vatCat] += vatBalance;
                
            }
            return true;
        }

        /// <summary>
        /// Lists the direct sub-items of currentRoomObj that are not component units and pass the
        /// non-graphic, non-room-object sub-item check. If the parent is in reportCategory, only
        /// sub-items from the parent's catalogue are listed and priced. Otherwise, with
        /// groupByLinks, same-catalogue ones are listed and priced, and with showSubsFromManfs
        /// other-catalogue ones are listed without prices. Always returns true.
        /// </summary>
        static public bool AddSubItems(Room _object, RoomObj currentRoomObj, ref LegacyArray<RoomObj> VARcategoryObjects, bool groupByLinks, bool showSubsFromManfs, int reportCategory, int manufacturerNum)
        {
            int subItemCount = currentRoomObj.CountSubItems();
            for (int subCounter = 1; subCounter <= subItemCount; subCounter++)
            {
                RoomObj subObj = null;
                subObj = currentRoomObj.GetNthSubItem(subCounter);
                if (subObj != null)
                {
                    // True when the sub-item shares its parent's catalogue.
                    bool isSameCatAsParent = !(TRoomObj.IsFromDifferentCatalogue(currentRoomObj, subObj));
                    if ((!IsComponentUnit(subObj)) && AnalyseDefaultConditions(subObj, true, false, false))
                    {
                        // The parent's category, not the sub-item's, picks the branch, so a
                        // sub-item is reported under its parent's category.
                        if (Convert.ToInt32(currentRoomObj.ReportCategory) == reportCategory)
                        {
                            if (isSameCatAsParent)
                            {
                                VARcategoryObjects.AddItem(subObj);
                                if (subObj.HasValidPrice)
                                {
                                    AddObjectPricesToCategoryArrays(subObj, reportCategory);
                                    AddObjectPricesToManfArrays(subObj, manufacturerNum);
                                    AddObjectPricesToReportArrays(subObj);
                                }
                            }
                        }
                        else if (groupByLinks)
                        {
                            if (isSameCatAsParent)
                            {
                                VARcategoryObjects.AddItem(subObj);
                                if (subObj.HasValidPrice)
                                {
                                    AddObjectPricesToCategoryArrays(subObj, reportCategory);
                                    AddObjectPricesToManfArrays(subObj, manufacturerNum);
                                    AddObjectPricesToReportArrays(subObj);
                                }
                            }
                            else if (showSubsFromManfs)
                            {
                                // Other-catalogue sub-items appear in the list but leave every
                                // total unchanged.
                                VARcategoryObjects.AddItem(subObj);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the object's surcharged prices to the three report-wide totals; each of the three
        /// Add methods computes the same prices again on its own.
        /// </summary>
        static public bool AddObjectPricesToReportArrays(RoomObj _object)
        {
            int exVatValue = 0;
            int incVatValue = 0;
            int tradeValue = 0;
            GetUnitsPrices(_object, ref exVatValue, ref incVatValue, ref tradeValue);
            AddSurcharge(_object, ref exVatValue, ref incVatValue);
            gExVatTotals += exVatValue;
            gIncVatTotals += incVatValue;
            gTradeTotals += tradeValue;
            return true;
        }

        /// <summary>
        /// When a surcharge is set, it is added to the ex-VAT value and the inc-VAT value is
        /// rebuilt from that sum with the object's VAT percentage, so the inc-VAT value passed in
        /// is replaced. E.g. ex-VAT 1000, surcharge 100 and VAT 20 give ex-VAT 1100 and inc-VAT
        /// 1100 + 220 = 1320. Trade price is not touched, and with no surcharge both values pass
        /// through.
        /// </summary>
        static public bool AddSurcharge(RoomObj _object, ref int VARexVatValue, ref int VARincVatValue)
        {
            int surchargeValue = _object.SurchargePrice;
            if (surchargeValue != 0)
            {
                double vatValue = _object.VAT;
                VARexVatValue = VARexVatValue + surchargeValue;
                VARincVatValue = VARexVatValue + Convert.ToInt32((Convert.ToDouble(VARexVatValue) * vatValue) / 100);
            }
            return true;
        }

        /// <summary>
        /// Reads the current-pass sums for one category; with the matching setter, a caller can
        /// replace what the Add methods gathered.
        /// </summary>
        static public bool GetObjCategoryPricesFromArrays(Room _object, int categoryNum, ref int VARexVatPrice, ref int VARincVatPrice, ref int VARtradePrice)
        {
            VARexVatPrice = gCategoryExVatPrices[categoryNum];
            VARincVatPrice = gCategoryIncVatPrices[categoryNum];
            VARtradePrice = gCategoryTradePrices[categoryNum];
            return true;
        }

        /// <summary>
        /// Reads the running all-category sums, which InitialiseCategories leaves alone.
        /// </summary>
        static public bool GetTotalObjCategoryPrice(Room _object, int categoryNum, ref int VARexVatPrice, ref int VARincVatPrice, ref int VARtradePrice)
        {
            VARexVatPrice = gAllCategoryExVatPrices[categoryNum];
            VARincVatPrice = gAllCategoryIncVatPrices[categoryNum];
            VARtradePrice = gAllCategoryTradePrices[categoryNum];
            return true;
        }

        /// <summary>
        /// Overwrites the current-pass sums for a category; the all-category arrays keep their
        /// values.
        /// </summary>
        static public bool SetObjCategoryPricesToArrays(Room _object, int categoryNum, int exVatPrice, int incVatPrice, int tradePrice)
        {
            gCategoryExVatPrices[categoryNum] = exVatPrice;
            gCategoryIncVatPrices[categoryNum] = incVatPrice;
            gCategoryTradePrices[categoryNum] = tradePrice;
            return true;
        }

        /// <summary>
        /// Reads the sums for one manufacturer number.
        /// </summary>
        static public bool GetObjManfPricesFromArrays(Room _object, int manufacturerNum, ref int VARexVatPrice, ref int VARincVatPrice, ref int VARtradePrice)
        {
            VARexVatPrice = gManufacturerExVatPrices[manufacturerNum];
            VARincVatPrice = gManufacturerIncVatPrices[manufacturerNum];
            VARtradePrice = gManufacturerTradePrices[manufacturerNum];
            return true;
        }

        /// <summary>
        /// Overwrites the sums for one manufacturer; gCatVatTotals is not changed.
        /// </summary>
        static public bool SetObjManfPricesToArrays(Room _object, int manufacturerNum, int exVatPrice, int incVatPrice, int tradePrice)
        {
            gManufacturerExVatPrices[manufacturerNum] = exVatPrice;
            gManufacturerIncVatPrices[manufacturerNum] = incVatPrice;
            gManufacturerTradePrices[manufacturerNum] = tradePrice;
            return true;
        }

        /// <summary>
        /// Reads the three report-wide totals.
        /// </summary>
        static public bool GetObjReportPricesFromArrays(Room _object, ref int VARexVatPrice, ref int VARincVatPrice, ref int VARtradePrice)
        {
            VARexVatPrice = gExVatTotals;
            VARincVatPrice = gIncVatTotals;
            VARtradePrice = gTradeTotals;
            return true;
        }

        /// <summary>
        /// Overwrites the three report-wide totals.
        /// </summary>
        static public bool SetObjReportPricesToArrays(Room _object, int exVatPrice, int incVatPrice, int tradePrice)
        {
            gExVatTotals = exVatPrice;
            gIncVatTotals = incVatPrice;
            gTradeTotals = tradePrice;
            return true;
        }

        /// <summary>
        /// Fills column definitions, headers and widths for a section and returns the column count
        /// after changes. If any of the three entries is missing, the lookup moves to a
        /// neighbouring instance of the same category section. Otherwise price columns are
        /// duplicated for trade and euro prices, and prc or cc columns are dropped depending on the
        /// cubic capacity setting.
        /// </summary>
        static public int GetColumnsBasedOnCategory(
            Room _object, 
            PrefList categoryPrefs, 
            string section, 
            ref LegacyArray<string> VARcolumnTypeDefinitions, 
            ref LegacyArray<string> VARcolumnHeaders, 
            ref LegacyArray<Distance> VARcolumnWidths, 
            bool reportTradePrices, 
            bool reportProfitLossPrices, 
            bool reportEuroPrices, 
            bool reportEuroAfterNative)
        {
            int colCount = 0;
            // Values are appended, so the three arrays are expected to arrive empty or to hold
            // columns that should precede these.
            bool colTypesExist = GetAllStrValuesForEntry(categoryPrefs, section, gkColumnDefsEntry, ref VARcolumnTypeDefinitions);
            bool colHeadersExist = GetAllStrValuesForEntry(categoryPrefs, section, gkColumnHeadersEntry, ref VARcolumnHeaders);
            bool colWidthsExist = GetAllDstValuesForEntry(categoryPrefs, section, gkColumnWidthsEntry, ref VARcolumnWidths);
            // The header and width arrays are evened up against the definition array, whose count
            // then becomes the starting column count.
            TSystem.EqualiseArrays(VARcolumnTypeDefinitions, VARcolumnHeaders);
            TSystem.EqualiseArrays(VARcolumnTypeDefinitions, VARcolumnWidths);
            colCount = VARcolumnTypeDefinitions.Count();
            if ((! colTypesExist) || (! colHeadersExist) || (! colWidthsExist))
            {
                // Check for plural sections (append section # after category name)
                string compareSections = section.NthDelimitedField(UniversalReport.kCategoryInstanceDelimiter, 1);
                string currentSectionInstance = section.NthDelimitedField(UniversalReport.kCategoryInstanceDelimiter, 2);
                int currentSectionNumber = 0;
                int.TryParse(currentSectionInstance, out currentSectionNumber);
                if (currentSectionNumber == 1)
                {
                    // Search for section #2 and if found, populate these arrays
                    string incrementedSectionName = compareSections + UniversalReport.kCategoryInstanceDelimiter + Convert.ToString(currentSectionNumber + 1);
                    // Instance 1 borrows from instance 2 only when that section has all three
                    // entries, which stops 1 and 2 from calling each other without end.
                    if (SectionHasColumnEntries(categoryPrefs, incrementedSectionName))
                        colCount = Categories.GetColumnsBasedOnCategory(_object, categoryPrefs, incrementedSectionName, ref VARcolumnTypeDefinitions, ref VARcolumnHeaders, ref VARcolumnWidths, reportTradePrices, reportProfitLossPrices, reportEuroPrices, reportEuroAfterNative);
                }
                else if (currentSectionNumber > 1)
                {
                    // Higher instances step down one at a time, e.g. 3 asks 2, which may ask 1;
                    // the recursive call fills the same arrays and its count replaces colCount.
                    string decrementedSectionName = compareSections + UniversalReport.kCategoryInstanceDelimiter + Convert.ToString(currentSectionNumber - 1);
                    colCount = Categories.GetColumnsBasedOnCategory(_object, categoryPrefs, decrementedSectionName, ref VARcolumnTypeDefinitions, ref VARcolumnHeaders, ref VARcolumnWidths, reportTradePrices, reportProfitLossPrices, reportEuroPrices, reportEuroAfterNative);
                }
            }
            else
            {
                int colCountWorking = VARcolumnTypeDefinitions.Count();
                if ((reportTradePrices) && (reportProfitLossPrices))
                {
                    // insert extra column after retail (TD-957) and populate retail/trade headers
                    int prcIndex = TSystem.IsItemInStringArray(VARcolumnTypeDefinitions, gkPrcColType);
                    if (prcIndex > 0)
                    {
                        VARcolumnTypeDefinitions.InsertItem(gkPrcColType, prcIndex);
                        VARcolumnHeaders[prcIndex] = UniversalReport.kRetailPriceText;
                        VARcolumnHeaders.InsertItem(UniversalReport.kTradePriceText, prcIndex);
                        VARcolumnWidths.InsertItem(VARcolumnWidths[prcIndex], prcIndex);
                        colCountWorking++;
                        colCount++;
                    }
                }
                if (reportEuroPrices)
                {
                    // insert extra column after retail (TD-2127) and populate euro header
                    for (int colCounter = 1; colCounter <= colCountWorking; colCounter++)
                    {
                        if (VARcolumnTypeDefinitions[colCounter] == gkPrcColType)
                        {
                            int euroInsertPrcIndex = colCounter;
                            if (reportEuroAfterNative)
                                euroInsertPrcIndex++;
                            VARcolumnTypeDefinitions.InsertItem(gkEuroPrcColType, euroInsertPrcIndex);
                            VARcolumnHeaders.InsertItem(VARcolumnHeaders[colCounter], euroInsertPrcIndex);
                            VARcolumnWidths.InsertItem(VARcolumnWidths[colCounter], euroInsertPrcIndex);
                            colCountWorking++;
                            // Moving past the inserted column stops the same prc column from being
                            // matched again on the next pass.
                            colCounter++;
                            colCount++;
                        }
                    }
                }
                for (int colCounter = 1; colCounter <= colCountWorking; colCounter++)
                {
                    string currentColType = VARcolumnTypeDefinitions[colCounter];
                    // With cubic capacity on, prc columns are removed; with it off, cc columns are
                    // removed; euprc columns are untouched by this pass.
                    if ( ( (currentColType == gkPrcColType) && (UniversalReport.CF_CubicCapacity))  ||  ( (currentColType == gkCubicCapacityColType) && (! UniversalReport.CF_CubicCapacity) ) )
                    {
                        VARcolumnTypeDefinitions.Delete(colCounter);
                        VARcolumnHeaders.Delete(colCounter);
                        VARcolumnWidths.Delete(colCounter);
                        colCountWorking--;
                        colCount--;
                        // Steps back so the column that moves into the deleted slot is checked.
                        colCounter--;
                    }
                }
            }
            return colCount;
        }

        /// <summary>
        /// True only if the section has at least one column definition, header and width;
        /// evaluation stops at the first missing entry.
        /// </summary>
        static private bool SectionHasColumnEntries(PrefList categoryPrefs, string section)
        {
            LegacyArray<string> defs = new LegacyArray<string>();
            LegacyArray<string> headers = new LegacyArray<string>();
            LegacyArray<Distance> widths = new LegacyArray<Distance>();
            return GetAllStrValuesForEntry(categoryPrefs, section, gkColumnDefsEntry, ref defs)
                && GetAllStrValuesForEntry(categoryPrefs, section, gkColumnHeadersEntry, ref headers)
                && GetAllDstValuesForEntry(categoryPrefs, section, gkColumnWidthsEntry, ref widths);
        }

        /// <summary>
        /// Returns the first value on the first DiscountString line of the section.
        /// </summary>
        static public string GetDiscountStringForCategory(Room _object, PrefList categoryPrefs, string section)
        {
            string discountStringEntry = "DiscountString";
            return categoryPrefs.GetPrefString(section, discountStringEntry, 1, 1);
        }

        /// <summary>
        /// Flattens every value of every line of entry in section, in line then value order,
        /// appending to VARvalues; returns true if at least one value was read. The Bool, Str and
        /// Dst variants below walk the same way.
        /// </summary>
        static public bool GetAllIntValuesForEntry(PrefList _object, string section, string entry, ref LegacyArray<int> VARvalues)
        {
            bool valuesExist = false;
            int entryCount = _object.CountPrefEntries(section, entry);
            if (entryCount > 0)
            {
                for (int entryCounter = 1; entryCounter <= entryCount; entryCounter++)
                {
                    int entryValueCount = _object.CountPrefValues(section, entry, entryCounter);
                    if (entryValueCount > 0)
                    {
                        for (int valueCounter = 1; valueCounter <= entryValueCount; valueCounter++)
                        {
                            int currentValue = _object.GetPrefInteger(section, entry, valueCounter, entryCounter);
                            VARvalues.AddItem(currentValue);
                            valuesExist = true;
                        }
                    }
                }
            }
            return valuesExist;
        }

        static public bool GetAllBoolValuesForEntry(PrefList _object, string section, string entry, ref LegacyArray<bool> VARvalues)
        {
            bool valuesExist = false;
            int entryCount = _object.CountPrefEntries(section, entry);
            if (entryCount > 0)
            {
                for (int entryCounter = 1; entryCounter <= entryCount; entryCounter++)
                {
                    int entryValueCount = _object.CountPrefValues(section, entry, entryCounter);
                    if (entryValueCount > 0)
                    {
                        for (int valueCounter = 1; valueCounter <= entryValueCount; valueCounter++)
                        {
                            bool currentValue = _object.GetPrefBoolean(section, entry, valueCounter, entryCounter);
                            VARvalues.AddItem(currentValue);
                            valuesExist = true;
                        }
                    }
                }
            }
            return valuesExist;
        }

        /// <summary>
        /// Used for ColumnDefs and ColumnHeaders, so several lines of the same key simply continue
        /// the column list.
        /// </summary>
        static public bool GetAllStrValuesForEntry(PrefList _object, string section, string entry, ref LegacyArray<string> VARvalues)
        {
            bool valuesExist = false;
            int entryCount = _object.CountPrefEntries(section, entry);
            if (entryCount > 0)
            {
                for (int entryCounter = 1; entryCounter <= entryCount; entryCounter++)
                {
                    int entryValueCount = _object.CountPrefValues(section, entry, entryCounter);
                    if (entryValueCount > 0)
                    {
                        for (int valueCounter = 1; valueCounter <= entryValueCount; valueCounter++)
                        {
                            string currentValue = _object.GetPrefString(section, entry, valueCounter, entryCounter);
                            VARvalues.AddItem(currentValue);
                            valuesExist = true;
                        }
                    }
                }
            }
            return valuesExist;
        }

        static public bool GetAllDstValuesForEntry(PrefList _object, string section, string entry, ref LegacyArray<Distance> VARvalues)
        {
            bool valuesExist = false;
            int entryCount = _object.CountPrefEntries(section, entry);
            if (entryCount > 0)
            {
                for (int entryCounter = 1; entryCounter <= entryCount; entryCounter++)
                {
                    int entryValueCount = _object.CountPrefValues(section, entry, entryCounter);
                    if (entryValueCount > 0)
                    {
                        for (int valueCounter = 1; valueCounter <= entryValueCount; valueCounter++)
                        {
                            int currentValue = _object.GetPrefInteger(section, entry, valueCounter, entryCounter);
                            // Each integer becomes a Distance in millimetres, e.g. a stored width
                            // of 25 gives 25 mm.
                            Distance dst = new Distance(Distance.EUnit.MetricMM, currentValue);
                            VARvalues.AddItem(dst);
                            valuesExist = true;
                        }
                    }
                }
            }
            return valuesExist;
        }

        /// <summary>
        /// Returns the first section, in GetPrefSections order, whose line entryIndex of entry
        /// holds value at a position from valueIndex onward; an empty result means no section
        /// matched.
        /// </summary>
        static public string GetSectionNameForIntEntryValue(PrefList _object, string entry, int entryIndex, int value, int valueIndex)
        {
            string sectionName = string.Empty;
            LegacyArray<string> prefSections = new LegacyArray<string>();
            prefSections = _object.GetPrefSections();
            if (prefSections != null)
            {
                int valueCount = prefSections.Count();
                if (valueCount > 0)
                {
                    for (int sectionCounter = 1; sectionCounter <= valueCount; sectionCounter++)
                    {
                        string section = prefSections[sectionCounter];
                        // a section lists its report categories as the values of one entry: look at each
                        for (int valueCounter = valueIndex; valueCounter <= _object.CountPrefValues(section, entry, entryIndex); valueCounter++)
                            if (_object.GetPrefInteger(section, entry, valueCounter, entryIndex) == value)
                            {
                                sectionName = section;
                                // Ends the section loop once the current section has been scanned,
                                // so the first matching section is kept.
                                sectionCounter = valueCount;
                            }
                    }
                }
            }
            return sectionName;
        }

        /// <summary>
        /// True only when the object's class is allowed, its layer is visible, it is priced and its
        /// list position is positive, and each flag matches the object exactly: isGraphic to
        /// IsGraphicItem, isNSU to IsRoomObject and isSubItem to IsSubItem. E.g. (obj, true, false,
        /// false) passes a visible, priced, non-graphic sub-item that is not a room object.
        /// </summary>
        static public bool AnalyseDefaultConditions(RoomObj _object, bool isSubItem, bool isNSU, bool isGraphic)
        {
            bool conditionsMet = false;
            bool defaultConditionsMet = AnalyseObjectClass(_object);
            if ((defaultConditionsMet == true) 
                && (_object.ObjectsLayerVisibility == true) 
                && (_object.IsNonPricedItem == false) 
                && (_object.ObjectListPos > 0))
            {
                if ( (isGraphic && (_object.IsGraphicItem())) || (!isGraphic && (!_object.IsGraphicItem())) )
                {
                    if ( (isNSU && (_object.IsRoomObject())) || (!isNSU && (!_object.IsRoomObject())) )
                    {
                        if ( (isSubItem && (_object.IsSubItem())) || (!isSubItem && (!_object.IsSubItem())) )
                        {
                            conditionsMet = true;
                        }
                    }
                }

            }
            return conditionsMet;
        }

        /// <summary>
        /// Linear search of invalidObjectClasses; an empty list accepts every class.
        /// </summary>
        static public bool AnalyseObjectClass(RoomObj _object)
        {
            bool goodClass = true;
            int currentClass = Convert.ToInt32(_object.ObjectClass);
            int classArraySize = invalidObjectClasses.Count();
            if (classArraySize > 0)
            {
                for (int classCounter = 1; classCounter <= classArraySize; classCounter++)
                {
                    if (invalidObjectClasses[classCounter] == currentClass)
                    {
                        goodClass = false;
                        // Pushing the counter to the limit stops the search at the first match.
                        classCounter = classArraySize;
                    }
                }
            }
            return goodClass;
        }

        /// <summary>
        /// Resets only the current-pass category arrays through TSystem.InitialiseArray with 0 and
        /// numberOfCategories; the all-category arrays and report totals keep their values across
        /// categories.
        /// </summary>
        static public bool InitialiseCategories(Room _object, int numberOfCategories)
        {
            TSystem.InitialiseArray(gCategoryExVatPrices, 0, numberOfCategories);
            TSystem.InitialiseArray(gCategoryIncVatPrices, 0, numberOfCategories);
            TSystem.InitialiseArray(gCategoryTradePrices, 0, numberOfCategories);
            return true;
        }

        /// <summary>
        /// Resets the manufacturer arrays, the all-category arrays and the report totals, and
        /// appends nine classes to invalidObjectClasses, which AnalyseObjectClass then rejects.
        /// </summary>
        static public bool InitialiseManufacturers(Room _object, int numberOfManufacturers, int numberOfCategories)
        {
            TSystem.InitialiseArray(gManufacturerExVatPrices, 0, numberOfManufacturers);
            TSystem.InitialiseArray(gManufacturerIncVatPrices, 0, numberOfManufacturers);
            TSystem.InitialiseArray(gManufacturerTradePrices, 0, numberOfManufacturers);
            TSystem.InitialiseArray(gAllCategoryExVatPrices, 0, numberOfCategories);
            TSystem.InitialiseArray(gAllCategoryIncVatPrices, 0, numberOfCategories);
            TSystem.InitialiseArray(gAllCategoryTradePrices, 0, numberOfCategories);
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cEraserClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cCeilingClockClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cSphereClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cCuboidClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cEllipsoidClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cLineClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cFreehandClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cRoomClass));
            invalidObjectClasses.AddItem(Convert.ToInt32(EObjectClass.cEdgeMoulding));
            gExVatTotals = 0;
            gIncVatTotals = 0;
            gTradeTotals = 0; 
            return true;
        }

        /// <summary>
        /// Hands back the three all-category accumulators through the ref parameters.
        /// </summary>
        static public bool GetTotalsForAllCategories(Room _object, ref LegacyArray<int> VARexVatPrices, ref LegacyArray<int> VARincVatPrices, ref LegacyArray<int> VARtradePrices)
        {
            VARexVatPrices = gAllCategoryExVatPrices;
            VARincVatPrices = gAllCategoryIncVatPrices;
            VARtradePrices = gAllCategoryTradePrices;
            return true;
        }

        /// <summary>
        /// True as soon as one object of the reference passes one of five combinations: non-graphic
        /// non-room sub-item or top-level object, non-graphic room object as sub-item or top-level,
        /// or graphic top-level non-room object. These match the branches of
        /// GetRoomObjsOnReportCategory and the checks in AddSubItems.
        /// </summary>
        static public bool HasValidObjectsInRoom(Room _object, CatRef currentCatRef)
        {
            bool foundValidObject = false;
            int objCount = _object.CountObjectsByCatRef(currentCatRef);
            for (int objCounter = 1; objCounter <= objCount; objCounter++)
            {
                RoomObj currentObj = null;
                currentObj = _object.GetNthObjectByCatRef(objCounter, currentCatRef);
                if (currentObj != null)
                {
                    if (AnalyseDefaultConditions(currentObj, true, false, false) || AnalyseDefaultConditions(currentObj, false, false, false) || AnalyseDefaultConditions(currentObj, true, true, false) || AnalyseDefaultConditions(currentObj, false, true, false) || AnalyseDefaultConditions(currentObj, false, false, true)) 
                    {
                        foundValidObject = true;
                        // Ends the loop at the first valid object.
                        objCounter = objCount;
                    }
                }
            }
            return foundValidObject;

        }

        /// <summary>
        /// Starts from defaultValue and replaces it with the first CategoryUnitListDisplay value of
        /// the categoryTitle section when the reference's preferences have that section and value.
        /// The next two methods do the same for CategorySubTotalDisplay and, in the GLOBAL section,
        /// ManufacturerSubTotalDisplay.
        /// </summary>
        static public bool GetDisplayCategoryUnitList(Room _object, CatRef currentCatRef, string categoryTitle, bool defaultValue)
        {
            bool display = defaultValue;
            PrefList tempPrefList = new PrefList();
            // When GetPrefsForCatRef falls back to built-in defaults, none of these display
            // entries exist, so defaultValue stands.
            if (GetPrefsForCatRef(_object, currentCatRef, ref tempPrefList))
            {
                LegacyArray<string> tempStringArray = new LegacyArray<string>();
                if (GetCategoriesBasedOnPrefs(_object, tempPrefList, ref tempStringArray))
                {
                    if ((TSystem.IsItemInStringArray(tempStringArray, categoryTitle) != 0) && (tempPrefList.CountPrefEntries(categoryTitle, gkCategoryUnitListDisplay) > 0) && (tempPrefList.CountPrefValues(categoryTitle, gkCategoryUnitListDisplay, 1) > 0))
                        display = tempPrefList.GetPrefBoolean(categoryTitle, gkCategoryUnitListDisplay, 1, 1);
                }
            }
            return display;
        }

        static public bool GetDisplayCategorySubTotal(Room _object, CatRef currentCatRef, string categoryTitle, bool defaultValue)
        {
            bool display = defaultValue;
            PrefList tempPrefList = new PrefList();
            if (GetPrefsForCatRef(_object, currentCatRef, ref tempPrefList))
            {
                LegacyArray<string> tempStringArray = new LegacyArray<string>();
                if (GetCategoriesBasedOnPrefs(_object, tempPrefList, ref tempStringArray))
                {
                    if ((TSystem.IsItemInStringArray(tempStringArray, categoryTitle) != 0) && (tempPrefList.CountPrefEntries(categoryTitle, gkCategorySubTotalDisplay) > 0) && (tempPrefList.CountPrefValues(categoryTitle, gkCategorySubTotalDisplay, 1) > 0))
                        display = tempPrefList.GetPrefBoolean(categoryTitle, gkCategorySubTotalDisplay, 1, 1);
                }
            }
            return display;
        }

        static public bool GetDisplayManufacturerSubTotal(Room _object, CatRef currentCatRef, bool defaultValue)
        {
            bool display = defaultValue;
            PrefList tempPrefList = new PrefList();
            if (GetPrefsForCatRef(_object, currentCatRef, ref tempPrefList))
            {
                LegacyArray<string> tempStringArray = new LegacyArray<string>();
                if (GetCategoriesBasedOnPrefs(_object, tempPrefList, ref tempStringArray))
                {
                    if ((TSystem.IsItemInStringArray(tempStringArray, gkCategoryGlobalSection) != 0) && (tempPrefList.CountPrefEntries(gkCategoryGlobalSection, gkManufacturerSubTotalDisplay) > 0) && (tempPrefList.CountPrefValues(gkCategoryGlobalSection, gkManufacturerSubTotalDisplay, 1) > 0))
                        display = tempPrefList.GetPrefBoolean(gkCategoryGlobalSection, gkManufacturerSubTotalDisplay, 1, 1);
                }
            }
            return display;
        }

        // First checks the manufacturer name thats in the cat, incase not overridden
        static public string GetManfNameWithOverride(Room _object, CatRef catRef)
        {
            // Starts with the catalogue's manufacturer name, or the reference's own name if the
            // catalogue cannot be loaded; a non-blank ManufacturerName in the GLOBAL section of
            // the reference's preferences replaces it.
            string manfName = string.Empty;
            manfName = GetCatManfNameOverridden(catRef);
            PrefList catRefPrefs = new PrefList();
            if (GetPrefsForCatRef(_object, catRef, ref catRefPrefs))
            {
                LegacyArray<string> tempStringArray = new LegacyArray<string>();
                if (GetCategoriesBasedOnPrefs(_object, catRefPrefs, ref tempStringArray))
                {
                    if ((TSystem.IsItemInStringArray(tempStringArray, gkCategoryGlobalSection) != 0) && (catRefPrefs.CountPrefEntries(gkCategoryGlobalSection, gkManufacturerNameEntry) > 0) && (catRefPrefs.CountPrefValues(gkCategoryGlobalSection, gkManufacturerNameEntry, 1) > 0))
                    {
                        string overrideName = catRefPrefs.GetPrefString(gkCategoryGlobalSection, gkManufacturerNameEntry, 1, 1);
                        // A blank override is ignored, so the catalogue name remains.
                        if (overrideName != string.Empty)
                            manfName = overrideName;
                    }
                }

            }
            return manfName;
        }

        static public string GetCatManfNameOverridden(CatRef _object)
        {
            // Falls back to CatName when GetCat returns null.
            string manfName = string.Empty;
            Catalogue overrideCat = null;
            overrideCat = _object.GetCat();
            if (overrideCat != null)
            {
                manfName = overrideCat.CatManfName;
            }
            else
                manfName = _object.CatName;
            return manfName;
        }

        static public bool GetDiscountedPrices(Room _object, ref int VARexVatPrice,ref int VARincVatPrice,ref int VARtradePrice, double percentageDiscount)
        {
            // Each of the three values is replaced by GetDiscountedValue of its original, and the
            // result says whether any of them differs from its original.
            int origExVatPrice = VARexVatPrice;
            int origIncVatPrice = VARincVatPrice;
            int origTradePrice = VARtradePrice;
            VARexVatPrice = GetDiscountedValue(_object, origExVatPrice, percentageDiscount);
            VARincVatPrice = GetDiscountedValue(_object, origIncVatPrice, percentageDiscount);
            VARtradePrice = GetDiscountedValue(_object, origTradePrice, percentageDiscount);
            return ( (origExVatPrice != VARexVatPrice) || (origIncVatPrice != VARincVatPrice) || (origTradePrice != VARtradePrice) );
        }

        /// <summary>
        /// Returns the discount amount for percentageDiscount, rounded half up by adding 0.5 before
        /// the integer cast: e.g. 205 at 10 percent gives 20.5 + 0.5 = 21, while 203 gives 20.8,
        /// cast to 20. A percentage of zero or less gives 0.
        /// </summary>
        static public int GetDiscountedValue(Room _object, int originalValue, double percentageDiscount)
        {
            int discValue = 0;
            if (percentageDiscount > 0)
            {
                discValue = (int)(((Convert.ToDouble(originalValue) * percentageDiscount) / 100.0 + 0.5));
            }
            return discValue;
        }

        /// <summary>
        /// A component unit is a sub-item with no sub-items of its own and report category
        /// ComponentUnit, and only while UniversalReport.CF_CollateComponentUnits is on; with that
        /// flag off, nothing counts as one.
        /// </summary>
        static public bool IsComponentUnit(RoomObj _object)
        {
            bool retval = false;
            if (_object.IsSubItem() && _object.CountSubItems() < 1 &&  UniversalReport.CF_CollateComponentUnits && _object.ReportCategory == EReportCategory.cComponentUnit)
                retval = true;

            return retval;
        }

        /// <summary>
        /// Returns the object's real retail, inc-VAT and trade prices plus those of each direct
        /// sub-item that is a component unit. Since a component unit has no sub-items, the
        /// recursive call returns only its own prices. E.g. a unit priced 500 with component units
        /// of 40 and 60 reports 600 ex-VAT.
        /// </summary>
        static public bool GetUnitsPrices(RoomObj _object, ref int unitExVatPrice, ref int unitIncVatPrice, ref int unitTradePrice)
        {
            unitExVatPrice = _object.RealRetailPrice;
            unitIncVatPrice = _object.RealRetailIncVatPrice;
            unitTradePrice = _object.RealTradePrice;
            int tmpCount = _object.CountSubItems();
            if (tmpCount > 0)
            {
                tmpCount = _object.CountSubItems();
                for (int tmpPos = 1; tmpPos <= tmpCount; tmpPos++)
                {
                    RoomObj tmpObj = null;
                    tmpObj = _object.GetNthSubItem(tmpPos);
                    // Only component units are folded in here, which is why
                    // GetRoomObjsOnReportCategory and AddSubItems keep them out of the listed
                    // objects.
                    if (tmpObj != null  && Categories.IsComponentUnit(tmpObj))
                    {
                        int compExVatPrice = 0;
                        int compIncVatPrice = 0;
                        int compTradePrice = 0;
                        Categories.GetUnitsPrices(tmpObj, ref compExVatPrice, ref compIncVatPrice, ref compTradePrice);
                        unitExVatPrice = unitExVatPrice + compExVatPrice;
                        unitIncVatPrice = unitIncVatPrice + compIncVatPrice;
                        unitTradePrice = unitTradePrice + compTradePrice;
                    }
                }
            }

            return true;
        }
    }
}
