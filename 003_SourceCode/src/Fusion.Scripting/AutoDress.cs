/*
 * Automatically places decor units on existing units in the room being edited, driven by
 * preference files keyed by catalogue ID. AutoDresser collects the room's catalogue references,
 * finds a file for each ID in up to three folders and loads it. AddObjects then runs every section
 * listed under Units against the matching references. Each section names target units by name or
 * master number, a decor unit, conditions and XY/Z placement rules, and AddObject positions and
 * creates the decor unit. Height stacking and clash checks use a footprint-and-height overlap
 * test, and gFileMessages and gClashDetection are overwritten by each file's Config section.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace Fusion.Scripting
{
  public static class AutoDress
  {
    /// <summary>
    /// When true, AutoDresser shows a warning message before it does anything else.
    /// </summary>
    public static bool CF_Debug = false;
    /// <summary>
    /// Controls what a detected clash does: when false the placement is rejected silently, when
    /// true AddAnyWay asks the user whether to add the decor unit anyway.
    /// </summary>
    public static bool gkShowClashDialogue = false;
    /// <summary>
    /// Added on top of the evenly spaced shelf offset in CalculateShelfPos, so decor on shelf 1
    /// sits 15 mm above the unit's base height.
    /// </summary>
    public static Distance kDefaultShelfDepth = new Distance(Distance.EUnit.MetricMM, 15);
    /// <summary>
    /// Tolerance on raw Value numbers, used by ContainedInParallelogram and GetIntersectionPoint to
    /// treat tiny vectors, dot products and x differences as zero.
    /// </summary>
    public static double kRoundingErrorJustif = 0.001;
    /// <summary>
    /// One-millimetre tolerance used by CheckForCollisions when deciding whether a height lies
    /// below, above or inside another object's height band.
    /// </summary>
    public static Distance kRoundingErrorDist = new Distance(Distance.EUnit.MetricMM, 1);
    /// <summary>
    /// Preference file names are built as prefix + ID + "." + type, so catalogue ID 120 gives
    /// "AP120.ini".
    /// </summary>
    public static string kPrefFileNamePrefix = "AP";
    public static string kPrefFileType = "ini";
    /// <summary>
    /// Prompts that mark how a section name or value identifies a unit; the text after the prompt
    /// is the identifier, optionally preceded by a catalogue name and kCatalogueNameDelim.
    /// </summary>
    public static string kMMNumPrompt = "MMNum:";
    public static string kNamePrompt = "Name:";
    /// <summary>
    /// Splits a master number range such as "100-200", which IsWithinRange treats as inclusive at
    /// both ends.
    /// </summary>
    public static string kMMNumRangeDelim = "-";
    public static string kCatalogueNameDelim = ":";
    /// <summary>
    /// Condition prompts read from a Conditions entry with ParseValue; ApplyToCurrentUnit evaluates
    /// only the first one found in the order width, handing, exists, doesn't exist.
    /// </summary>
    public static string kHandingCondPrompt = "Handing:";
    public static string kUnitExistsCondPrompt = "UnitExists:";
    public static string kUnitDoesntExistCondPrompt = "UnitDoesn'tExist:";
    public static string kWidthCondPrompt = "Width:";
    /// <summary>
    /// Compared for exact equality with the Handing condition text in CheckObjHanding.
    /// </summary>
    public static string kLeftHanding = "Left";
    public static string kRightHanding = "Right";
    /// <summary>
    /// Central and Coords are the XY modes; Above and Coords are Z modes, and ShelfNum is used as a
    /// ParseValue delimiter whose following text is the shelf number.
    /// </summary>
    public static string kCentralPrompt = "Central";
    public static string kCoordsPrompt = "Coords";
    public static string kAbovePrompt = "Above";
    public static string kShelfNumPrompt = "ShelfNum";
    /// <summary>
    /// The Units section holds one or more "units" entries whose values are the names of the
    /// sections to process.
    /// </summary>
    public static string kUnitSectionTitle = "Units";
    public static string kUnitEntryTitle = "units";
    /// <summary>
    /// Entry names read from each unit section in ApplyToCurrentUnit.
    /// </summary>
    public static string kCondEntryTitle = "Conditions";
    public static string kNumOfShelvesEntryTitle = "NumOfShelves";
    public static string kDecorUnitEntryTitle = "DecorUnit";
    public static string kXYPosEntryTitle = "XYPosition";
    public static string kZPosEntryTitle = "ZPosition";
    public static string kXCoordEntryTitle = "XCoord";
    public static string kYCoordEntryTitle = "YCoord";
    public static string kZCoordEntryTitle = "ZCoord";
    public static string kAllowedEntryTitle = "AllowedUnits";
    /// <summary>
    /// Config section holding the FileNotFoundMessages and ClashDetection booleans read by
    /// AddObjects.
    /// </summary>
    public static string kConfigSection = "Config";
    public static string kFileNotFoundMessages = "FileNotFoundMessages";
    public static string kClashDetection = "ClashDetection";
    /// <summary>
    /// Identifiers of the user strings fetched through GetString for progress text, error messages
    /// and the clash dialog.
    /// </summary>
    public static int gkLoadingMessID = 1;
    public static int gkProcessingMessID = 2;
    public static int gkErrorInLoadingPrefsMessID = 3;
    public static int gkNoUnitsSetUpMessID = 4;
    public static int gkUnrecognisedXYPosMessID = 5;
    public static int gkUnrecognisedZPosMessID = 6;
    public static int gkNotValidUnitDefMessID = 7;
    public static int gkAddAnyWayDialogTitleID = 8;
    public static int gkMainObjectPromptID = 9;
    public static int gkAddAnyWayDialogMess1ID = 10;
    public static int gkAddAnyWayDialogMess2ID = 11;
    public static int gkAddAnyWayDialogMess3ID = 12;
    public static int gkYesButtNameID = 13;
    public static int gkNoButtNameID = 14;
    /// <summary>
    /// Prefix placed before each colliding object's name in the AddAnyWay dialog.
    /// </summary>
    public static string kColObjectNameIndent = "   ";
    /// <summary>
    /// Overwritten from the current file's Config section each time AddObjects runs.
    /// </summary>
    public static bool gFileMessages = false;
    /// <summary>
    /// Overwritten from the current file's Config section by AddObjects; when false, AddObject
    /// skips its final clash check and CalculateAbovePos never rejects while stacking.
    /// </summary>
    public static bool gClashDetection = false;
    /// <summary>
    /// Application and script identifiers passed with every string ID to GetUserString.
    /// </summary>
    public static int gkUniqueAppId = 9999;
    public static int gkScriptID = 31;
    public static string gkStringTransFileSpec = @"AutoPropTrans.txt";
    /// <summary>
    /// Index of the DLT block taken from the decor unit's own catalogue when that catalogue is not
    /// the room's main catalogue.
    /// </summary>
    public static int gkDefaultDLTBlockCatNo = 1;

    /// <summary>
    /// Shared system object used for user strings and for the folder paths searched by
    /// FindTheScriptsFiles.
    /// </summary>
    public static FusionSystem kSystem = new FusionSystem();

    /// <summary>
    /// System-menu entry point: forwards to the Room entry point for the room currently being
    /// edited, does nothing when no room is being edited, and returns false.
    /// </summary>
    [Main()]
    public static bool Main(this PPSystem theParam) {
      // This script is being run from the System Menu.
      Room currRoom = theParam.GetCurrentEditedRoom();

      if (currRoom != null) {
        currRoom.Main();
      }
      return false;
    }

    /// <summary>
    /// Room entry point: runs AutoDresser and returns false whatever AutoDresser returns.
    /// </summary>
    [Main()]
    public static bool Main(this Room theParam) {
      theParam.AutoDresser();
      return false;
    }

    /// <summary>
    /// Looks up a user string by ID under this script's application and script identifiers.
    /// </summary>
    static string GetString(int stringId) {
      return kSystem.GetUserString(gkUniqueAppId, gkScriptID, stringId);
    }

    /// <summary>
    /// Gathers the room's catalogue references and their IDs, processes each ID's preference file
    /// through AddObjects, then restores the saved cursor position and orientation before returning
    /// true.
    /// </summary>
    public static bool AutoDresser(this Room theParam) {
      if (CF_Debug) theParam.OK("Warning: Test version only && should ! be released.");
      Distance origCursorX = new Distance();
      Distance origCursorY = new Distance();
      Distance origCursorZ = new Distance();
      // The cursor position and orientation are saved here so they can be put back at the end.
      theParam.GetCursorPosition(ref origCursorX, ref origCursorY, ref origCursorZ);
      double origCursorOrientation = theParam.CursorOrientation;
      LegacyArray<int> objBaseFileIDs = new LegacyArray<int>();
      LegacyArray<CatRef> roomCatRefs = new LegacyArray<CatRef>();
      int currCatRefIndex;
      int objCatRefsCount = theParam.CountCatRefs();

      // Catalogue references are indexed from 1 to the count, as with every LegacyArray in this
      // class.
      if (objCatRefsCount > 0) {
        for (currCatRefIndex = 1; currCatRefIndex <= objCatRefsCount; currCatRefIndex++) {
          CatRef currCatRef = theParam.GetCatRef(currCatRefIndex);
          if (currCatRef != null) {
            // References are de-duplicated by CatUniqueId, so AddObjects sees each catalogue once.
            if (!currCatRef.CatRefArrayEntryExists(roomCatRefs)) {
              roomCatRefs.AddItem(currCatRef);
            }
            // A base ID of 0 means no base catalogue, so the catalogue's own unique ID is used
            // instead; a zero unique ID is skipped. Two references sharing base catalogue 120 add
            // ID 120 only once.
            int baseFileId = currCatRef.GetBaseIDFromCatRef();
            if (baseFileId > 0) {
              if (!objBaseFileIDs.Contains(baseFileId)) {
                objBaseFileIDs.AddItem(baseFileId);
              }
            } else {
              // It must just be a catalogue id we're ta alkin' bout? Whatever
              Catalogue currCat = currCatRef.GetCat();
              if (currCat != null) {
                int currUniqueID = currCat.CatalogueUniqueID;
                if (currUniqueID != 0) {
                  if (!objBaseFileIDs.Contains(currUniqueID)) {
                    objBaseFileIDs.AddItem(currUniqueID);
                  }
                }
              }
            }
          }
        }
      }

      int numObjBaseIDs = objBaseFileIDs.Count();

      if (numObjBaseIDs > 0) {
        String iniPath = kSystem.ScriptFileSpec;
        String name = String.Empty;
        String extension = String.Empty;
        String dir = String.Empty;

        iniPath.GetDetails(ref name, ref extension, ref dir);

        int currBaseIDIndex;
        for (currBaseIDIndex = 1; currBaseIDIndex <= numObjBaseIDs; currBaseIDIndex++) {
          // Configure an ini file to load as appropriate.
          String IDString = Convert.ToString(objBaseFileIDs[currBaseIDIndex]);
          String fileName = kPrefFileNamePrefix + IDString + "." + kPrefFileType;
          iniPath = fileName;
          FindTheScriptsFiles(ref iniPath);

          // When no file exists for this ID, the ID is skipped without any message.
          if (iniPath.FileExists()) {

            // A one-step progress dialog that is advanced after a successful load and disposed
            // when the block ends.
            using (ProgressDialog progressDialog = new ProgressDialog(1, GetString(gkLoadingMessID))) {

              PrefList objFile = new PrefList();
              bool loaded = objFile.LoadPreferences(iniPath);
              // A file that fails to load shows an error and its ID is skipped; the loop goes on
              // with the next ID.
              if (loaded == false) {
                theParam.OK(GetString(gkErrorInLoadingPrefsMessID));
              } else {
                progressDialog.Next();
                // The ID is passed along so AddObjects can select the catalogue references that
                // belong to it.
                theParam.AddObjects(objBaseFileIDs[currBaseIDIndex], objFile, roomCatRefs);
              }
            }
          }
        }
      }
      // The cursor is put back to where it was before processing, using the values saved at the
      // start.
      theParam.SetCursorPosition(origCursorX, origCursorY, origCursorZ);
      theParam.SetCursorOrientation(origCursorOrientation);
      return true;
    }

    /// <summary>
    /// Reads the file's section list and Config flags, then for every room catalogue reference
    /// belonging to theBaseFileID runs each listed section through ProcessObjectsInRoom. An empty
    /// section list shows the "no units" message instead; the method returns true in every case.
    /// </summary>
    public static bool AddObjects(this Room theParam, int theBaseFileID, PrefList theIniFile, LegacyArray<CatRef> theObjCatRefs) {
      LegacyArray<String> objAppendables = new LegacyArray<string>();
      theParam.GetSectionNames(theIniFile, objAppendables);

      int numObjAppendables = objAppendables.Count();
      if (numObjAppendables > 0) {
        // These flags are global and are overwritten for every file, so they hold the values of
        // the file being processed.
        gFileMessages = theIniFile.GetPrefBoolean(kConfigSection, kFileNotFoundMessages, 1, 1);
        gClashDetection = theIniFile.GetPrefBoolean(kConfigSection, kClashDetection, 1, 1);

        int numCatRefsInRoom = theObjCatRefs.Count();
        for (int currCatRefIndex = 1; currCatRefIndex <= numCatRefsInRoom; currCatRefIndex++) {
          CatRef currCatRef = theObjCatRefs[currCatRefIndex];
          // Selects references the same way AutoDresser derived the ID: a base catalogue ID equal
          // to theBaseFileID, or no base and a catalogue unique ID equal to it.
          if ((currCatRef != null) && ((currCatRef.GetBaseIDFromCatRef() == theBaseFileID) || ((currCatRef.GetBaseIDFromCatRef() == 0) && (currCatRef.GetCat() != null) && (currCatRef.GetCat().CatalogueUniqueID == theBaseFileID)))) {
            // One progress step per section, repeated for each matching catalogue reference.
            using (ProgressDialog progressDialog = new ProgressDialog(numObjAppendables, GetString(gkProcessingMessID))) {
              for (int currSectionIndex = 1; currSectionIndex <= numObjAppendables; currSectionIndex++) {
                theParam.ProcessObjectsInRoom(theIniFile, objAppendables[currSectionIndex], currCatRef, theObjCatRefs);
                progressDialog.Next();
              }
            }
          }
        }
      } else {
        theParam.OK(GetString(gkNoUnitsSetUpMessID));
      }
      return true;
    }

    /// <summary>
    /// Appends every value of every "units" entry in the Units section to VARsections, in file
    /// order and with duplicates kept. Returns false only when there is no such entry; AddObjects
    /// ignores the result and checks the list count.
    /// </summary>
    public static bool GetSectionNames(this Room theParam, PrefList source, LegacyArray<String> VARsections) {
      bool VARerrorOccured = true;

      int numOfEntries = source.CountPrefEntries(kUnitSectionTitle, kUnitEntryTitle);
      if (numOfEntries > 0) {
        for (int currEntry = 1; currEntry <= numOfEntries; currEntry++) {
          int numProps = source.CountPrefValues(kUnitSectionTitle, kUnitEntryTitle, currEntry);
          if (numProps > 0) {
            for (int currProp = 1; currProp <= numProps; currProp++) {
              // The value index comes before the entry index in GetPrefString, as in the other
              // calls in this class.
              String propSectionName = source.GetPrefString(kUnitSectionTitle, kUnitEntryTitle, currProp, currEntry);
              VARsections.AddItem(propSectionName);
            }
          }
        }
      } else {
        VARerrorOccured = false;
      }
      return VARerrorOccured;
    }

    /// <summary>
    /// Resolves the section name to a catalogue reference and identifier, then passes every object
    /// of that reference whose name or master number matches to ApplyToCurrentUnit. Returns true in
    /// every case.
    /// </summary>
    public static bool ProcessObjectsInRoom(this Room theParam, PrefList theIniFile, String theSectionName, CatRef theCurrentCatRef, LegacyArray<CatRef> theRoomCatRefs) {
      bool VARvalidUnitDefinition = false;
      CatRef unitBeingAppended = null;
      String unitName = "";
      bool nameMatch = false;
      bool mmNums = false;
      bool mmRange = false;

      theParam.UnitIdentifierParse(ref VARvalidUnitDefinition, ref unitBeingAppended, ref unitName, ref nameMatch, ref mmNums, ref mmRange, theSectionName, theRoomCatRefs, theCurrentCatRef);

      if (VARvalidUnitDefinition) {
        // Only objects belonging to the resolved catalogue reference are scanned, not every object
        // in the room.
        int numOfCurrUnits = theParam.CountObjectsByCatRef(unitBeingAppended);
        if (numOfCurrUnits > 0) {
          for (int unitObjIndex = 1; unitObjIndex <= numOfCurrUnits; unitObjIndex++) {
            RoomObj currUnitObj = theParam.GetNthObjectByCatRef(unitObjIndex, unitBeingAppended);
            if (currUnitObj != null) {
              bool meetsRequirement = false;
              if (nameMatch) {
                // Names are matched with exact string equality.
                if (currUnitObj.UnitName == unitName) {
                  meetsRequirement = true;
                }
              } else if (mmNums) {
                int mmNum = currUnitObj.MasterNumber;
                // With a range, "MMNum:100-200" matches master numbers 100 to 200 inclusive;
                // without one, the identifier must convert to an integer, and Convert.ToInt32
                // throws a FormatException when it does not.
                if (mmRange) {
                  if (mmNum.IsWithinRange(unitName)) {
                    meetsRequirement = true;
                  }
                } else {
                  if (mmNum == Convert.ToInt32(unitName)) {
                    meetsRequirement = true;
                  }
                }
              } else {
                /* It may have a : in it, but not have a valid value after the
                : implying that this is not a valid value.*/
                theParam.OK(GetString(gkNotValidUnitDefMessID));
              }
              // The same section is applied to every matching object, so one section can place
              // decor on many units.
              if (meetsRequirement) {
                theParam.ApplyToCurrentUnit(currUnitObj, theIniFile, theSectionName, theRoomCatRefs, theCurrentCatRef);
              }
            }

          }
        }
      }
      return true;
    }

    /// <summary>
    /// Parses a unit identifier such as "MMNum:Base:100-200" or "Name:Shelf" and fills the ref
    /// outputs. Returns the same value it leaves in VARunitExists when a reference is set here.
    /// </summary>
    public static bool UnitIdentifierParse(this Room theParam, ref bool VARunitExists, ref CatRef VARunitsCatRef, ref String VARunitName, ref bool VARisName, ref bool VARisMMNum, ref bool VARisMMNumRange, String theString, LegacyArray<CatRef> roomCatRefs, CatRef theCurrentCatRef) {
      bool errorOccurred = false;
      // The flags count fields across the whole string, so a "-" anywhere after an MMNum prompt
      // marks it as a range. In "MMNum:Base:100-200" both MMNum and range are true.
      VARisMMNum = theString.CountDelimitedFields(kMMNumPrompt) > 1;
      VARisMMNumRange = VARisMMNum && (theString.CountDelimitedFields(kMMNumRangeDelim) > 1);
      VARisName = theString.CountDelimitedFields(kNamePrompt) > 1;

      String unitAndPossibleCatName = "";
      // A Name prompt takes precedence over an MMNum prompt when choosing which text follows.
      if (VARisName) {
        unitAndPossibleCatName = theString.NthDelimitedField(kNamePrompt, 2);
      } else {
        unitAndPossibleCatName = theString.NthDelimitedField(kMMNumPrompt, 2);
      }
      unitAndPossibleCatName = unitAndPossibleCatName.DeWhiteSpace();

      // Replace the local cat name with the actual cat name.
      if (unitAndPossibleCatName.CountDelimitedFields(kCatalogueNameDelim) > 1) {
        String catNameWithinSectionHeader = unitAndPossibleCatName.NthDelimitedField(kCatalogueNameDelim, 1);
        catNameWithinSectionHeader = catNameWithinSectionHeader.DeWhiteSpace();
        if (catNameWithinSectionHeader != "") {
          int numOfCatRefs = roomCatRefs.Count();
          if (numOfCatRefs > 0) {
            // Stops at the first room reference whose CatName equals the prefix. It does not run
            // at all if VARunitExists is already true on entry, so callers pass false. An
            // unmatched or empty prefix leaves every output unset and returns false.
            for (int catLoop = 1; (catLoop <= numOfCatRefs) && (VARunitExists == false); catLoop++) {
              CatRef currentRefInRoom = roomCatRefs[catLoop];
              if ((currentRefInRoom != null) && (currentRefInRoom.CatName == catNameWithinSectionHeader)) {
                unitAndPossibleCatName = (unitAndPossibleCatName.NthDelimitedField(kCatalogueNameDelim, 2)).DeWhiteSpace();
                VARunitExists = true;
                VARunitsCatRef = currentRefInRoom;
                VARunitName = unitAndPossibleCatName;
                errorOccurred = true;
              }
            }
          }
        }

      } else {
        // Assume that current cat is the base.
        if (theCurrentCatRef.FindObjectInCatalogue(unitAndPossibleCatName) || VARisMMNum) {
          VARunitExists = true;
          VARunitsCatRef = theCurrentCatRef;
          VARunitName = unitAndPossibleCatName;
          errorOccurred = true;
        }
      }
      return errorOccurred;
    }

    /// <summary>
    /// Reads the section's DecorUnit, evaluates its Conditions against theRoomObj, gathers its
    /// placement settings and allowed unit names, and calls AddObject. Returns true whenever
    /// AddObject was called, whatever AddObject returned.
    /// </summary>
    public static bool ApplyToCurrentUnit(this Room theParam, RoomObj theRoomObj, PrefList theIniFile, String theSectionName, LegacyArray<CatRef> theRoomCatRefs, CatRef theCurrentCatRef) {
      bool returnBool = false;
      bool validDecorUnit = false;
      bool widthConditionTrue = true;
      bool handingConditionTrue = true;
      // Each condition starts in its passing state: width, handing and "exists" true, "doesn't
      // exist" false, so a section with no Conditions entries always passes.
      bool unitExistsCondition = true;
      bool unitDoesntExistCondition = false;

      int numDecorUnits = theIniFile.CountPrefEntries(theSectionName, kDecorUnitEntryTitle);
      int numCondEntries = theIniFile.CountPrefEntries(theSectionName, kCondEntryTitle);


      if (numDecorUnits > 0) {
        // Only the first value of the first DecorUnit entry is used, and it is parsed like a
        // section identifier against the same catalogue references.
        String decorUnitDef = theIniFile.GetPrefString(theSectionName, kDecorUnitEntryTitle, 1, 1);
        CatRef decorUnitCatRef = null;
        String decorUnitName = "";
        bool isName = false;
        bool isMMNum = false;
        bool isMMRange = false;
        theParam.UnitIdentifierParse(ref validDecorUnit, ref decorUnitCatRef, ref decorUnitName, ref isName, ref isMMNum, ref isMMRange, decorUnitDef, theRoomCatRefs, theCurrentCatRef);


        if (validDecorUnit) {
          if (numCondEntries > 0) {
            for (int currCondNum = 1; currCondNum <= numCondEntries; currCondNum++) {
              // The first value of each Conditions entry is read; a later entry of the same kind
              // overwrites the earlier result.
              String currCondDef = theIniFile.GetPrefString(theSectionName, kCondEntryTitle, 1, currCondNum);
              String widthCondition = currCondDef.ParseValue(kWidthCondPrompt);
              String handingCondition = currCondDef.ParseValue(kHandingCondPrompt);
              String unitExistsCond = currCondDef.ParseValue(kUnitExistsCondPrompt);
              String unitDoesntExistCond = currCondDef.ParseValue(kUnitDoesntExistCondPrompt);

              // Each entry is evaluated for one condition only, the first prompt found in the
              // order width, handing, exists, doesn't exist.
              if (widthCondition != "") {
                // Example: "Width:600-900" passes for an object whose width rounds to 800.
                widthConditionTrue = theRoomObj.CheckObjWidth(widthCondition);
              } else if (handingCondition != "") {
                handingConditionTrue = theRoomObj.CheckObjHanding(handingCondition);
              } else if (unitExistsCond != "") {
                // Searches every object in the room by unit name, across all catalogues.
                unitExistsCondition = theParam.FindObjectInRoom(unitExistsCond);
              } else if (unitDoesntExistCond != "") {
                unitDoesntExistCondition = theParam.FindObjectInRoom(unitDoesntExistCond);
              }
            }
          }

          // All four conditions must hold; finding a unit named by UnitDoesntExist rejects the
          // placement.
          if (widthConditionTrue && handingConditionTrue && unitExistsCondition && !unitDoesntExistCondition) {
            String xyPosition = theIniFile.GetPrefString(theSectionName, kXYPosEntryTitle, 1, 1);
            String zPosition = theIniFile.GetPrefString(theSectionName, kZPosEntryTitle, 1, 1);
            Distance xCoord = theIniFile.GetPrefDistance(theSectionName, kXCoordEntryTitle, 1, 1);
            Distance yCoord = theIniFile.GetPrefDistance(theSectionName, kYCoordEntryTitle, 1, 1);
            Distance zCoord = theIniFile.GetPrefDistance(theSectionName, kZCoordEntryTitle, 1, 1);
            // Used only by the ShelfNum Z mode.
            int numOfShelves = theIniFile.GetPrefInteger(theSectionName, kNumOfShelvesEntryTitle, 1, 1);
            LegacyArray<String> allowedUnits = new LegacyArray<string>();
            int numAllowedUnitsEntries = theIniFile.CountPrefEntries(theSectionName, kAllowedEntryTitle);

            // Every value of every AllowedUnits entry is parsed like a unit identifier. Ranges and
            // single master numbers expand to the matching unit names in that catalogue, names are
            // added as given, and values that fail to parse are skipped without a message.
            for (int currAllEntry = 1; currAllEntry <= numAllowedUnitsEntries; currAllEntry++) {
              int numAllowedUnitVals = theIniFile.CountPrefValues(theSectionName, kAllowedEntryTitle, currAllEntry);
              for (int currUnitVal = 1; currUnitVal <= numAllowedUnitVals; currUnitVal++) {
                String currVal = theIniFile.GetPrefString(theSectionName, kAllowedEntryTitle, currUnitVal, currAllEntry);
                bool goodVal = false;
                CatRef allCatRef = null;
                String allUnitName = "";
                bool allIsName = false;
                bool allIsMMNum = false;
                bool allIsMMRange = false;
                theParam.UnitIdentifierParse(ref goodVal, ref allCatRef, ref allUnitName, ref allIsName, ref allIsMMNum, ref allIsMMRange, currVal, theRoomCatRefs, theCurrentCatRef);
                if (goodVal) {
                  if (allIsMMRange) {
                    GetAllowedUnitsInMMRange(allCatRef, allUnitName, allowedUnits);
                  } else if (allIsMMNum) {
                    // Convert.ToInt32 throws a FormatException when the identifier is not an
                    // integer.
                    int mmNumber = Convert.ToInt32(allUnitName);
                    allCatRef.GetAllowedUnitsWithMMNum(mmNumber, allowedUnits);
                  } else {
                    allowedUnits.AddItem(allUnitName);
                  }
                }
              }
            }

            // theRoomObj is the target unit the decor is placed on, and decorUnitCatRef is the
            // catalogue reference resolved from DecorUnit.
            theParam.AddObject(theRoomObj, decorUnitCatRef, decorUnitName, numOfShelves, xyPosition, zPosition, xCoord, yCoord, zCoord, allowedUnits);
            returnBool = true;
          }
        }
      }
      return returnBool;
    }

    /// <summary>
    /// Appends the name of every unit in the reference's catalogue whose MMNumber equals mmNum.
    /// Adds nothing when the catalogue is null, and returns true in every case.
    /// </summary>
    public static bool GetAllowedUnitsWithMMNum(this CatRef theParam, int mmNum, LegacyArray<String> VARallowedUnitNames) {
      Catalogue matCat = theParam.GetCat();
      if (matCat != null) {
        int numOfUnits = matCat.CountUnits();
        if (numOfUnits > 0) {
          for (int currUnit = 1; currUnit <= numOfUnits; currUnit++) {
            Unit currUnitObj = matCat.GetNthUnit(currUnit);
            if (currUnitObj != null) {
              if (currUnitObj.MMNumber == mmNum) {
                String unitName = currUnitObj.UnitName;
                VARallowedUnitNames.AddItem(unitName);
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Appends the name of every catalogue unit whose master number lies in theRange, inclusive. A
    /// range without "-" adds nothing, because IsWithinRange then returns false.
    /// </summary>
    private static void GetAllowedUnitsInMMRange(CatRef theCatRef, String theRange, LegacyArray<String> VARallowedUnitNames) {
      Catalogue matCat = theCatRef.GetCat();
      if (matCat != null) {
        int numOfUnits = matCat.CountUnits();
        for (int currUnit = 1; currUnit <= numOfUnits; currUnit++) {
          Unit currUnitObj = matCat.GetNthUnit(currUnit);
          if ((currUnitObj != null) && currUnitObj.MMNumber.IsWithinRange(theRange)) {
            VARallowedUnitNames.AddItem(currUnitObj.UnitName);
          }
        }
      }
    }

    /// <summary>
    /// Linear search of all room objects for an exact UnitName match; setting the index to the
    /// count ends the loop after the first hit.
    /// </summary>
    public static bool FindObjectInRoom(this Room theParam, String unitName) {
      bool VARfound = false;
      int numUnits = theParam.CountObjects();
      if (numUnits > 0) {
        for (int currUnitIndex = 1; currUnitIndex <= numUnits; currUnitIndex++) {
          RoomObj currUnitObj = theParam.GetNthObject(currUnitIndex);
          if ((currUnitObj != null) && (currUnitObj.UnitName == unitName)) {
            VARfound = true;
            currUnitIndex = numUnits;
          }
        }
      }
      return VARfound;
    }

    /// <summary>
    /// Computes the decor unit's centre from the XY mode, its size from the catalogue and its
    /// height from the Z mode, then optionally checks for clashes and creates the object with the
    /// target's rotation. Returns false when any step fails or a clash is refused.
    /// </summary>
    public static bool AddObject(this Room theParam, RoomObj theRoomObj, CatRef unitToAddCatRef, String unitToAddName, int numOfShelves, String xyPosition, String zPosition, Distance xCoord, Distance yCoord, Distance zCoord, LegacyArray<String> allowedUnits) {
      bool returnBool = false;

      Distance currXCoord = new Distance();
      Distance currYCoord = new Distance();
      Distance currZCoord = new Distance();

      // Central puts the decor at the centre of the target's footprint; Coords offsets it from the
      // target's origin in the target's rotated frame. Any other value shows a message and stops
      // the placement.
      if (xyPosition == kCentralPrompt) {
        theParam.CalculateCentralPos(theRoomObj, ref currXCoord, ref currYCoord);
        returnBool = true;
      } else if (xyPosition == kCoordsPrompt) {
        theParam.CalculateCoordinatePos(theRoomObj, xCoord, yCoord, ref currXCoord, ref currYCoord);
        returnBool = true;
      } else {
        theParam.OK(GetString(gkUnrecognisedXYPosMessID));
        returnBool = false;
      }

      if (returnBool) {
        // The decor unit takes the target unit's rotation about the vertical axis.
        double orientation = theRoomObj.ObjectOrientation.Z;
        double cosOrientation = orientation.Cos();
        double sinOrientation = orientation.Sin();

        // Now that we have the XY coords, we can work out the X and Y extremities from here.
        Distance unitWidth = new Distance();
        Distance unitDepth = new Distance();
        Distance unitHeight = new Distance();
        // The default series ID stays in use when no DLT block is found, including when the room
        // has no main catalogue reference.
        int loadedSeriesId = Constants.kcgDefaultSeriesID;
        DLTBlock loadedSeriesDlt = null;
        int unitCatId = unitToAddCatRef.CatUniqueId;
        int roomCatId = 0;
        CatRef roomMainCatRef = theParam.GetMainCatRef();
        if (roomMainCatRef != null) {
          roomCatId = roomMainCatRef.CatUniqueId;
          // A decor unit from the room's main catalogue uses the room's default DLT block; one
          // from another catalogue uses that catalogue's block gkDefaultDLTBlockCatNo.
          if (unitCatId == roomCatId) {
            loadedSeriesDlt = theParam.GetDefaultDLTBlock();
          } else {
            loadedSeriesDlt = unitToAddCatRef.GetNthDLTBlockObj(gkDefaultDLTBlockCatNo);
          }
        }
        if (loadedSeriesDlt != null) {
          loadedSeriesId = loadedSeriesDlt.SeriesID;
        }

        // The suggested dimensions come from a unit looked up by name through the room; if none is
        // returned, the decor is skipped without a message.
        Unit tempUnit = theParam.TRoom_GetCatUnitBasedOnName(unitToAddName);
        if (tempUnit != null) {
          tempUnit.GetSuggestedDims(loadedSeriesId, ref unitWidth, ref unitDepth, ref unitHeight);
        } else {
          returnBool = false;
        }

        if (returnBool) {

          // Moves from the centre to the start corner by half the width along the rotated x axis
          // and half the depth along the rotated y axis. At orientation 0, centre (1000, 500) and
          // size 600 by 300 give start corner (700, 350).
          Distance startXCoord = currXCoord - unitWidth / 2d * cosOrientation + unitDepth / 2d * sinOrientation;
          Distance startYCoord = currYCoord - unitDepth / 2d * cosOrientation - unitWidth / 2d * sinOrientation;

          // Above stacks from the height currZCoord was created with; Coords adds ZCoord to the
          // target's height; "ShelfNum 2" selects shelf 2, and Convert.ToInt32 throws if the shelf
          // text is not an integer.
          if (zPosition == kAbovePrompt) {
            returnBool = theParam.CalculateAbovePos(theRoomObj, startXCoord, startYCoord, unitWidth, unitDepth, unitHeight, allowedUnits, ref currZCoord, unitToAddName);
          } else if (zPosition == kCoordsPrompt) {
            returnBool = theParam.CalculateCoordPos(theRoomObj, zCoord, ref currZCoord);
          } else if (zPosition.ParseValue(kShelfNumPrompt) != "") {
            returnBool = theParam.CalculateShelfPos(theRoomObj, numOfShelves, Convert.ToInt32(zPosition.ParseValue(kShelfNumPrompt)), ref currZCoord);
          } else {
            theParam.OK(GetString(gkUnrecognisedZPosMessID));
            returnBool = false;
          }

          // The final clash check runs only when the file's Config enabled clash detection.
          if (returnBool && gClashDetection) {
            LegacyArray<RoomObj> legalUnitClashesArray = new LegacyArray<RoomObj>();
            // The target unit is passed as the object allowed to contain the decor, so
            // CollisionFree does not report it when the decor lies entirely inside it.
            legalUnitClashesArray.AddItem(theRoomObj);
            LegacyArray<RoomObj> collidingObjects = new LegacyArray<RoomObj>();
            if (!theParam.CollisionFree(startXCoord, startYCoord, currZCoord, unitWidth, unitDepth, unitHeight, orientation, legalUnitClashesArray, collidingObjects)) {
              if (gkShowClashDialogue) {
                if (!theParam.AddAnyWay(unitToAddName, collidingObjects)) {
                  returnBool = false;
                }
              } else {
                returnBool = false;
              }
            }
          }

          if (returnBool) {
            // The object is created through the catalogue's local ID, not its unique ID.
            int unitToAddLocalCatId = unitToAddCatRef.LocalCatId;
            theParam.CreateObject(unitToAddLocalCatId, unitToAddName, unitWidth, unitDepth, unitHeight, startXCoord, startYCoord, currZCoord, orientation);
          }
        }
      }
      return returnBool;
    }

    /// <summary>
    /// Treats ObjectPos as the footprint's start corner and adds half the width and depth, rotated
    /// by the object's orientation. At orientation 0, position (100, 200) and size 600 by 300 give
    /// centre (400, 350).
    /// </summary>
    public static bool CalculateCentralPos(this Room theParam, RoomObj currObj, ref Distance varXCoord, ref Distance varYCoord) {
      double orientation = currObj.ObjectOrientation.Z;

      Distance objWidth = currObj.Sizes.X;
      Distance objDepth = currObj.Sizes.Y;

      Distance objXCoord = currObj.ObjectPos.X;
      Distance objYCoord = currObj.ObjectPos.Y;

      double cosOrient = orientation.Cos();
      double sinOrient = orientation.Sin();

      varXCoord = objXCoord + objWidth / 2d * cosOrient - objDepth / 2d * sinOrient;
      varYCoord = objYCoord + objDepth / 2d * cosOrient + objWidth / 2d * sinOrient;

      return true;
    }

    /// <summary>
    /// Rotates the configured offset into the object's frame and adds it to the object's position.
    /// At orientation 0, position (100, 200) and offset (50, 20) give (150, 220). AddObject treats
    /// this point as the decor unit's centre.
    /// </summary>
    public static bool CalculateCoordinatePos(this Room theParam, RoomObj currObj, Distance xCoordOffset, Distance yCoordOffset, ref Distance varXCoord, ref Distance varYCoord) {
      double orientation = currObj.ObjectOrientation.Z;

      Distance objXCoord = currObj.ObjectPos.X;
      Distance objYCoord = currObj.ObjectPos.Y;

      double cosOrient = orientation.Cos();
      double sinOrient = orientation.Sin();

      varXCoord = objXCoord + xCoordOffset * cosOrient - yCoordOffset * sinOrient;
      varYCoord = objYCoord + yCoordOffset * cosOrient + xCoordOffset * sinOrient;
      return true;
    }

    /// <summary>
    /// Raises varZCoord until the decor box clashes with nothing. After each failed test the height
    /// moves to the highest top among the colliding objects; a decor hitting a worktop at 850 that
    /// is 40 thick is retried at 890.
    /// </summary>
    public static bool CalculateAbovePos(this Room theParam, RoomObj currObj, Distance posX, Distance posY, Distance unitWidth, Distance unitDepth, Distance unitHeight, LegacyArray<String> allowedUnits, ref Distance varZCoord, String decorName) {
      bool continueOn = true;
      double orientation = currObj.ObjectOrientation.Z;
      LegacyArray<RoomObj> collidingObjs = new LegacyArray<RoomObj>();
      LegacyArray<RoomObj> allowedObjs = new LegacyArray<RoomObj>();
      // Allowed names are resolved to room objects once, before the loop.
      allowedObjs = theParam.GetTheAllowedUnits(allowedUnits);
      LegacyArray<RoomObj> objsToBeIgnored = new LegacyArray<RoomObj>();

      while (!theParam.CollisionFree(posX, posY, varZCoord, unitWidth, unitDepth, unitHeight, orientation, objsToBeIgnored, collidingObjs)) {
        // A colliding object outside the allowed list rejects the placement unless the user
        // agrees. A refusal only changes the returned value; the loop still runs until a
        // collision-free height is found.
        if (gClashDetection && !theParam.UnitsAllowed(collidingObjs, allowedObjs)) {
          if (gkShowClashDialogue) {
            if (!theParam.AddAnyWay(decorName, collidingObjs)) {
              continueOn = false;
            }
          } else {
            continueOn = false;
          }
        }
        varZCoord = theParam.FindTopSurface(collidingObjs);
        // The list is emptied so the next test collects only the objects hit at the new height.
        collidingObjs.EmptyArray();
      }
      return continueOn;
    }

    /// <summary>
    /// Resolves each allowed name to a room object through TRoom_GetUnitBasedOnName and keeps it
    /// only when its UnitName matches exactly. At most one object is kept per name, which is enough
    /// because UnitsAllowed compares by name.
    /// </summary>
    public static LegacyArray<RoomObj> GetTheAllowedUnits(this Room theParam, LegacyArray<String> theAllowedUnitNames) {
      LegacyArray<RoomObj> allowedObjectsFound = new LegacyArray<RoomObj>();
      int allowedUnitsCount = theAllowedUnitNames.Count();
      if (allowedUnitsCount > 0) {
        for (int currUnitIndex = 1; currUnitIndex <= allowedUnitsCount; currUnitIndex++) {
          RoomObj likeObj = theParam.TRoom_GetUnitBasedOnName(theAllowedUnitNames[currUnitIndex]);
          if ((likeObj != null) && (likeObj.UnitName == theAllowedUnitNames[currUnitIndex])) {
            allowedObjectsFound.AddItem(likeObj);
          }
        }
      }

      return allowedObjectsFound;
    }

    /// <summary>
    /// Returns true only when every non-null colliding object is not a room object and shares its
    /// UnitName with some allowed object. An empty colliding list gives true. An empty allowed list
    /// gives false as soon as one non-room object collides, and the loop stops at the first
    /// disallowed object.
    /// </summary>
    public static bool UnitsAllowed(this Room theParam, LegacyArray<RoomObj> collidingObjects, LegacyArray<RoomObj> allowedObjs) {
      bool allAllowed = true;

      int numOfCollidingObjs = collidingObjects.Count();
      if (numOfCollidingObjs > 0) {
        for (int currObjIndex = 1; currObjIndex <= numOfCollidingObjs && allAllowed; currObjIndex++) {
          RoomObj currObj = collidingObjects[currObjIndex];
          if (currObj != null) {
            if (currObj.IsRoomObject() == false) {
              bool objAllowed = false;
              int numOfAllowedObjs = allowedObjs.Count();
              if (numOfAllowedObjs > 0) {
                for (int currAllowedObjIndex = 1; currAllowedObjIndex <= numOfAllowedObjs; currAllowedObjIndex++) {
                  RoomObj currAllowedObj = allowedObjs[currAllowedObjIndex];
                  if (currAllowedObj != null) {
                    String collidingObjName = currObj.UnitName;
                    String allowedObjName = currAllowedObj.UnitName;
                    if (collidingObjName == allowedObjName) {
                      objAllowed = true;
                    }
                  }
                }
              }
              allAllowed = allAllowed && objAllowed;
            } else {
              allAllowed = false; // Can't be allowed to add 'clash' && allow adding object.
            }
          }
        }
      }

      return allAllowed;
    }

    /// <summary>
    /// Returns the greatest top height, ObjectPos.Z plus Sizes.Z, among the objects. The value
    /// starts at 0, so an empty list or tops below zero give 0.
    /// </summary>
    public static Distance FindTopSurface(this Room theParam, LegacyArray<RoomObj> objectsToBeUsed) {
      Distance returnedVal = new Distance(0);
      int numOfObjsToBeUsed = objectsToBeUsed.Count();
      if (numOfObjsToBeUsed > 0) {
        for (int currObjIndex = 1; currObjIndex <= numOfObjsToBeUsed; currObjIndex++) {
          RoomObj currObj = objectsToBeUsed[currObjIndex];
          if (currObj != null) {
            Distance currThickness = new Distance(0);
            Distance currZCoord = new Distance(0);
            currThickness = currObj.Sizes.Z;
            currZCoord = currObj.ObjectPos.Z + currThickness;
            if (currZCoord > returnedVal) {
              returnedVal = currZCoord;
            }
          }
        }
      }
      return returnedVal;
    }

    /// <summary>
    /// Height is the object's base height plus the configured offset; an object at 0 with ZCoord
    /// 720 gives 720.
    /// </summary>
    public static bool CalculateCoordPos(this Room theParam, RoomObj currObj, Distance zCoordOffset, ref Distance varZCoord) {
      Distance objZCoord = currObj.ObjectPos.Z;
      varZCoord = zCoordOffset + objZCoord;
      return true;
    }

    /// <summary>
    /// Splits the object's height evenly into numOfShelves and places the decor 15 mm above the
    /// start of the chosen shelf. For a height of 900, 3 shelves and shelf 2, the offset is 300, so
    /// Z is the base plus 300 plus 15 mm.
    /// </summary>
    public static bool CalculateShelfPos(this Room theParam, RoomObj currObj, int numOfShelves, int shelfNumToUse, ref Distance varZCoord) {
      bool errorOccured = false;
      // Shelf numbers outside 1..numOfShelves return false and leave varZCoord unchanged. A shelf
      // count of 0 always fails here, so the division is never by zero.
      if ((shelfNumToUse <= numOfShelves) && (shelfNumToUse >= 1)) {
        Distance availableHeight = currObj.Sizes.Z;
        Distance objZCoord = currObj.ObjectPos.Z;
        Distance vertOffset = new Distance(availableHeight / Convert.ToDouble(numOfShelves) * Convert.ToDouble(shelfNumToUse - 1));
        varZCoord = objZCoord + vertOffset + kDefaultShelfDepth;
        errorOccured = true;
      }

      return errorOccured;
    }

    /// <summary>
    /// Tests a rotated box against every room object and appends each clashing object to
    /// collidingObjects. Returns true when none clash.
    /// </summary>
    public static bool CollisionFree(this Room theParam, Distance startXCoord, Distance startYCoord, Distance startZCoord, Distance xSize, Distance ySize, Distance zSize, double orientation, LegacyArray<RoomObj> allowedInside, LegacyArray<RoomObj> collidingObjects) {
      double cosOrient = orientation.Cos();
      double sinOrient = orientation.Sin();

      Distance xSizeMult = new Distance(xSize * cosOrient);
      Distance xSizeMultSin = new Distance(xSize * sinOrient);
      Distance ySizeMult = new Distance(ySize * cosOrient);
      Distance ySizeMultSin = new Distance(ySize * sinOrient);

      Distance x1Coord = new Distance(startXCoord);
      Distance y1Coord = new Distance(startYCoord);
      // Corners go start, along the width, opposite, along the depth. At orientation 0, start (0,
      // 0) and size 600 by 300 give (0, 0), (600, 0), (600, 300), (0, 300).
      Distance x2Coord = new Distance(startXCoord + xSizeMult);
      Distance y2Coord = new Distance(startYCoord + xSizeMultSin);
      Distance x3Coord = new Distance(startXCoord + xSizeMult - ySizeMultSin);
      Distance y3Coord = new Distance(startYCoord + ySizeMult + xSizeMultSin);
      Distance x4Coord = new Distance(startXCoord - ySizeMultSin);
      Distance y4Coord = new Distance(startYCoord + ySizeMult);

      Distance zfloor = new Distance(startZCoord);
      Distance zceiling = new Distance(startZCoord + zSize);

      LegacyArray<Distance> xCoordsFirstArea = new LegacyArray<Distance>(4);
      LegacyArray<Distance> yCoordsFirstArea = new LegacyArray<Distance>(4);
      xCoordsFirstArea[1] = x1Coord;
      xCoordsFirstArea[2] = x2Coord;
      xCoordsFirstArea[3] = x3Coord;
      xCoordsFirstArea[4] = x4Coord;
      yCoordsFirstArea[1] = y1Coord;
      yCoordsFirstArea[2] = y2Coord;
      yCoordsFirstArea[3] = y3Coord;
      yCoordsFirstArea[4] = y4Coord;

      bool pClash = false;
      // Objects are visited from last to first.
      int currObjIndex = theParam.CountObjects();
      for (; currObjIndex > 0; currObjIndex--) {
        RoomObj currObj = theParam.GetNthObject(currObjIndex);
        if (currObj != null) {
          /* We currently will call points as referring to x/y distance lists
          that are contiguous. That way point 1 would be set at x1/y1, point 2
          would be x2/y2, etc.*/
          System.Collections.Generic.List<Distance> objXCoords = currObj.BoundingPoints.X;
          System.Collections.Generic.List<Distance> objYCoords = currObj.BoundingPoints.Y;
          System.Collections.Generic.List<Distance> objZCoords = currObj.BoundingPoints.Z;

          // Objects with fewer than four X/Y bounding points or five Z values are skipped. Z value
          // 0 is taken as the bottom and Z value 4 as the top.
          if ((objXCoords.Count >= 4) && (objYCoords.Count >= 4) && (objZCoords.Count >= 5)) {
            Distance currObjXCoord1 = new Distance(objXCoords[0]);
            Distance currObjYCoord1 = new Distance(objYCoords[0]);
            Distance currObjXCoord2 = new Distance(objXCoords[1]);
            Distance currObjYCoord2 = new Distance(objYCoords[1]);
            Distance currObjXCoord4 = new Distance(objXCoords[3]);
            Distance currObjYCoord4 = new Distance(objYCoords[3]);
            Distance currObjXCoord3 = new Distance(objXCoords[2]);
            Distance currObjYCoord3 = new Distance(objYCoords[2]);
            Distance currObjZCoordLow = new Distance(objZCoords[0]);
            Distance currObjZCoordHigh = new Distance(objZCoords[4]);

            LegacyArray<Distance> xCoordsSecArea = new LegacyArray<Distance>(4);
            LegacyArray<Distance> yCoordsSecArea = new LegacyArray<Distance>(4);

            xCoordsSecArea[1] = currObjXCoord1;
            xCoordsSecArea[2] = currObjXCoord2;
            xCoordsSecArea[3] = currObjXCoord4;
            xCoordsSecArea[4] = currObjXCoord3;
            yCoordsSecArea[1] = currObjYCoord1;
            yCoordsSecArea[2] = currObjYCoord2;
            yCoordsSecArea[3] = currObjYCoord4;
            yCoordsSecArea[4] = currObjYCoord3;

            bool innerPClash = false;

            // First test: any object corner inside the box's footprint, sides included, with a
            // height overlap is a clash.
            innerPClash = theParam.CheckForCollisions(xCoordsFirstArea, yCoordsFirstArea, zfloor, zceiling, xCoordsSecArea, yCoordsSecArea, currObjZCoordLow, currObjZCoordHigh, true, false, false);

            if (!innerPClash) {
              LegacyArray<RoomObj> currObjArray = new LegacyArray<RoomObj>();
              currObjArray.AddItem(currObj);
              // If the first test finds nothing, the box's corners are tested against the object's
              // footprint. For objects in allowedInside the contained mode is used, so a box lying
              // wholly inside such an object is not a clash.
              if (theParam.UnitsAllowed(currObjArray, allowedInside) && !innerPClash) {
                innerPClash = theParam.CheckForCollisions(xCoordsSecArea, yCoordsSecArea, currObjZCoordLow, currObjZCoordHigh, xCoordsFirstArea, yCoordsFirstArea, zfloor, zceiling, false, false, true);
              } else {
                innerPClash = theParam.CheckForCollisions(xCoordsSecArea, yCoordsSecArea, currObjZCoordLow, currObjZCoordHigh, xCoordsFirstArea, yCoordsFirstArea, zfloor, zceiling, false, false, false);
              }
            }

            if (innerPClash) {
              pClash = innerPClash;
              collidingObjects.AddItem(currObj);
            }
          }
        }
      }
      return (!pClash);
    }

    /// <summary>
    /// Two-phase overlap test between quadrilateral footprints with height bands. Phase one checks
    /// whether the second area's corners fall inside the first area's footprint and compares
    /// heights; phase two checks edge crossings when the heights overlap. Returns true for a clash.
    /// </summary>
    public static bool CheckForCollisions(this Room theParam, LegacyArray<Distance> xCoordsFirstArea, LegacyArray<Distance> yCoordsFirstArea, Distance lowerZCoordFirstArea, Distance upperZCoordFirstArea, LegacyArray<Distance> xCoordsSecArea, LegacyArray<Distance> yCoordsSecArea, Distance lowerZCoordSecArea, Distance upperZCoordSecArea, bool includeSides, bool includeTopAndBottom, bool contained) {
      bool allBelow = false;
      bool allAbove = false;
      bool pClash = false;

      int fisrtAreaPoint = 4;
      // Slots 1 to 4 mark corners whose lower height lies inside the first band, and slots 5 to 8
      // corners whose upper height does, indexed by corner number.
      LegacyArray<bool> contPts = new LegacyArray<bool>(8);
      contPts[1] = false;
      contPts[2] = false;
      contPts[3] = false;
      contPts[4] = false;
      contPts[5] = false;
      contPts[6] = false;
      contPts[7] = false;
      contPts[8] = false;

      // Corners are tested from 4 down to 1. In contained mode the loop goes on after a clash so
      // every slot can be marked.
      for (; (fisrtAreaPoint > 0) && (!pClash || contained); fisrtAreaPoint--) {
        // The footprint test uses the first area's points 1, 2 and 3 as consecutive corners of a
        // parallelogram.
        if (theParam.ContainedInParallelogram(xCoordsFirstArea[1], yCoordsFirstArea[1], xCoordsFirstArea[2], yCoordsFirstArea[2], xCoordsFirstArea[3], yCoordsFirstArea[3], xCoordsSecArea[fisrtAreaPoint], yCoordsSecArea[fisrtAreaPoint], includeSides)) {
          if (includeTopAndBottom) {
            // With top and bottom included, the tolerance widens the band, so touching faces count
            // as overlap.
            if (lowerZCoordSecArea - kRoundingErrorDist < lowerZCoordFirstArea) {
              if (allAbove) {
                pClash = true;
              }
              allBelow = true;
            } else if (lowerZCoordSecArea - kRoundingErrorDist > upperZCoordFirstArea) {
              // Seeing a height below and then above the band (or the reverse) means the second
              // box passes right through the first, which is a clash.
              if (allBelow) {
                pClash = true;
              }
              allAbove = true;
            } else {
              pClash = true;
              contPts[fisrtAreaPoint] = true;
            }

            if (upperZCoordSecArea + kRoundingErrorDist < lowerZCoordFirstArea) {
              if (allAbove) {
                pClash = true;
              }
              allBelow = true;
            } else if (upperZCoordSecArea + kRoundingErrorDist > upperZCoordFirstArea) {
              if (allBelow) {
                pClash = true;
              }
              allAbove = true;
            } else {
              pClash = true;
              contPts[fisrtAreaPoint + 4] = true;
            }
          } else {
            // Without top and bottom, the tolerance narrows the band, so resting faces are not a
            // clash. For a first band 0 to 900, a second lower height of 899.5 plus 1 mm reaches
            // 900 and counts as above.
            if (lowerZCoordSecArea + kRoundingErrorDist <= lowerZCoordFirstArea) {
              if (allAbove) {
                pClash = true;
              }
              allBelow = true;
            } else if (lowerZCoordSecArea + kRoundingErrorDist >= upperZCoordFirstArea) {
              if (allBelow) {
                pClash = true;
              }
              allAbove = true;
            } else {
              pClash = true;
              contPts[fisrtAreaPoint] = true;
            }


            if (upperZCoordSecArea - kRoundingErrorDist <= lowerZCoordFirstArea) {
              if (allAbove) {
                pClash = true;
              }
              allBelow = true;
            } else if (upperZCoordSecArea - kRoundingErrorDist >= upperZCoordFirstArea) {
              if (allBelow) {
                pClash = true;
              }
              allAbove = true;
            } else {
              pClash = true;
              contPts[fisrtAreaPoint + 4] = true;
            }
          }
        }
      }

      // All eight slots marked means every corner, top and bottom, lies strictly within the first
      // area, which contained mode reports as no clash.
      if (contained && contPts[1] && contPts[2] && contPts[3] && contPts[4] && contPts[5] && contPts[6] && contPts[7] && contPts[8]) {
        return false;
      }

      // Phase two runs when no corner was inside, but only if the second area's lower or upper
      // height falls within the first band. The bounds are inclusive when top and bottom are
      // included and strict otherwise.
      if (!pClash) {
        bool heightDifference = false;
        if (includeTopAndBottom) {
          if ((((lowerZCoordSecArea >= lowerZCoordFirstArea) && (lowerZCoordSecArea <= upperZCoordFirstArea)) || ((upperZCoordSecArea >= lowerZCoordFirstArea) && (upperZCoordSecArea <= upperZCoordFirstArea)))) {
            heightDifference = true;
          }
        } else if ((((lowerZCoordSecArea > lowerZCoordFirstArea) && (lowerZCoordSecArea < upperZCoordFirstArea)) || ((upperZCoordSecArea > lowerZCoordFirstArea) && (upperZCoordSecArea < upperZCoordFirstArea)))) {
          heightDifference = true;
        }

        if (heightDifference) {
          // Edge i runs from point i to point i+1, and edge 4 runs from point 4 back to point 1.
          LegacyArray<Distance> secAreaXCoordStarts = new LegacyArray<Distance>(4);
          LegacyArray<Distance> secAreaYCoordStarts = new LegacyArray<Distance>(4);
          LegacyArray<Distance> secAreaXCoordEnds = new LegacyArray<Distance>(4);
          LegacyArray<Distance> secAreaYCoordEnds = new LegacyArray<Distance>(4);
          secAreaXCoordStarts[1] = xCoordsSecArea[1];
          secAreaXCoordStarts[2] = xCoordsSecArea[2];
          secAreaXCoordStarts[3] = xCoordsSecArea[3];
          secAreaXCoordStarts[4] = xCoordsSecArea[4];
          secAreaYCoordStarts[1] = yCoordsSecArea[1];
          secAreaYCoordStarts[2] = yCoordsSecArea[2];
          secAreaYCoordStarts[3] = yCoordsSecArea[3];
          secAreaYCoordStarts[4] = yCoordsSecArea[4];
          secAreaXCoordEnds[1] = xCoordsSecArea[2];
          secAreaXCoordEnds[2] = xCoordsSecArea[3];
          secAreaXCoordEnds[3] = xCoordsSecArea[4];
          secAreaXCoordEnds[4] = xCoordsSecArea[1];
          secAreaYCoordEnds[1] = yCoordsSecArea[2];
          secAreaYCoordEnds[2] = yCoordsSecArea[3];
          secAreaYCoordEnds[3] = yCoordsSecArea[4];
          secAreaYCoordEnds[4] = yCoordsSecArea[1];

          LegacyArray<Distance> firstAreaXCoordStarts = new LegacyArray<Distance>(4);
          LegacyArray<Distance> firstAreaYCoordStarts = new LegacyArray<Distance>(4);
          LegacyArray<Distance> firstAreaXCoordEnds = new LegacyArray<Distance>(4);
          LegacyArray<Distance> firstAreaYCoordEnds = new LegacyArray<Distance>(4);
          firstAreaXCoordStarts[1] = xCoordsFirstArea[1];
          firstAreaXCoordStarts[2] = xCoordsFirstArea[2];
          firstAreaXCoordStarts[3] = xCoordsFirstArea[3];
          firstAreaXCoordStarts[4] = xCoordsFirstArea[4];
          firstAreaYCoordStarts[1] = yCoordsFirstArea[1];
          firstAreaYCoordStarts[2] = yCoordsFirstArea[2];
          firstAreaYCoordStarts[3] = yCoordsFirstArea[3];
          firstAreaYCoordStarts[4] = yCoordsFirstArea[4];
          firstAreaXCoordEnds[1] = xCoordsFirstArea[2];
          firstAreaXCoordEnds[2] = xCoordsFirstArea[3];
          firstAreaXCoordEnds[3] = xCoordsFirstArea[4];
          firstAreaXCoordEnds[4] = xCoordsFirstArea[1];
          firstAreaYCoordEnds[1] = yCoordsFirstArea[2];
          firstAreaYCoordEnds[2] = yCoordsFirstArea[3];
          firstAreaYCoordEnds[3] = yCoordsFirstArea[4];
          firstAreaYCoordEnds[4] = yCoordsFirstArea[1];

          // Every edge of the first area is tested against every edge of the second, and the first
          // crossing ends both loops. includeSides decides whether touching at segment ends
          // counts.
          for (int currIndex1 = 4; (currIndex1 > 0) && !pClash; currIndex1--) {
            for (int currIndex2 = 4; (currIndex2 > 0) && !pClash; currIndex2--) {
              Distance throwAway1 = new Distance();
              Distance throwAway2 = new Distance();
              if (theParam.GetIntersectionPoint(firstAreaXCoordStarts[currIndex1], firstAreaYCoordStarts[currIndex1], firstAreaXCoordEnds[currIndex1], firstAreaYCoordEnds[currIndex1], secAreaXCoordStarts[currIndex2], secAreaYCoordStarts[currIndex2], secAreaXCoordEnds[currIndex2], secAreaYCoordEnds[currIndex2], throwAway1, throwAway2, includeSides)) {
                pClash = true;
              }
            }
          }

        }
      }
      return pClash;
    }

    /// <summary>
    /// Tests whether a point lies in the parallelogram with corners p1, p2, p3 and p4, where p4 =
    /// p3 - (p2 - p1). Each test is the dot product of the point's offset from a corner with the
    /// edge leaving that corner, and the four tests confine the point between both pairs of
    /// opposite sides of the rectangle footprints used here.
    /// </summary>
    public static bool ContainedInParallelogram(this Room theParam, Distance pointOneX, Distance pointOneY, Distance pointTwoX, Distance pointTwoY, Distance pointThreeX, Distance pointThreeY, Distance pointToContainX, Distance pointToContainY, bool includeSides) {
      Distance vector1X = new Distance(pointTwoX - pointOneX);
      Distance vector1Y = new Distance(pointTwoY - pointOneY);
      Distance vector2X = new Distance(pointThreeX - pointTwoX);
      Distance vector2Y = new Distance(pointThreeY - pointTwoY);

      // A zero-length edge gives no area, so the point is reported outside.
      if ((vector1X.Value.Abs() <= kRoundingErrorJustif && vector1Y.Value.Abs() <= kRoundingErrorJustif) || (vector2X.Value.Abs() <= kRoundingErrorJustif && vector2Y.Value.Abs() <= kRoundingErrorJustif)) {
        return false;
      }

      Distance vector3X = new Distance(-vector1X);
      Distance vector3Y = new Distance(-vector1Y);
      Distance vector4X = new Distance(-vector2X);
      Distance vector4Y = new Distance(-vector2Y);
      Distance pointThreeNewCornA = new Distance(pointThreeX + vector3X);
      Distance pointThreeNewCornB = new Distance(pointThreeY + vector3Y);
      Distance distFromPoint1X = new Distance(pointToContainX - pointOneX);
      Distance distFromPoint1Y = new Distance(pointToContainY - pointOneY);
      Distance distFromPoint2X = new Distance(pointToContainX - pointTwoX);
      Distance distFromPoint2Y = new Distance(pointToContainY - pointTwoY);
      Distance distFromPoint3X = new Distance(pointToContainX - pointThreeX);
      Distance distFromPoint3Y = new Distance(pointToContainY - pointThreeY);
      Distance distFromPoint4X = new Distance(pointToContainX - pointThreeNewCornA);
      Distance distFromPoint4Y = new Distance(pointToContainY - pointThreeNewCornB);
      bool goodResult = true;

      // With corners (0, 0), (600, 0), (600, 300), point (300, 150) gives products 180000, 45000,
      // 180000 and 45000, all non-negative, so it is inside. Point (700, 150) gives -60000 at p3,
      // so it is outside.
      if (includeSides) {
        if (!((distFromPoint1X.Value * vector1X.Value + distFromPoint1Y.Value * vector1Y.Value) >= (-kRoundingErrorJustif))) {
          goodResult = false;
        }
        if (!((distFromPoint2X.Value * vector2X.Value + distFromPoint2Y.Value * vector2Y.Value) >= (-kRoundingErrorJustif))) {
          goodResult = false;
        }
        if (!((distFromPoint3X.Value * vector3X.Value + distFromPoint3Y.Value * vector3Y.Value) >= (-kRoundingErrorJustif))) {
          goodResult = false;
        }
        if (!((distFromPoint4X.Value * vector4X.Value + distFromPoint4Y.Value * vector4Y.Value) >= (-kRoundingErrorJustif))) {
          goodResult = false;
        }
      } else {
        // Without sides, each product must exceed the tolerance, so points on an edge are outside.
        if (!((distFromPoint1X.Value * vector1X.Value + distFromPoint1Y.Value * vector1Y.Value) > kRoundingErrorJustif)) {
          goodResult = false;
        }
        if (!((distFromPoint2X.Value * vector2X.Value + distFromPoint2Y.Value * vector2Y.Value) > kRoundingErrorJustif)) {
          goodResult = false;
        }
        if (!((distFromPoint3X.Value * vector3X.Value + distFromPoint3Y.Value * vector3Y.Value) > kRoundingErrorJustif)) {
          goodResult = false;
        }
        if (!((distFromPoint4X.Value * vector4X.Value + distFromPoint4Y.Value * vector4Y.Value) > kRoundingErrorJustif)) {
          goodResult = false;
        }
      }
      return goodResult;
    }

    /// <summary>
    /// Finds where the lines through two segments meet, from slope and y-intercept, and returns
    /// true when that point lies on both segments. The point is computed into the parameters for
    /// the range checks; only the boolean reaches the caller.
    /// </summary>
    public static bool GetIntersectionPoint(this Room theParam, Distance xCoordStart1, Distance yCoordStart1, Distance xCoordEnd1, Distance yCoordEnd1, Distance xCoordStart2, Distance yCoordStart2, Distance xCoordEnd2, Distance yCoordEnd2, Distance xCoordInter, Distance yCoordInter, bool includeEnds) {

      // A segment whose ends coincide within tolerance cannot intersect anything here.
      if ((xCoordStart1 - xCoordEnd1).Value.Abs() <= kRoundingErrorJustif && (yCoordStart1 - yCoordEnd1).Value.Abs() <= kRoundingErrorJustif) {
        return false;
      }
      if ((xCoordStart2 - xCoordEnd2).Value.Abs() <= kRoundingErrorJustif && (yCoordStart2 - yCoordEnd2).Value.Abs() <= kRoundingErrorJustif) {
        return false;
      }

      bool firstVert = false; // This flags whether there is a first vertical slope.
      bool secondVert = false;
      double firstSlope = 0; // This would only be defined if it is not vertical.
      double secondSlope = 0;
      Distance firstYIntercept = new Distance(); // Only defined if !vertical.
      Distance secondYIntercept = new Distance();

      if ((xCoordEnd1 - xCoordStart1).Value.Abs() <= kRoundingErrorJustif) {
        firstVert = true;
      } else {
        // A segment whose x difference is within tolerance is treated as vertical and has no slope
        // or intercept.
        firstSlope = (yCoordStart1 - yCoordEnd1).Value / (xCoordStart1 - xCoordEnd1).Value;
        firstYIntercept = yCoordStart1 - xCoordStart1 * firstSlope;
      }

      if ((xCoordEnd2 - xCoordStart2).Value.Abs() <= kRoundingErrorJustif) {
        secondVert = true;
      } else {
        secondSlope = (yCoordStart2 - yCoordEnd2).Value / (xCoordStart2 - xCoordEnd2).Value;
        secondYIntercept = yCoordStart2 - xCoordStart2 * secondSlope;
      }

      // Parallel lines, both vertical or with exactly equal slopes, are reported as not
      // intersecting, including collinear overlaps.
      if (firstVert && secondVert) {
        return false;
      }

      if (!(firstVert || secondVert) && (firstSlope == secondSlope)) {
        return false;
      }

      if (firstVert) {
        xCoordInter = xCoordStart1;
        yCoordInter = (xCoordInter * secondSlope) + secondYIntercept;
      } else if (secondVert) {
        xCoordInter = xCoordStart2;
        yCoordInter = (xCoordInter * firstSlope) + firstYIntercept;
      } else {
        // Segments (0,0)-(10,10) and (0,10)-(10,0) have slopes 1 and -1 and intercepts 0 and 10,
        // so x = (10 - 0) / (1 + 1) = 5 and y = 5, which lies on both segments.
        xCoordInter = (secondYIntercept - firstYIntercept) / (firstSlope - secondSlope);
        yCoordInter = (xCoordInter * firstSlope) + firstYIntercept;
      }

      // The point is already on the line, so checking one coordinate against the first segment's
      // ends is enough: y, or x when the segment is horizontal. includeEnds decides whether the
      // endpoints themselves count.
      if (yCoordEnd1 > yCoordStart1) {
        if (includeEnds) {
          if (yCoordInter > yCoordEnd1) {
            return false;
          }

          if (yCoordInter < yCoordStart1) {
            return false;
          }
        } else {
          if (yCoordInter >= yCoordEnd1) {
            return false;
          }

          if (yCoordInter <= yCoordStart1) {
            return false;
          }
        }
      } else if (yCoordEnd1 < yCoordStart1) {
        if (includeEnds) {
          if (yCoordInter < yCoordEnd1) {
            return false;
          }

          if (yCoordInter > yCoordStart1) {
            return false;
          }
        } else {
          if (yCoordInter <= yCoordEnd1) {
            return false;
          }

          if (yCoordInter >= yCoordStart1) {
            return false;
          }
        }
      } else {
        if (xCoordEnd1 > xCoordStart1) {
          if (includeEnds) {
            if (xCoordInter > xCoordEnd1) {
              return false;
            }

            if (xCoordInter < xCoordStart1) {
              return false;
            }
          } else {
            if (xCoordInter >= xCoordEnd1) {
              return false;
            }

            if (xCoordInter <= xCoordStart1) {
              return false;
            }
          }
        } else {
          if (includeEnds) {
            if (xCoordInter < xCoordEnd1) {
              return false;
            }

            if (xCoordInter > xCoordStart1) {
              return false;
            }
          } else {
            if (xCoordInter <= xCoordEnd1) {
              return false;
            }
            if (xCoordInter >= xCoordStart1) {
              return false;
            }
          }
        }
      }

      // The same range check against the second segment's ends.
      if (yCoordEnd2 > yCoordStart2) {
        if (includeEnds) {
          if (yCoordInter > yCoordEnd2) {
            return false;
          }
          if (yCoordInter < yCoordStart2) {
            return false;
          }
        } else {
          if (yCoordInter >= yCoordEnd2) {
            return false;
          }
          if (yCoordInter <= yCoordStart2) {
            return false;
          }
        }
      } else if (yCoordEnd2 < yCoordStart2) {
        if (includeEnds) {
          if (yCoordInter < yCoordEnd2) {
            return false;
          }
          if (yCoordInter > yCoordStart2) {
            return false;
          }
        } else {
          if (yCoordInter <= yCoordEnd2) {
            return false;
          }
          if (yCoordInter >= yCoordStart2) {
            return false;
          }
        }
      } else {
        if (xCoordEnd2 > xCoordStart2) {
          if (includeEnds) {
            if (xCoordInter > xCoordEnd2) {
              return false;
            }
            if (xCoordInter < xCoordStart2) {
              return false;
            }
          } else {
            if (xCoordInter >= xCoordEnd2) {
              return false;
            }
            if (xCoordInter <= xCoordStart2) {
              return false;
            }
          }
        } else {
          if (includeEnds) {
            if (xCoordInter < xCoordEnd2) {
              return false;
            }
            if (xCoordInter > xCoordStart2) {
              return false;
            }
          } else {
            if (xCoordInter <= xCoordEnd2) {
              return false;
            }
            if (xCoordInter >= xCoordStart2) {
              return false;
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Shows a dialog naming the decor unit and listing each colliding object, then waits for Yes
    /// or No. Returns true only for Yes; Escape maps to No, Enter to Yes, and any other control hit
    /// keeps waiting.
    /// </summary>
    public static bool AddAnyWay(this Room theParam, String mainObjName, LegacyArray<RoomObj> collidingObjects) {
      bool retBool = false;
      UserDialog collisionDialog = theParam.GetSystem().CreateUserDialog(GetString(gkAddAnyWayDialogTitleID));
      int collisionDialogBase = collisionDialog.AddColumnToControlGroup(Constants.kuiBaseDialog, true, false);
      int messRow1 = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
      int messRow2 = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
      int messRow3 = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
      int messRow4 = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
      collisionDialog.AddLabel(messRow1, true, GetString(gkMainObjectPromptID) + mainObjName);
      collisionDialog.AddLabel(messRow2, true, GetString(gkAddAnyWayDialogMess1ID));
      collisionDialog.AddLabel(messRow3, true, GetString(gkAddAnyWayDialogMess2ID));
      collisionDialog.AddLabel(messRow4, true, GetString(gkAddAnyWayDialogMess3ID));
      int numColliders = collidingObjects.Count();
      for (int currObjIndex = 1; currObjIndex <= numColliders; currObjIndex++) {
        // Entries come from CollisionFree or CalculateAbovePos, which append only non-null
        // objects.
        String currCollisionName = collidingObjects[currObjIndex].UnitName;
        int currCollisionNameRow = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
        collisionDialog.AddLabel(currCollisionNameRow, true, kColObjectNameIndent + currCollisionName);
      }
      int buttonRow = collisionDialog.AddRowToControlGroup(collisionDialogBase, true, false);
      int yesButton = collisionDialog.AddPushButton(buttonRow, true, GetString(gkYesButtNameID));
      int noButton = collisionDialog.AddPushButton(buttonRow, true, GetString(gkNoButtNameID));
      collisionDialog.SetEscapeButton(noButton);
      collisionDialog.SetDefaultButton(yesButton);
      collisionDialog.Open();
      bool proceed = false;

      // Polls the dialog until one of the two buttons is pressed, then closes it.
      while (!proceed) {
        int currHit = collisionDialog.ControlHit();
        if (currHit == yesButton) {
          retBool = true;
          proceed = true;
        } else if (currHit == noButton) {
          proceed = true;
        }
      }
      collisionDialog.Close();
      return retBool;
    }

    /// <summary>
    /// Returns the second field after splitting on theDelimiter, with whitespace removed. "Width:
    /// 600-900" with "Width:" gives "600-900". The result is empty when the delimiter is absent,
    /// and callers read empty as "not given".
    /// </summary>
    public static String ParseValue(this String theParam, String theDelimiter) {
      String returnString = "";
      if (theParam.CountDelimitedFields(theDelimiter) > 1) {
        returnString = (theParam.NthDelimitedField(theDelimiter, 2)).DeWhiteSpace();
      }
      return returnString;
    }

    /// <summary>
    /// Inclusive range test on "start-end": 150, 100 and 200 are within "100-200", and 201 is not.
    /// Text without "-" gives false, and a bound that is not an integer makes Convert.ToInt32
    /// throw.
    /// </summary>
    public static bool IsWithinRange(this int theParam, String theRangeDefinition) {
      bool isWithinRange = false;
      if (theRangeDefinition.CountDelimitedFields(kMMNumRangeDelim) > 1) {
        int validMMNumStart = Convert.ToInt32(theRangeDefinition.NthDelimitedField(kMMNumRangeDelim, 1));
        int validMMNumEnd = Convert.ToInt32(theRangeDefinition.NthDelimitedField(kMMNumRangeDelim, 2));
        if ((theParam >= validMMNumStart) && (theParam <= validMMNumEnd)) {
          isWithinRange = true;
        }
      }
      return isWithinRange;
    }

    /// <summary>
    /// Compares by CatUniqueId only and stops at the first match by setting the counter to the
    /// count.
    /// </summary>
    public static bool CatRefArrayEntryExists(this CatRef theParam, LegacyArray<CatRef> theArray) {
      bool returnBool = false;
      int numOfCatRefs = theArray.Count();
      if (numOfCatRefs > 0) {
        for (int refCounter = 1; refCounter <= numOfCatRefs; refCounter++) {
          if (theArray[refCounter].CatUniqueId == theParam.CatUniqueId) {
            returnBool = true;
            refCounter = numOfCatRefs;
          }
        }
      }
      return returnBool;
    }

    public static int GetBaseIDFromCatRef(this CatRef theParam) {
      // This function returns 0 if there is no base catalogue.
      int retVal = 0;
      // A zero result is what AutoDresser and AddObjects use to fall back to the catalogue's own
      // unique ID.
      Catalogue catRefBaseCat = theParam.GetBaseCat();
      if (catRefBaseCat != null) {
        retVal = catRefBaseCat.CatalogueUniqueID;
      }
      return retVal;
    }

    /// <summary>
    /// Looks the name up in the reference's own catalogue, not its base catalogue.
    /// </summary>
    public static bool FindObjectInCatalogue(this CatRef theParam, String unitName) {
      bool returnedBool = false;
      Catalogue baseCat = theParam.GetCat();
      if ((baseCat != null) && (baseCat.GetUnit(unitName) != null)) {
        returnedBool = true;
      }
      return returnedBool;
    }

    public static bool CheckObjWidth(this RoomObj theParam, String conditionalWidthStatement) {
      Distance theObjWidth = theParam.Sizes.X;
      // The width value is rounded to the nearest integer by Convert.ToInt32 before the range
      // test, so 599.6 counts as 600 and passes "600-900".
      return IsWithinRange(Convert.ToInt32(theObjWidth.Value), conditionalWidthStatement);
    }

    /// <summary>
    /// Left-handed objects match only "Left" and right-handed objects only "Right"; an object that
    /// is neither never matches. Left-handedness is checked first.
    /// </summary>
    public static bool CheckObjHanding(this RoomObj theParam, String conditionalHandingStatement) {
      bool retBool = false;
      if (theParam.IsLeftHanded()) {
        if (conditionalHandingStatement == kLeftHanding) {
          retBool = true;
        }
      } else if (theParam.IsRightHanded() && (conditionalHandingStatement == kRightHanding)) {
        retBool = true;
      }
      return retBool;
    }

    /// <summary>
    /// Looks for the file in the user application data folder, then the script's folder, then the
    /// application folder. theParam is replaced with the last path tried even when the file is not
    /// found, so AutoDresser checks FileExists itself.
    /// </summary>
    public static bool FindTheScriptsFiles(ref String theParam) {
      bool fileFound = false;
      String filePath = System.IO.Path.Combine(kSystem.UserAppDataFolder, theParam);
      fileFound = filePath.FileExists();
      if (!fileFound) {
        filePath = System.IO.Path.Combine(kSystem.ScriptFileSpec.GetFilePath(), theParam);
        fileFound = filePath.FileExists();
      }
      if (!fileFound) {
        filePath = System.IO.Path.Combine(kSystem.ApplicationFolder, theParam);
        fileFound = filePath.FileExists();
      }
      theParam = filePath;
      return fileFound;
    }
  }
}
