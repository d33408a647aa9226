/*
 * Recomputes priced sub-items for room objects whose dimensions have changed since the last run.
 * ScriptMain stamps each object with a dimension signature in a general text entry, and when a
 * stored signature differs it sends the object through GetFunctionObjetVariable. That method
 * derives the poids string from the object's dimensions and general data (GetPoidsRoomObjVariable,
 * GetPoidsFormule), turns it into a three-character band inside an 11-character product code
 * (GetCodeDimension, GetCodeProduitRoomObj), and links units of that code from the catalogue found
 * by GetLocalIDCatEcoPart (AddLinkEcoPartOnUnit), with objects flagged as facades taking a
 * multi-link path (AddLinkEcoMobFacade). The methods share static state: gCatEcoPart must be set
 * by GetLocalIDCatEcoPart before any link is added, gCodeCategorie is set just before
 * GetPoidsFormule reads it, and gCreatedSubItems, reset at each ScriptMain start, records the
 * sub-items created in the run so later links keep them.
 */
using Fusion.Scripting;
using System;

namespace Zensania.Fusion.Scripting
{
    public class EcoTaxChangedEvent
    {
        /// <summary>
        /// Translation preferences replaced by LoadPrefTranslation on every ScriptMain call; while
        /// it is null GetPrefStr returns string.Empty instead of reading from it.
        /// </summary>
        private static PrefList gIniPrefsStrings = null;
        /// <summary>
        /// Builds the dimension signature stored on each object: X, Y and Z are each converted to
        /// gkEcoTaxChangeUnit and joined with underscores, so converted values 600, 560 and 720
        /// give "600_560_720". Converting first keeps the text the same whatever unit each Distance
        /// was held in.
        /// </summary>
        private static string GetAsString(XYZ<Distance> xyzValue) => xyzValue.X.GetDistanceAs(gkEcoTaxChangeUnit).DistanceValue.ToString() + "_" + xyzValue.Y.GetDistanceAs(gkEcoTaxChangeUnit).DistanceValue.ToString() + "_" + xyzValue.Z.GetDistanceAs(gkEcoTaxChangeUnit).DistanceValue.ToString();
        /// <summary>
        /// Entry point run on a room. It returns false only when a changed object is met and no
        /// catalogue reference of the room matches gkCatEcoPartID; that return ends the loop, so
        /// the objects after it are neither processed nor stamped. A failed translation load shows
        /// a message and still returns true without touching any object.
        /// </summary>
        [Main]
        public static bool ScriptMain(Room room)
        {
            // Plain concatenation, so UserPrefIniFolder has to end with a path separator for the
            // file to be found.
            var iniFileName = kSystem.UserPrefIniFolder + gIniFileName;
            // Starts an empty record of sub-items created in this run; AddLinkEcoPartOnUnit
            // deletes every other sub-item it finds, so refs from an earlier run must not survive
            // here.
            gCreatedSubItems = new LegacyArray<int>();
            // Everything below depends on the translation preferences; on failure no object is
            // stamped or linked.
            if (LoadPrefTranslation(ref iniFileName))
            {
                // Fills gCatSpecifiqueEcoMob, which IsCatSpecific reads during every unit lookup
                // below, so it has to run before the loop.
                LoadCatSpecifiques(room);
                foreach (RoomObj currentObj in room.RoomObjs)
                {
                    var dims = new XYZ<Distance>();
                    // The signature uses graphic dimensions, while the code and quantity
                    // calculations later read order dimensions through GetOrder.
                    currentObj.GetDimensions().GetGraphic(ref dims.X, ref dims.Y, ref dims.Z);
                    var generalDataBlock = currentObj.GetGeneralDataBlock();
                    var _object = currentObj.ObjectRef;
                    // An empty stored value means the object was never stamped: it is only
                    // stamped, with no links made. Only a non-empty value that differs from the
                    // current signature, such as "600_560_720" stored and "800_560_720" now,
                    // triggers recomputation.
                    if (generalDataBlock.GetGeneralTextValue(gkGenTextEcoTaxeChange) != ""
                        && generalDataBlock.GetGeneralTextValue(gkGenTextEcoTaxeChange) != GetAsString(dims))
                    {
                        // Looked up again for each changed object; besides the local ID it leaves
                        // gCatEcoPart on the matching catalogue, which AddLinkEcoPartOnUnit needs
                        // for its unit lookup.
                        var localIDcatEcoPart = GetLocalIDCatEcoPart(room);
                        if (localIDcatEcoPart == 0)
                        {
                            room.OK(GetPrefStr(gkTranslation, gkCatalogueNotPresentWarning));
                            return false;
                        }
                        else
                            GetFunctionObjetVariable(room, currentObj, localIDcatEcoPart);
                    }
                    // Stamps every object reached, changed or not and whatever warnings
                    // GetFunctionObjetVariable showed, so the next run reacts only to later
                    // dimension changes.
                    generalDataBlock.SetGeneralTextValue(gkGenTextEcoTaxeChange, GetAsString(dims));
                }
            }
            else
            {
                // Literal text, because the translated messages are exactly what failed to load.
                room.OK("Failed to load translation file " + gIniFileName + ".");
            }

            return true;
        }// end of ScriptMain

        /// <summary>
        /// Reads an entry of the given section from the translation preferences, passing 1, 1 as
        /// the last two arguments of GetPrefString; without loaded preferences it returns
        /// string.Empty.
        /// </summary>
        private static string GetPrefStr(string sSection, string sEntry)
        {
            string result = string.Empty;
            if (gIniPrefsStrings != null)
            {
                result = gIniPrefsStrings.GetPrefString(sSection, sEntry, 1, 1);
            }
            return result;
        }

        /// <summary>
        /// Replaces gIniPrefsStrings with a new PrefList before loading, so entries from a previous
        /// call are dropped; the result is whatever LoadPreferences reports. The ref parameter is
        /// only read.
        /// </summary>
        private static bool LoadPrefTranslation(ref string sFileName)
        {
            gIniPrefsStrings = new PrefList();
            if (gIniPrefsStrings.LoadPreferences(sFileName))
                return true;
            return false;

        }
        /// <summary>
        /// Scans the room's catalogue references, which are numbered from 1 to CountCatRefs, and
        /// returns the LocalCatId of the first whose catalogue has CatalogueUniqueID
        /// gkCatEcoPartID, or 0 when none does.
        /// </summary>
        public static int GetLocalIDCatEcoPart(Room _object)
        {
            int theResult = 0;
            int limit = _object.CountCatRefs();
            for (int i = 1; (i <= limit); i++)
            {
                CatRef cat = _object.GetCatRef(i);
                // Written on every pass; when a match is found the loop stops at once, so
                // gCatEcoPart keeps the matching catalogue for AddLinkEcoPartOnUnit.
                gCatEcoPart = cat.GetCat();
                if (gCatEcoPart != null && gCatEcoPart.CatalogueUniqueID == gkCatEcoPartID)
                {
                    theResult = cat.LocalCatId;
                    // Pushing i past limit ends the for loop after this pass, acting as a break.
                    i = limit + 1;
                }
            }

            return theResult;
        }
        /// <summary>
        /// Loads gIniFileEcoMob from the application folder into gIniPrefsCS and appends each
        /// integer listed under key gkCatID of section gkCatSpecifiques to gCatSpecifiqueEcoMob.
        /// Returns true when the file exists and loads, even if it lists no IDs.
        /// </summary>
        public static bool LoadCatSpecifiques(Room _object)
        {
            bool theResult = false;
            FileSpec iniFileCS = new FileSpec();
            string sFilePath = string.Empty;
            FileSpec appFolderFile = new FileSpec();

            appFolderFile = ((FileSpec)(kSystem.ApplicationFolder));
            // When the application folder is not found sFilePath stays empty, and Path.Combine
            // then returns the bare file name.
            if (appFolderFile.PathExists())
            {
                sFilePath = appFolderFile.FilePath;
            }

            iniFileCS.SetFullFileName(System.IO.Path.Combine(sFilePath, gIniFileEcoMob));
            if (iniFileCS.PathExists() && gIniPrefsCS.LoadPreferences(iniFileCS.ToString()))
            {
                theResult = true;
                // CountPrefValues and GetPrefInteger are both indexed from 1, so values 1 to
                // numPrefs are read in file order.
                int numPrefs = gIniPrefsCS.CountPrefValues(gkCatSpecifiques, gkCatID, 1);
                if (numPrefs > 0)
                {
                    int i = 1;
                    for (i = 1; i <= numPrefs; i++)
                    {
                        gCatSpecifiqueEcoMob.AddItem(gIniPrefsCS.GetPrefInteger(gkCatSpecifiques, gkCatID, i, 1));
                    }
                }
            }

            return theResult;
        }
        /// <summary>
        /// Links the sub-items for one changed object. An empty result from GetPoidsRoomObjVariable
        /// shows the weight warning and links nothing; a false result from GetCodeProduitRoomObj
        /// stops silently, as that method has already shown its own message. Always returns true.
        /// </summary>
        public static bool GetFunctionObjetVariable(Room _object, RoomObj roomObj, int localIDcatEcoPart)
        {
            string poidsRoomObj = string.Empty;
            poidsRoomObj = GetPoidsRoomObjVariable(_object, roomObj);
            if (poidsRoomObj != string.Empty)
            {
                string codeProduitUnit = string.Empty;
                bool isFacade = false;
                // isFacade can only become true inside GetCodeDimensionPlacard, which runs when
                // the object carries the gkChiffragPlac marker and its description matches
                // gkFacade or gkFacade2.
                if (GetCodeProduitRoomObj(_object, ref codeProduitUnit, roomObj, poidsRoomObj, ref isFacade))
                {
                    if (isFacade)
                    {
                        // The placard preferences are reloaded for each facade object; when the
                        // file cannot be loaded the warning names the file and nothing is linked.
                        if (LaunchIniFileDLTPlacard(_object))
                            AddLinkEcoMobFacade(_object, roomObj, codeProduitUnit, localIDcatEcoPart);
                        else
                            _object.OK(GetPrefStr(gkTranslation, gkIniFileLoadWarning) + gIniFilePlacardDLT);
                    }
                    else
                        AddLinkEcoPartOnUnit(_object, roomObj, codeProduitUnit, localIDcatEcoPart);
                }
            }
            else
            {
                _object.OK(GetPrefStr(gkTranslation, gkWeightWarning));
            }

            return true;
        }

        /// <summary>
        /// Linear search of gCatSpecifiqueEcoMob, indexed from 1, for numCatID; returns at the
        /// first match. The room argument is not read.
        /// </summary>
        public static bool IsCatSpecific(Room _object, int numCatID)
        {
            bool theResult = false;
            int i = 1;
            for (i = 1; (i <= gCatSpecifiqueEcoMob.Count()); i++)
            {
                if (gCatSpecifiqueEcoMob[i] == numCatID)
                {
                    theResult = true;
                    return theResult;
                }
            }

            return theResult;
        }

        /// <summary>
        /// Links sub-items for a facade object: one per unit of the gkGenTextNbVantauxFac count on
        /// the resolved unit, split between two product codes derived from codeProduitUnit. The
        /// number given the first code is the count of the object's DLT types that are listed for
        /// its catalogue in the placard preferences and whose entry description contains one of
        /// three words; the rest of the count gets the second code. Requires
        /// LaunchIniFileDLTPlacard to have loaded gIniDLTplacardPrefsPS. Returns false only when
        /// the unit substitution fails.
        /// </summary>
        public static bool AddLinkEcoMobFacade(Room _object, RoomObj roomObj, string codeProduitUnit, int localIDcatEcoPart)
        {
            Unit catUnit = (roomObj.GetCatUnit());
            if ((catUnit != null))
            {
                CatRef catRef = null;
                catRef = roomObj.GetObjectsCatRef();

                string orderCode = roomObj.OrderCode;
                string origUnitName = roomObj.UnitName;
                string origCatUnitname = catUnit.UnitName;
                string catUnitOrderCode = catUnit.OrderCode;

                // A different catalogue unit is used when the object's order code differs from its
                // catalogue unit's and that unit's order code starts with "~", or when
                // LookupPriceFlag is set. The same rule appears in GetDLTUsed,
                // GetCodeProduitRoomObj, GetCodeDimensionPlacard and GetPoidsRoomObjVariable.
                if ((((orderCode != catUnitOrderCode)
                            && (catUnitOrderCode.MidString(1, 1) == "~"))
                            || catUnit.LookupPriceFlag))
                {
                    Catalogue _nCat = null;
                    _nCat = catRef.GetCat();

                    int catID = _nCat.CatalogueUniqueID;
                    // Catalogues listed in gCatSpecifiqueEcoMob keep the object's original
                    // catalogue unit; the rest are looked up again by the object's own order code.
                    if (!IsCatSpecific(_object, catID))
                    {
                        // A failed lookup shows the contact-support message and aborts this method
                        // with false, linking nothing.
                        catUnit = _nCat.GetUnit(orderCode);
                        if ((catUnit != null))
                        {
                            string sDorderixName = catUnit.UnitName;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupport));
                            return false;
                        }
                    }
                }

                // Data is read from the possibly substituted catalogue unit, not from the room
                // object's own general data block.
                GenDataBlock genData = catUnit.GetGeneralDataBlock();
                if (genData != null)
                {
                    // The count is stored as text; Convert.ToInt32 throws FormatException on text
                    // that is not an integer.
                    int nbVantaux = Convert.ToInt32(genData.GetGeneralTextValue(gkGenTextNbVantauxFac));
                    double largeurVantail = 0D;
                    ObjectDimensions dimsUnit = roomObj.GetDimensions();
                    Distance pDimX = new Distance(0);
                    Distance pDimY = new Distance(0);
                    Distance pDimZ = new Distance(0);
                    // Order dimensions: X is the width used to split the count below, Y and Z are
                    // read but not used further.
                    dimsUnit.GetOrder(ref pDimX, ref pDimY, ref pDimZ);
                    double largeur = pDimX.DistanceValue;
                    double profondeur = pDimY.DistanceValue;
                    double hauteur = pDimZ.DistanceValue;
                    var currentUnits = Convert.ToInt32(pDimX.DistanceUnits);
                    // Only millimetres and centimetres are handled; a centimetre width is
                    // multiplied by 10, so 240 cm becomes 2400, and any other unit shows the
                    // contact-support message while processing goes on with the value as read.
                    if (currentUnits != (int)Distance.EUnit.MetricMM)
                    {
                        if (currentUnits == (int)Distance.EUnit.MetricCM)
                        {
                            largeur *= 10;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupportMM));
                        }
                    }

                    // Width per unit of the count: 2400 mm with a count of 3 gives 800; a count of
                    // 0 or 1 keeps the whole width.
                    if ((nbVantaux > 1))
                    {
                        largeurVantail = (largeur / Convert.ToDouble(nbVantaux));
                    }
                    else
                    {
                        largeurVantail = largeur;
                    }

                    int nbDLTTypes = 0;

                    DLTBlock obj_dlt = null;
                    obj_dlt = roomObj.GetObjectDLTBlockObj();
                    LegacyArray<int> roomObjDLTTypes = new LegacyArray<int>();
                    // Collects the DLT types used by the object's price tables, plus their
                    // dependent types, without duplicates.
                    GetDLTUsed(_object, roomObj, roomObjDLTTypes);

                    LegacyArray<int> dltTypes = new LegacyArray<int>();
                    int catID = catRef.CatUniqueId;
                    bool bFoundClientSec = false;
                    LegacyArray<string> DLTplacardPSections = new LegacyArray<string>();
                    // Sections of the placard preferences are named after catalogue unique IDs;
                    // the loop stops at the first section whose name equals this catalogue's ID as
                    // text.
                    DLTplacardPSections = gIniDLTplacardPrefsPS.GetPrefSections();
                    for (int i = 1; (i <= (DLTplacardPSections.Count())) && !bFoundClientSec; i = (i + 1))
                    {
                        if ((i <= DLTplacardPSections.Count())
                                    && (DLTplacardPSections[i] == Convert.ToString(catID)))
                        {
                            bFoundClientSec = true;
                            // Every integer under key gkDLTVantaux in that section is a DLT type
                            // counted toward the first code.
                            int numDLTVantauxPrefs = gIniDLTplacardPrefsPS.CountPrefValues(Convert.ToString(catID), gkDLTVantaux, 1);
                            int j = 1;
                            for (j = 1; (j <= numDLTVantauxPrefs); j = (j + 1))
                            {
                                dltTypes.AddItem(gIniDLTplacardPrefsPS.GetPrefInteger(Convert.ToString(catID), gkDLTVantaux, j, 1));
                            }

                        }
                    }
                    // Without any listed type nothing is linked, and the glass warning is shown
                    // only when no section for the catalogue exists; a section with no
                    // gkDLTVantaux values fails silently.
                    if (dltTypes.Count() > 0)
                    {
                        for (int i = 1; (i <= roomObjDLTTypes.Count()); i++)
                        {
                            // IsItemInIntegerArray returns a position from 1 upward, so a non-zero
                            // result means the type is listed.
                            if (IsItemInIntegerArray(dltTypes, roomObjDLTTypes[i]) != 0)
                            {
                                obj_dlt.GetDLTTypeDescription(roomObjDLTTypes[i]);
                                string dltEntryDescription = obj_dlt.GetDLTEntryDescription(roomObjDLTTypes[i]);
                                // Counted when splitting the entry description on "Verre",
                                // "Miroir" or "Mixte" yields more than one field, that is when the
                                // word occurs in it; each matching type adds 1.
                                if (dltEntryDescription.CountDelimitedFields("Verre") > 1
                                        || dltEntryDescription.CountDelimitedFields("Miroir") > 1
                                        || dltEntryDescription.CountDelimitedFields("Mixte") > 1)
                                {
                                    nbDLTTypes = (nbDLTTypes + 1);
                                }
                            }
                        }
                        string codeProduitUnitGlass16 = string.Empty;
                        string codeProduitUnitGlass4 = string.Empty;
                        // The two derived codes keep characters 1 to 7 and 11 of the 11-character
                        // code and replace the three-character dimension part in positions 8 to
                        // 10; any other length links nothing.
                        if ((codeProduitUnit.StringLength() == 11))
                        {
                            string code_1_7 = codeProduitUnit.MidString(1, 7);
                            string code_11 = codeProduitUnit.MidString(11, 1);

                            // Worked example: code "03017120000" at a per-unit width of 600 gives
                            // "03017120260" and "03017120250"; above 800 the parts become "027"
                            // and "026".
                            if ((largeurVantail <= 800))
                            {
                                codeProduitUnitGlass16 = code_1_7 + "026" + code_11;
                                codeProduitUnitGlass4 = code_1_7 + "025" + code_11;
                            }
                            else
                            {
                                codeProduitUnitGlass16 = code_1_7 + "027" + code_11;
                                codeProduitUnitGlass4 = code_1_7 + "026" + code_11;
                            }

                            if (nbDLTTypes > 0)
                            {
                                // Each call goes through AddLinkEcoPartOnUnit, which records its
                                // new sub-item in gCreatedSubItems, so repeated links in this
                                // method do not delete one another.
                                for (int i = 1; (i <= nbDLTTypes); i++)
                                {
                                    AddLinkEcoPartOnUnit(_object, roomObj, codeProduitUnitGlass16, localIDcatEcoPart);
                                }
                            }

                            int nbDLTTypes4Glass = 0;
                            // With a count of 3 and one matching type, one link uses the first
                            // code and two use the second; when matching types meet or exceed the
                            // count, the second code gets no link.
                            nbDLTTypes4Glass = (nbVantaux
                                        - nbDLTTypes);
                            if ((nbDLTTypes4Glass > 0))
                            {
                                for (int i = 1; (i <= nbDLTTypes4Glass); i++)
                                {
                                    AddLinkEcoPartOnUnit(_object, roomObj, codeProduitUnitGlass4, localIDcatEcoPart);
                                }
                            }
                        }
                    }
                    else
                        if (!bFoundClientSec)
                        _object.OK(GetPrefStr(gkTranslation, gkDLTGlassWarning) + gIniFilePlacardDLT);
                }
            }

            return true;
        }

        /// <summary>
        /// Appends to dltTypes every DLT type named by the basic, standard-stage, non-dated price
        /// tables of each series of the object's catalogue unit, each preceded by its dependent
        /// types, then removes duplicates. Returns false only when the unit substitution fails;
        /// when the object has no catalogue unit only the duplicate removal runs.
        /// </summary>
        public static bool GetDLTUsed(Room _object, RoomObj roomObj, LegacyArray<int> dltTypes)
        {
            Unit catUnit = (roomObj.GetCatUnit());
            if ((catUnit != null))
            {
                string orderCode = roomObj.OrderCode;
                string origUnitName = roomObj.UnitName;
                string origCatUnitname = catUnit.UnitName;
                string catUnitOrderCode = catUnit.OrderCode;

                // Same unit substitution as in AddLinkEcoMobFacade; the resolved unit is the one
                // whose series and price tables are read below.
                if ((((orderCode != catUnitOrderCode)
                            && (catUnitOrderCode.MidString(1, 1) == "~"))
                            || catUnit.LookupPriceFlag))
                {
                    var catRef = roomObj.GetObjectsCatRef();
                    Catalogue _nCat = null;
                    _nCat = catRef.GetCat();

                    int catID = _nCat.CatalogueUniqueID;
                    if (!IsCatSpecific(_object, catID))
                    {
                        catUnit = _nCat.GetUnit(orderCode);
                        if ((catUnit != null))
                        {
                            string sDorderixName = catUnit.UnitName;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupport));
                            return false;
                        }
                    }
                }
                CatRef objectsCatRef = null;
                objectsCatRef = roomObj.GetObjectsCatRef();
                if ((objectsCatRef != null))
                {
                    Catalogue pCat = null;
                    Catalogue pBaseCat = null;
                    pCat = objectsCatRef.GetCat();
                    pBaseCat = objectsCatRef.GetBaseCat();
                    // Both the catalogue and its base catalogue must be present, otherwise no type
                    // is collected.
                    if ((pCat != null)
                                && (pBaseCat != null))
                    {
                        // Only a starting value; each pass of the loop replaces it with the ID of
                        // the i-th series entry.
                        int nSeriesID = Constants.kcgDefaultSeriesID;
                        int nSeriesCount = catUnit.CountSeriesEntries();
                        for (int i = 1; (i <= nSeriesCount); i++)
                        {
                            nSeriesID = catUnit.GetNthSeriesEntryID(i);
#pragma warning disable CS0618
                            // Only the basic table type at the standard stage, without dated
                            // tables, is read for each series.
                            var _nTable = catUnit.GetPriceTables(nSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
#pragma warning restore CS0618
                            if ((_nTable != null))
                            {
                                int tableCount = _nTable.Count();
                                for (int j = 1; (j <= tableCount); j++)
                                {
                                    var _currentTable = _nTable.GetNthPriceTable(j);
                                    if ((_currentTable != null))
                                    {
                                        int dltType = _currentTable.DLTType;
                                        // A table with a single DLTType above 0 contributes that
                                        // type; otherwise its list of multiple types is read,
                                        // skipping entries that are 0 or below.
                                        if ((dltType > 0))
                                        {
                                            // Dependencies go in before the type itself; ordering
                                            // does not matter to callers, which only test
                                            // membership.
                                            GetDLTDependance(_object, roomObj, dltType, dltTypes);
                                            dltTypes.AddItem(dltType);
                                        }
                                        else
                                        {
                                            int typeCount = _currentTable.CountMultipleTypes();
                                            for (int k = 1; (k <= typeCount); k++)
                                            {
                                                int iDLTType = _currentTable.GetNthMultipleType(k);
                                                if ((iDLTType > 0))
                                                {
                                                    GetDLTDependance(_object, roomObj, iDLTType, dltTypes);
                                                    dltTypes.AddItem(iDLTType);
                                                }
                                            }

                                        }
                                    }
                                }

                            }
                        }

                    }
                }
            }

            // Shared dependencies and types repeated across series and tables are merged into
            // single entries.
            dltTypes.RemoveDuplicates();
            return true;
        }

        /// <summary>
        /// Appends each dependent type of DLT entry NumDLT in the object's DLT block to dltTypes. A
        /// missing block or entry adds nothing; always returns true.
        /// </summary>
        public static bool GetDLTDependance(Room _object, RoomObj roomObj, int NumDLT, LegacyArray<int> dltTypes)
        {
            DLTBlock objDLT = null;
            objDLT = roomObj.GetObjectDLTBlockObj();
            if ((objDLT != null))
            {
                DLTEntry objDLTEntry = null;
                objDLTEntry = objDLT.GetDLTEntry(NumDLT);
                if ((objDLTEntry != null))
                {
                    var dltDependancies = objDLTEntry.CountDependTypes();
                    for (int i = 1; (i <= dltDependancies); i++)
                    {
                        int iDLTDependanceEntry = objDLTEntry.GetNthDependType(i);
                        dltTypes.AddItem(iDLTDependanceEntry);
                    }

                }

            }

            return true;
        }

        /// <summary>
        /// Creates one sub-item of code codeProduitUnit from catalogue localIDcatEcoPart and links
        /// it to roomObj. Description, layer, price and VAT come from the unit of that code in
        /// gCatEcoPart, so GetLocalIDCatEcoPart must have set it; when that unit is not found they
        /// stay at their initial values. Before creating, it deletes every existing sub-item of
        /// roomObj that this run did not create. Always returns true.
        /// </summary>
        public static bool AddLinkEcoPartOnUnit(Room _object, RoomObj roomObj, string codeProduitUnit, int localIDcatEcoPart)
        {
            // recherche unité avec codeProduitUnit
            Unit obj_Cat_Unit = (gCatEcoPart.GetUnit(codeProduitUnit));
            string routingData = string.Empty;
            int numDrawingFile = 0;
            int numDrawingEntry = 0;
            string _nNewDescription = string.Empty;
            string _nNewLayer = string.Empty;
            double _nRetailPrice = 0;
            bool p_bPricesIncludeVatFlag = false;
            int vatCategory = 1;
            if ((obj_Cat_Unit != null))
            {
                routingData = obj_Cat_Unit.OrderCode;
                obj_Cat_Unit.GetDrawingNum(Constants.kcgDefaultSeriesID, ref numDrawingFile, ref numDrawingEntry);
                _nNewDescription = obj_Cat_Unit.GetDescriptionEx(Constants.kcgDefaultSeriesID, EDescriptionType.eDescriptionType_UnitNamePlusDescription);
                _nNewLayer = obj_Cat_Unit.DefaultLayerStr;
                var _nRetail_PT = obj_Cat_Unit.GetPriceTables(Constants.kcgDefaultSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
                if ((_nRetail_PT != null)
                            && (_nRetail_PT.Count() > 0))
                {
                    var _nCurrent_PT = (_nRetail_PT.GetNthPriceTable(1));
                    if ((_nCurrent_PT != null))
                    {
                        // Takes cell (1, 1) of the first price table and divides by 100; a cell of
                        // 1500 gives 15, which is multiplied by 100 again below, so 1500 is what
                        // reaches the setters.
                        _nRetailPrice = ((_nCurrent_PT.GetTablePrice(1, 1) / 100));
                        p_bPricesIncludeVatFlag = _nCurrent_PT.PricesIncludeVatFlag;
                        if (p_bPricesIncludeVatFlag)
                        {
                            // The unit's VAT category is used only when its prices include VAT;
                            // otherwise the default of 1 is kept but not applied.
                            vatCategory = obj_Cat_Unit.VatCat;
                        }
                    }
                }
            }

            // Clears sub-items left from earlier runs while keeping those created since ScriptMain
            // started, which lets AddLinkEcoMobFacade add several links to the same object.
            var currentSubItems = roomObj.GetSubItems();
            for (int i = 1; (i <= currentSubItems.Count); i++)
            {
                RoomObj subItem = null;
                // The sub-item list is indexed from 0, unlike the 1-based LegacyArray collections
                // used elsewhere in this class.
                subItem = currentSubItems[i - 1];
                if (subItem != null && IsItemInIntegerArray(gCreatedSubItems, subItem.ObjectRef) == 0)
                {
                    _object.DeleteRoomObject(subItem.ObjectRef);
                }
            }

            // All six distances are zero and the last argument is 0; the ref returned identifies
            // the new object for lookup and linking.
            int compRef = _object.CreateObject(localIDcatEcoPart, codeProduitUnit, new Distance(0), new Distance(0), new Distance(0), new Distance(0), new Distance(0), new Distance(0), 0D);
            // Recorded before the sub-item is checked, so even a ref that cannot be fetched is
            // kept off later deletion passes.
            gCreatedSubItems.AddItem(compRef);
            RoomObj theSubItem = null;
            theSubItem = _object.GetObjectByRef(compRef);
            if ((theSubItem != null))
            {
                theSubItem.SetDescription(_nNewDescription);
                theSubItem.SetReportCategory(EReportCategory.eReportCategory_ProductsOther);
                AppliqueCalque(_object, _nNewLayer, theSubItem);
                // For VAT-inclusive prices the retail price is set including VAT and the trade
                // price copied from the resulting RetailPrice; if the parent object uses another
                // VAT category, the sub-item switches to it and the trade price is copied again
                // from RetailPrice.
                if (p_bPricesIncludeVatFlag)
                {
                    theSubItem.SetVATCategory(vatCategory);
                    theSubItem.SetRetailIncVatPrice(Convert.ToInt32(_nRetailPrice * 100));
                    theSubItem.SetTradePrice(theSubItem.RetailPrice);
                    if ((roomObj.VATCategory != vatCategory))
                    {
                        theSubItem.SetVATCategory(roomObj.VATCategory);
                        theSubItem.SetTradePrice(theSubItem.RetailPrice);
                    }

                }
                else
                {
                    // Without VAT-inclusive prices, trade and retail get the same value and the
                    // VAT category always follows the parent object.
                    theSubItem.SetTradePrice(Convert.ToInt32(_nRetailPrice * 100));
                    theSubItem.SetRetailPrice(Convert.ToInt32(_nRetailPrice * 100));
                    theSubItem.SetVATCategory(roomObj.VATCategory);
                }

                // Linking happens only after the sub-item is fully set up, and only when it could
                // be fetched.
                roomObj.LinkSubItem(compRef);
            }
            else
            {
                // The message names the parent unit and the product code so the missing catalogue
                // entry can be identified.
                _object.OK(
                            ("Problème lien eco-mobilier sur objet \'"
                            + (roomObj.UnitName
                            + ("\' , veuillez contacter le support!" + (gkCR + ("(code produit " + (codeProduitUnit + " inexistant au niveau du catalogue eco-participation)")))))));
            }

            return true;
        }
        //CALQUES
        public static bool AppliqueCalque(Room _object, string nomCalque, RoomObj currentRoomObj)
        {
            // Looks for a layer named nomCalque by exact, case-sensitive comparison among the
            // room's layers, numbered from 1; the first match is used.
            bool bCalqueTrouve = false;
            int idCalque = 0;
            int maxIndex = _object.CountLayers();
            for (int index = 1; (index <= maxIndex); index++)
            {
                int iIdCalque = _object.GetNthLayerID(index);
                string pName = string.Empty;
                bool pDefaultLayer = false;
                ELayerType pLayerType = ELayerType.RoomDefault;
                if ((_object.GetLayerInfo(iIdCalque, ref pName, ref pDefaultLayer, ref pLayerType) && (pName == nomCalque)))
                {
                    bCalqueTrouve = true;
                    idCalque = iIdCalque;
                    index = maxIndex + 1;
                }
            }

            if (!bCalqueTrouve)
            {
                // A name not found creates a user-defined layer with it, so repeated calls with
                // the same name reuse the layer made by the first one.
                idCalque = _object.CreateUserDefinedLayer(nomCalque);
            }

            // The result is whatever SetObjectsLayer reports.
            return currentRoomObj.SetObjectsLayer(idCalque);
        }

        /// <summary>
        /// Loads gIniFilePlacardDLT from the application folder into gIniDLTplacardPrefsPS, falling
        /// back to the bare file name when the folder is not found. Returns true only when the file
        /// exists and loads; AddLinkEcoMobFacade reads the result.
        /// </summary>
        public static bool LaunchIniFileDLTPlacard(Room _object)
        {
            bool bFichierExiste = false;
            FileSpec iniFileDLT = new FileSpec();
            string sFilePath = string.Empty;
            FileSpec appFolderFile = new FileSpec();
            appFolderFile = ((FileSpec)(kSystem.ApplicationFolder));
            if (appFolderFile.PathExists())
            {
                sFilePath = appFolderFile.FilePath;
            }

            iniFileDLT.SetFullFileName(System.IO.Path.Combine(sFilePath, gIniFilePlacardDLT));
            if (iniFileDLT.PathExists() && gIniDLTplacardPrefsPS.LoadPreferences(iniFileDLT.ToString()))
            {
                bFichierExiste = true;
            }

            return bFichierExiste;
        }

        /// <summary>
        /// Builds the 11-character product code of the object into VARcodeProduitUnit from two-,
        /// three-, two-, three- and one-character parts and may set VARisFacade. Returns false when
        /// the unit substitution fails or when the code length is not 11 and a part has the wrong
        /// length, in which case one warning line per wrong part is shown.
        /// </summary>
        public static bool GetCodeProduitRoomObj(Room _object, ref string VARcodeProduitUnit, RoomObj roomObj, string poidsRoomObj, ref bool VARisFacade)
        {
            bool bContinue = true;
            Unit catUnit = (roomObj.GetCatUnit());
            if ((catUnit != null))
            {
                string orderCode = roomObj.OrderCode;
                string origUnitName = roomObj.UnitName;
                string origCatUnitname = catUnit.UnitName;
                string catUnitOrderCode = catUnit.OrderCode;

                if ((((orderCode != catUnitOrderCode)
                            && (catUnitOrderCode.MidString(1, 1) == "~"))
                            || catUnit.LookupPriceFlag))
                {
                    var catRef = roomObj.GetObjectsCatRef();
                    Catalogue _nCat = null;
                    _nCat = catRef.GetCat();

                    int catID = _nCat.CatalogueUniqueID;
                    if (!IsCatSpecific(_object, catID))
                    {
                        catUnit = _nCat.GetUnit(orderCode);
                        if ((catUnit != null))
                        {
                            string sDorderixName = catUnit.UnitName;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupport));
                            return false;
                        }
                    }
                }
            }

            // The code parts are read from the room object's general data block, not from its
            // catalogue unit.
            GenDataBlock genData = roomObj.GetGeneralDataBlock();
            if ((genData != null))
            {
                string theUnitName = roomObj.UnitName;
                string codeDimension = string.Empty;
                // Maps the poids string to its band; gkChiffragPlac maps to an empty code, which
                // selects the width-based branch below.
                codeDimension = GetCodeDimension(poidsRoomObj);
                string codeCatElement = genData.GetGeneralTextValue(gkGenTextCodeCategorie);
                string codeTypeProduit = genData.GetGeneralTextValue(gkGenTextTypeProduit);
                string codeMateriau = genData.GetGeneralTextValue(gkGenTextCodeMateriau);
                string codeConception = genData.GetGeneralTextValue(gkGenTextCodeConception);
                var codeProduitFab = genData.GetGeneralTextValue(gkGenTextCodePdtFab);
                // The placard branch runs only for objects that SetGTPoidsObj marked with
                // gkChiffragPlac; it can return "000" and set VARisFacade.
                if (codeDimension == string.Empty)
                {
                    GenDataBlock pGeneralData = roomObj.GetGeneralDataBlock();
                    if (pGeneralData != null)
                    {
                        if (pGeneralData.GetGeneralTextValue(gkObjGenDataIDPoidsUnit) == gkChiffragPlac)
                        {
                            codeDimension = GetCodeDimensionPlacard(_object, roomObj, ref VARisFacade);
                        }
                    }
                }

                // Order of parts is category, product type, material, dimension, conception; "03"
                // + "017" + "12" + "000" + "0" gives "03017120000".
                VARcodeProduitUnit = (codeCatElement
                            + (codeTypeProduit + (codeMateriau + (codeDimension + codeConception))));
                string sWarning = string.Empty;
                // Checked only when the total length is wrong; each part is then measured on its
                // own, and a warning is shown only if at least one part has the wrong length.
                if ((VARcodeProduitUnit.StringLength() != 11))
                {
                    if ((codeCatElement.StringLength() != 2))
                    {
                        sWarning = (sWarning + (gkCR + ("Code Produit " + (theUnitName + (" : code catégorie faux (2 caractères) : " + codeCatElement)))));
                    }

                    if ((codeTypeProduit.StringLength() != 3))
                    {
                        sWarning = (sWarning + (gkCR + ("Code Produit " + (theUnitName + (" : type produit faux (3 caractères) : " + codeTypeProduit)))));
                    }

                    if ((codeMateriau.StringLength() != 2))
                    {
                        sWarning = (sWarning + (gkCR + ("Code Produit " + (theUnitName + (" : code materiau faux (2 caractères) : " + codeMateriau)))));
                    }

                    if ((codeDimension.StringLength() != 3))
                    {
                        sWarning = (sWarning + (gkCR + ("Code Produit " + (theUnitName + (" : code dimension faux (3 caractères) : " + codeDimension)))));
                    }

                    if ((codeConception.StringLength() != 1))
                    {
                        sWarning = (sWarning + (gkCR + ("Code Produit " + (theUnitName + (" : code conception faux (1 caractère) : " + codeConception)))));
                    }

                    if ((sWarning != string.Empty))
                    {
                        _object.OK(sWarning);
                        bContinue = false;
                    }

                }

            }

            return bContinue;
        }

        /// <summary>
        /// Returns the width band code for placard objects, "000" for facades, or an empty string
        /// when no rule applies. It applies only when the resolved catalogue unit's general data
        /// holds gkCodeCatElementPlacardsID, gkTypPdtMeuble and gkCodeMateriauPlacard, both type
        /// refs of the object are non-zero and its catalogue exists. An empty result leads
        /// GetCodeProduitRoomObj to warn about the dimension part.
        /// </summary>
        public static string GetCodeDimensionPlacard(Room _object, RoomObj roomObj, ref bool VARisFacade)
        {
            string codeDimension = string.Empty;
            Unit catUnit = (roomObj.GetCatUnit());
            if ((catUnit != null))
            {
                string orderCode = roomObj.OrderCode;
                string origUnitName = roomObj.UnitName;
                string origCatUnitname = catUnit.UnitName;
                string catUnitOrderCode = catUnit.OrderCode;

                if ((((orderCode != catUnitOrderCode)
                            && (catUnitOrderCode.MidString(1, 1) == "~"))
                            || catUnit.LookupPriceFlag))
                {
                    var catRef = roomObj.GetObjectsCatRef();
                    Catalogue _nCat = null;
                    _nCat = catRef.GetCat();

                    int catID = _nCat.CatalogueUniqueID;
                    if (!IsCatSpecific(_object, catID))
                    {
                        catUnit = _nCat.GetUnit(orderCode);
                        if ((catUnit != null))
                        {
                            string sDorderixName = catUnit.UnitName;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupport));
                            return string.Empty;
                        }
                    }
                }

                // Unlike GetCodeProduitRoomObj, the codes here are read from the resolved
                // catalogue unit's general data.
                GenDataBlock genData = catUnit.GetGeneralDataBlock();
                if ((genData != null))
                {
                    string theUnitName = roomObj.UnitName;
                    string sDimensionModule = string.Empty;
                    if (genData.GetGeneralTextValue(gkGenTextCodeCategorie) == gkCodeCatElementPlacardsID)
                    {
                        string codeTypeProduit = string.Empty;
                        codeTypeProduit = genData.GetGeneralTextValue(gkGenTextTypeProduit);
                        string codeMateriau = string.Empty;
                        codeMateriau = genData.GetGeneralTextValue(gkGenTextCodeMateriau);
                        if ((codeTypeProduit == gkTypPdtMeuble)
                                    && (codeMateriau == gkCodeMateriauPlacard))
                        {
                            int iPrimaryTypeRef = roomObj.PrimaryTypeRef;
                            int iSecondaryTypeRef = roomObj.SecondaryTypeRef;
                            // A zero primary or secondary type ref leaves the code empty.
                            if (((iPrimaryTypeRef != 0) && (iSecondaryTypeRef != 0)))
                            {
                                var catRef = roomObj.GetObjectsCatRef();
                                Catalogue _nCat = null;
                                _nCat = catRef.GetCat();

                                if ((_nCat != null))
                                {
                                    string sDescriptionPrimaryType = _nCat.GetPrimaryTypeDescription(iPrimaryTypeRef);
                                    string sDescriptionSecondaryType = _nCat.GetSecondaryTypeDescription(iPrimaryTypeRef, iSecondaryTypeRef);
                                    ObjectDimensions dimsUnit = roomObj.GetDimensions();
                                    Distance pDimX = new Distance(0);
                                    Distance pDimY = new Distance(0);
                                    Distance pDimZ = new Distance(0);
                                    dimsUnit.GetOrder(ref pDimX, ref pDimY, ref pDimZ);
                                    double largeur = pDimX.DistanceValue;
                                    double profondeur = pDimY.DistanceValue;
                                    double hauteur = pDimZ.DistanceValue;
                                    // Only millimetre widths are banded; any other unit shows the
                                    // contact-support message and leaves the code empty.
                                    if ((Convert.ToInt32(pDimX.DistanceUnits) == Convert.ToInt32(Distance.EUnit.MetricMM)))
                                    {
                                        // The primary type description is lowercased before the
                                        // search, so gkModule, gkFacade and gkFacade2 must be
                                        // lowercase to match. Worked example: 150 mm falls in 120
                                        // to 180 and gives "030"; 720 mm or more gives "037".
                                        if ((sDescriptionPrimaryType.ToLowerCase().CountDelimitedFields(gkModule) > 1))
                                        {
                                            if ((largeur < 120))
                                            {
                                                codeDimension = "029";
                                            }

                                            if (((largeur >= 120)
                                                        && (largeur < 180)))
                                            {
                                                codeDimension = "030";
                                            }

                                            if (((largeur >= 180)
                                                        && (largeur < 240)))
                                            {
                                                codeDimension = "031";
                                            }

                                            if (((largeur >= 240)
                                                        && (largeur < 300)))
                                            {
                                                codeDimension = "032";
                                            }

                                            if (((largeur >= 300)
                                                        && (largeur < 360)))
                                            {
                                                codeDimension = "033";
                                            }

                                            if (((largeur >= 360)
                                                        && (largeur < 480)))
                                            {
                                                codeDimension = "034";
                                            }

                                            if (((largeur >= 480)
                                                        && (largeur < 600)))
                                            {
                                                codeDimension = "035";
                                            }

                                            if (((largeur >= 600)
                                                        && (largeur < 720)))
                                            {
                                                codeDimension = "036";
                                            }

                                            if ((largeur >= 720))
                                            {
                                                codeDimension = "037";
                                            }

                                        }
                                        else
                                        {
                                            // A description that contains neither gkModule nor a
                                            // facade word leaves the code empty.
                                            if ((sDescriptionPrimaryType.ToLowerCase().CountDelimitedFields(gkFacade) > 1)
                                                        || (sDescriptionPrimaryType.ToLowerCase().CountDelimitedFields(gkFacade2) > 1))
                                            {
                                                // Marks the object for AddLinkEcoMobFacade; "000" is
                                                // the dimension part that method replaces with its
                                                // own two codes.
                                                VARisFacade = true;
                                                codeDimension = "000";
                                            }

                                        }

                                    }
                                    else
                                    {
                                        _object.OK(GetPrefStr(gkTranslation, gkContactSupportMM));
                                    }

                                }

                            }

                        }

                    }

                }

            }

            return codeDimension;
        }

        /// <summary>
        /// Derives the poids string for the object and stores it through SetGTPoidsObj. Objects
        /// whose general data holds gkCodeCatElementPlacardsID, gkTypPdtMeuble and
        /// gkCodeMateriauPlacard get the marker gkChiffragPlac instead. Others are computed from
        /// order dimensions converted to metres, either by a factor on one, two or three axes or by
        /// GetPoidsFormule. Returns string.Empty when the unit substitution fails, which
        /// GetFunctionObjetVariable reports as a weight warning.
        /// </summary>
        public static string GetPoidsRoomObjVariable(Room _object, RoomObj roomObj)
        {
            string poidsRoomObj = string.Empty;
            Unit catUnit = null;
            catUnit = roomObj.GetCatUnit();
            if ((catUnit != null))
            {
                string orderCode = roomObj.OrderCode;
                string origUnitName = roomObj.UnitName;
                string origCatUnitname = catUnit.UnitName;
                string catUnitOrderCode = catUnit.OrderCode;

                if ((((orderCode != catUnitOrderCode)
                            && (catUnitOrderCode.MidString(1, 1) == "~"))
                            || catUnit.LookupPriceFlag))
                {
                    var catRef = roomObj.GetObjectsCatRef();
                    Catalogue _nCat = null;
                    _nCat = catRef.GetCat();

                    int catID = _nCat.CatalogueUniqueID;
                    if (!IsCatSpecific(_object, catID))
                    {
                        catUnit = _nCat.GetUnit(orderCode);
                        if ((catUnit != null))
                        {
                            string sDorderixName = catUnit.UnitName;
                        }
                        else
                        {
                            _object.OK(GetPrefStr(gkTranslation, gkContactSupport));
                            return string.Empty;
                        }
                    }
                }

            }

            // After the substitution check the values below come from the room object's own
            // general data block.
            GenDataBlock genData = roomObj.GetGeneralDataBlock();
            if ((genData != null))
            {
                bool bPlacardModule = true;
                string theUnitName = roomObj.UnitName;
                if ((genData.GetGeneralTextValue(gkGenTextCodeCategorie) == gkCodeCatElementPlacardsID))
                {
                    string codeTypeProduit = string.Empty;
                    codeTypeProduit = genData.GetGeneralTextValue(gkGenTextTypeProduit);
                    string codeMateriau = string.Empty;
                    codeMateriau = genData.GetGeneralTextValue(gkGenTextCodeMateriau);
                    if ((codeTypeProduit == gkTypPdtMeuble)
                                && (codeMateriau == gkCodeMateriauPlacard))
                    {
                        bPlacardModule = false;
                    }

                }

                // Everything except the placard category, type and material combination takes the
                // computed path.
                if (bPlacardModule)
                {
                    string theUnitWeight = string.Empty;
                    theUnitWeight = genData.GetGeneralTextValue(gkGenTextPoidsUnit);
                    string theUnitDimWeight = string.Empty;
                    theUnitDimWeight = genData.GetGeneralTextValue(gkGenTextDimensionPoids);

                    // Order dimensions: X, Y and Z become L, P and H below.
                    ObjectDimensions dimsUnit = roomObj.GetDimensions();
                    Distance pDimX = new Distance(0);
                    Distance pDimY = new Distance(0);
                    Distance pDimZ = new Distance(0);
                    dimsUnit.GetOrder(ref pDimX, ref pDimY, ref pDimZ);

                    var pDimXUnit = Convert.ToInt32(pDimX.DistanceUnits);
                    var pDimYUnit = Convert.ToInt32(pDimY.DistanceUnits);
                    var pDimZUnit = Convert.ToInt32(pDimZ.DistanceUnits);

                    double L = pDimX.DistanceValue;
                    double P = pDimY.DistanceValue;
                    double H = pDimZ.DistanceValue;
                    // Each axis is brought to metres on its own: 2400 mm gives 2.4 and 60 cm gives
                    // 0.6. Any other unit shows the contact-support message and the value is used
                    // as read.
                    if (pDimXUnit == Convert.ToInt32(Distance.EUnit.MetricCM))
                    {
                        L /= 100;
                    }
                    else if (pDimXUnit == Convert.ToInt32(Distance.EUnit.MetricMM))
                    {
                        L /= 1000;
                    }
                    else
                    {
                        _object.OK(GetPrefStr(gkTranslation, gkContactSupportMM));
                    }

                    if (pDimYUnit == Convert.ToInt32(Distance.EUnit.MetricCM))
                    {
                        P /= 100;
                    }
                    else if (pDimYUnit == Convert.ToInt32(Distance.EUnit.MetricMM))
                    {
                        P /= 1000;
                    }
                    else
                    {
                        _object.OK(GetPrefStr(gkTranslation, gkContactSupportMM));
                    }

                    if (pDimZUnit == Convert.ToInt32(Distance.EUnit.MetricCM))
                    {
                        H /= 100;
                    }
                    else if (pDimZUnit == Convert.ToInt32(Distance.EUnit.MetricMM))
                    {
                        H /= 1000;
                    }
                    else
                    {
                        _object.OK(GetPrefStr(gkTranslation, gkContactSupportMM));
                    }

                    // An empty per-unit factor selects the formula path keyed by
                    // gkGenTextTypePdtFormule; without a formula type the object's unit name is
                    // shown with two warning lines and the result stays empty.
                    if ((theUnitWeight == string.Empty))
                    {
                        string theUnitTypePdtFormule = string.Empty;
                        theUnitTypePdtFormule = genData.GetGeneralTextValue(gkGenTextTypePdtFormule);
                        if (theUnitTypePdtFormule == string.Empty)
                        {
                            _object.OK((GetPrefStr(gkTranslation, gkNoProductTypeWarning1) + (gkCR + (GetPrefStr(gkTranslation, gkNoProductTypeWarning2) + (gkCR + roomObj.UnitName)))));
                        }
                        else
                        {
                            // Must be set before GetPoidsFormule, which chooses its formula set
                            // from this shared field.
                            gCodeCategorie = genData.GetGeneralTextValue(gkGenTextCodeCategorie);
                            poidsRoomObj = GetPoidsFormule(kSystem, theUnitTypePdtFormule, L, P, H);
                        }

                    }
                    else
                    {
                        string totalBand = genData.GetGeneralTextValue(gkGenTextTotalBand);
                        string bandX = genData.GetGeneralTextValue(gkGenTextBandX);
                        string bandY = genData.GetGeneralTextValue(gkGenTextBandY);
                        string bandZ = genData.GetGeneralTextValue(gkGenTextBandZ);
                        // StringToInt keeps only the part before the first "." and turns empty
                        // text into 0.
                        int _totalBand = StringToInt(totalBand);
                        int _bandX = StringToInt(bandX);
                        int _bandY = StringToInt(bandY);
                        int _bandZ = StringToInt(bandZ);
                        // With no dimension mode, the band count selects the axes: 0 returns the
                        // factor text unchanged, 1 uses L, 2 uses the first pair with both bands
                        // above 0 in the order X and Y, X and Z, Y and Z, and 3 uses all three.
                        if ((theUnitDimWeight == string.Empty))
                        {
                            if ((_totalBand == 0))
                            {
                                poidsRoomObj = theUnitWeight;
                            }
                            else if (_totalBand == 1)
                            {
                                poidsRoomObj = FloatToString((L
                                            * Convert.ToDouble(theUnitWeight)));
                            }
                            else if (_totalBand == 2)
                            {
                                if ((_bandX > 0)
                                            && (_bandY > 0))
                                {
                                    // Worked example: L 2.0, P 0.6, factor 10 gives 12, which
                                    // GetCodeDimension later maps to "025".
                                    poidsRoomObj = FloatToString(((L
                                                    * (P * Convert.ToDouble(theUnitWeight)))));
                                }
                                else if ((_bandX > 0)
                                            && (_bandZ > 0))
                                {
                                    poidsRoomObj = FloatToString(((L
                                                    * (H * Convert.ToDouble(theUnitWeight)))));
                                }
                                else if ((_bandY > 0)
                                            && (_bandZ > 0))
                                {
                                    poidsRoomObj = FloatToString(((P
                                                    * (H * Convert.ToDouble(theUnitWeight)))));
                                }

                            }
                            else if ((_totalBand == 3))
                            {
                                poidsRoomObj = FloatToString((L
                                            * (P
                                            * (H * Convert.ToDouble(theUnitWeight)))));
                            }
                        }
                        else if ((theUnitDimWeight == "0"))
                        {
                            // Mode "0" only warns and leaves the result empty.
                            _object.OK(GetPrefStr(gkTranslation, gkEcoFurnitureWarning));
                        }
                        else if ((theUnitDimWeight == "1"))
                        {
                            // Mode "1" multiplies L by the factor whatever the band counts say.
                            poidsRoomObj = FloatToString((L
                                        * Convert.ToDouble(theUnitWeight)));
                        }
                        else if ((theUnitDimWeight == "2"))
                        {
                            // Mode "2" computes only when the band count is 2; otherwise, as for
                            // an unrecognised mode, the result stays empty.
                            if ((_totalBand == 2))
                            {
                                if ((_bandX > 0)
                                            && (_bandY > 0))
                                {
                                    poidsRoomObj = FloatToString(((L
                                                    * (P * Convert.ToDouble(theUnitWeight)))));
                                }
                                else if ((_bandX > 0)
                                            && (_bandZ > 0))
                                {
                                    poidsRoomObj = FloatToString(((L
                                                    * (H * Convert.ToDouble(theUnitWeight)))));
                                }
                                else if ((_bandY > 0)
                                            && (_bandZ > 0))
                                {
                                    poidsRoomObj = FloatToString(((P
                                                    * (H * Convert.ToDouble(theUnitWeight)))));
                                }

                            }

                        }
                        else if ((theUnitDimWeight == "3"))
                        {
                            poidsRoomObj = FloatToString((L
                                        * (P
                                        * (H * Convert.ToDouble(theUnitWeight)))));
                        }
                    }

                    // The result is stored even when empty, overwriting any earlier value.
                    SetGTPoidsObj(roomObj, poidsRoomObj);
                }
                else
                {
                    // The marker is both stored and returned; GetCodeDimension maps it to an empty
                    // code, which routes GetCodeProduitRoomObj to GetCodeDimensionPlacard.
                    poidsRoomObj = gkChiffragPlac;
                    SetGTPoidsObj(roomObj, gkChiffragPlac);
                }

            }

            return poidsRoomObj;
        }

        /// <summary>
        /// Computes the poids string from metre dimensions with a formula chosen by idTypePdt,
        /// using one set for gCodeCategorie other than gkCodeCatElementPlacardsID and another for
        /// that category. Some type IDs return fixed "FORF." texts instead of a number, which
        /// GetCodeDimension maps directly. An ID with no branch leaves dLong at 0 and returns its
        /// text. Convert.ToInt32 throws FormatException on a non-integer ID. The system argument is
        /// not read.
        /// </summary>
        public static string GetPoidsFormule(FusionSystem _object, string idTypePdt, double length, double prof, double haut)
        {
            string theResult = string.Empty;
            double dLong = 0;
            if (gCodeCategorie != gkCodeCatElementPlacardsID)
            {
                if ((Convert.ToInt32(idTypePdt) == 1))
                {
                    double aggloCube = 0.018;
                    double panCube = 600D;
                    // Worked example for type 1 with length 1, prof 0.5 and haut 0.7: (2.4 × 0.5)
                    // + 1.4 + (2 × 0.5) = 3.6, times 0.018 gives 0.0648, times 600 gives 38.88.
                    dLong = ((((((2 * haut)
                                        + length) * prof)
                                        + (2 * (length * haut)))
                                        + ((haut / 0.35)
                                        * (prof * length))) * aggloCube) * panCube;
                }

                if ((Convert.ToInt32(idTypePdt) == 2))
                {
                    double massifCube = 748D;
                    // Worked example: 0.5 × 0.5 × 0.5 × 748 = 93.5, which falls in the "029" band.
                    dLong = (((length * prof) * haut) * massifCube);
                }

                if ((Convert.ToInt32(idTypePdt) == 3))
                {
                    double panCube = 600D;
                    // 'épaisseur panneau médium
                    double panEp = 0.75;
                    // Same as type 4 with an extra 0.75 factor: 1 × 0.5 × 0.8 × 600 × 0.75 = 180.
                    dLong = ((((length * prof)
                                        * haut) * panCube) * panEp);
                }

                if ((Convert.ToInt32(idTypePdt) == 4))
                {
                    double panCube = 600D;
                    // Worked example: 1 × 0.5 × 0.8 × 600 = 240, which falls in the "032" band.
                    dLong = (((length * prof)
                                * haut) * panCube);
                }

                if ((Convert.ToInt32(idTypePdt) == 5))
                {
                    theResult = "FORF. 0-500g";
                }

                if ((Convert.ToInt32(idTypePdt) == 6))
                {
                    theResult = "FORF. 1-2Kg";
                }

                if ((Convert.ToInt32(idTypePdt) == 7))
                {
                    theResult = "FORF. 40-60Kg";
                }

                if ((Convert.ToInt32(idTypePdt) == 8))
                {
                    theResult = "FORF.";
                }

                // Formatting applies only when no fixed text was chosen, so the fixed texts pass
                // through unchanged.
                if (theResult == string.Empty)
                {
                    theResult = FloatToString(dLong);
                }

            } // si gCodeCategorie != gkCodeCatElementPlacardsID
            else
            {
                if ((Convert.ToInt32(idTypePdt) == 1))
                {
                    double mdfCube = 0.019;
                    double melamineCube = 0.008;
                    double panCube = 600D;
                    // Two stages: the first bracket, times 0.019 and 600, is added to length ×
                    // haut, and that sum is multiplied by the mean of 0.019 and 0.008, then by 600
                    // again.
                    dLong = ((((((((2 * haut)
                                        + length) * prof)
                                        + (haut / 40.0 * (prof * length))) * mdfCube) * panCube)
                                        + (1 * (length * haut))) * ((mdfCube + melamineCube) / 2)) * panCube;
                }

                if ((Convert.ToInt32(idTypePdt) == 2))
                {
                    double mdfCube = 0.019;
                    double panCube = 600D;
                    // Worked example with length 1, prof 0.6 and haut 2: 2.4 + 2 + 0.6 = 5, times
                    // 0.019 gives 0.095, times 600 gives 57.
                    dLong = (((((2 * (haut * prof))
                                        + (1 * (length * haut))) + (1 * (length * prof))) * mdfCube) * panCube);
                }

                if ((Convert.ToInt32(idTypePdt) == 3))
                {
                    double panCube = 600D;
                    dLong = (((length * prof)
                                * haut) * panCube);
                }

                if ((Convert.ToInt32(idTypePdt) == 4))
                {
                    // In this category IDs 4 and 5 give fixed texts and IDs 6 to 8 get no branch.
                    theResult = "FORF. 0-500g";
                }

                if ((Convert.ToInt32(idTypePdt) == 5))
                {
                    theResult = "FORF. 1-2Kg";
                }

                if (theResult == string.Empty)
                {
                    theResult = FloatToString(dLong);
                }

            }

            return theResult;
        }

        /// <summary>
        /// Writes the poids string into entry gkObjGenDataIDPoidsUnit of the object's general data
        /// block, where GetCodeProduitRoomObj looks for the gkChiffragPlac marker; does nothing
        /// without a block. Always returns true.
        /// </summary>
        public static bool SetGTPoidsObj(RoomObj _object, string poidsRoomObj)
        {
            GenDataBlock genData = null;
            genData = _object.GetGeneralDataBlock();
            if ((genData != null))
            {
                genData.SetGeneralTextValue(gkObjGenDataIDPoidsUnit, poidsRoomObj);
            }

            return true;
        }

        /// <summary>
        /// Converts with the current culture, then, when the text splits on "." into exactly two
        /// fields, truncates the fractional part to kSystem.NumOfDecimalPlaces characters and
        /// rejoins it with kSystem.DecimalDelimiter. Text without a "." is returned unchanged.
        /// </summary>
        public static string FloatToString(double _object)
        {
            string theResult = Convert.ToString(_object);
            string sDecimalDelimiter = kSystem.DecimalDelimiter;
            string sDecimalDelimiterDP = ".";
            // Worked example: "38.88" with one decimal place becomes "38", the delimiter and "8";
            // digits are cut, not rounded.
            if ((theResult.CountDelimitedFields(sDecimalDelimiterDP) == 2))
            {
                string sInteger = theResult.NthDelimitedField(sDecimalDelimiterDP, 1);
                string sRealPart = theResult.NthDelimitedField(sDecimalDelimiterDP, 2);
                int nNumOfDecimalPlaces = kSystem.NumOfDecimalPlaces;
                sRealPart = sRealPart.MidString(1, nNumOfDecimalPlaces);
                theResult = (sInteger + (sDecimalDelimiter + sRealPart));
            }

            return theResult;
        }

        /// <summary>
        /// Parses the text before the first "." as an integer, so "2.5" gives 2 and empty text
        /// gives 0; non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public static int StringToInt(string _object)
        {
            string sInteger = _object.NthDelimitedField(".", 1);
            string sRealPart = _object.NthDelimitedField(".", 2);
            return (sInteger == string.Empty) ? 0 : System.Convert.ToInt32(sInteger);
        }

        /// <summary>
        /// Returns the 1-based position of the first element equal to theItem, or 0 when absent, so
        /// callers test for a non-zero result.
        /// </summary>
        public static int IsItemInIntegerArray(LegacyArray<int> theArray, int theItem)
        {
            int theResult = 0;
            int arraySize = theArray.Count();
            for (int i = 1; (i <= arraySize); i++)
            {
                if ((theItem == theArray[i]))
                {
                    theResult = i;
                    i = (arraySize + 1);
                }
            }

            return theResult;
        }
        /// <summary>
        /// Maps the poids string to a three-character band code: the four "FORF." texts map
        /// directly, gkChiffragPlac returns an empty code, and anything else is parsed as a number
        /// and placed in one of the half-open ranges below.
        /// </summary>
        public static string GetCodeDimension(string poidsUnit)
        {
            string codeDimension = string.Empty;
            // The empty code is the signal that sends GetCodeProduitRoomObj to the width-based
            // placard banding.
            if (poidsUnit == gkChiffragPlac)
                return codeDimension;
            if ((poidsUnit == "FORF. 0-500g"))
            {
                codeDimension = "020";
            }
            else if ((poidsUnit == "FORF. 1-2Kg"))
            {
                codeDimension = "022";
            }
            else if ((poidsUnit == "FORF. 40-60Kg"))
            {
                codeDimension = "028";
            }
            else if ((poidsUnit == "FORF."))
            {
                // The plain "FORF." text gets "000", the same dimension part that marks facades.
                codeDimension = "000";
            }

            if (codeDimension != string.Empty)
                return codeDimension;
            double poids = 0;
            poids = System.Convert.ToDouble(poidsUnit);
            // The ranges do not overlap, so at most one branch assigns. Worked example: 38.88
            // falls in 30 to 40 and gives "027"; any value below 0.5, negative ones included,
            // gives "020".
            if ((poids < 0.5))
            {
                codeDimension = "020";
            }

            if (((poids >= 0.5)
                        && (poids < 1)))
            {
                codeDimension = "021";
            }

            if (((poids >= 1)
                        && (poids < 2)))
            {
                codeDimension = "022";
            }

            if (((poids >= 2)
                        && (poids < 5)))
            {
                codeDimension = "023";
            }

            if (((poids >= 5)
                        && (poids < 10)))
            {
                codeDimension = "024";
            }

            if (((poids >= 10)
                        && (poids < 20)))
            {
                codeDimension = "025";
            }

            if (((poids >= 20)
                        && (poids < 30)))
            {
                codeDimension = "026";
            }

            if (((poids >= 30)
                        && (poids < 40)))
            {
                codeDimension = "027";
            }

            if (((poids >= 40)
                        && (poids < 60)))
            {
                codeDimension = "028";
            }

            if (((poids >= 60)
                        && (poids < 100)))
            {
                codeDimension = "029";
            }

            if (((poids >= 100)
                        && (poids < 150)))
            {
                codeDimension = "030";
            }

            if (((poids >= 150)
                        && (poids < 200)))
            {
                codeDimension = "031";
            }

            if (((poids >= 200)
                        && (poids < 250)))
            {
                codeDimension = "032";
            }

            if (((poids >= 250)
                        && (poids < 300)))
            {
                codeDimension = "033";
            }

            if (((poids >= 300)
                        && (poids < 400)))
            {
                codeDimension = "034";
            }

            if (((poids >= 400)
                        && (poids < 500)))
            {
                codeDimension = "035";
            }

            if (((poids >= 500)
                        && (poids < 600)))
            {
                codeDimension = "036";
            }

            if (((poids >= 600)
                        && (poids < 700)))
            {
                codeDimension = "037";
            }

            if (((poids >= 700)
                        && (poids < 800)))
            {
                codeDimension = "038";
            }

            if (((poids >= 800)
                        && (poids < 900)))
            {
                codeDimension = "039";
            }

            if (((poids >= 900)
                        && (poids < 1000)))
            {
                codeDimension = "040";
            }

            if (((poids >= 1000)
                        && (poids < 1100)))
            {
                codeDimension = "041";
            }

            if (((poids >= 1100)
                        && (poids < 1200)))
            {
                codeDimension = "042";
            }

            if (((poids >= 1200)
                        && (poids < 1300)))
            {
                codeDimension = "043";
            }

            if (((poids >= 1300)
                        && (poids < 1400)))
            {
                codeDimension = "044";
            }

            if (((poids >= 1400)
                        && (poids < 1500)))
            {
                codeDimension = "045";
            }

            if (((poids >= 1500)
                        && (poids < 1600)))
            {
                codeDimension = "046";
            }

            if (((poids >= 1600)
                        && (poids < 1700)))
            {
                codeDimension = "047";
            }

            if (((poids >= 1700)
                        && (poids < 1800)))
            {
                codeDimension = "048";
            }

            if (((poids >= 1800)
                        && (poids < 1900)))
            {
                codeDimension = "049";
            }

            if (((poids >= 1900)
                        && (poids < 2000)))
            {
                codeDimension = "050";
            }

            // Values of 2000 and above share the last code "051".
            if ((poids >= 2000))
            {
                codeDimension = "051";
            }

            return codeDimension;
        }

        /// <summary>
        /// Shared system object supplying the application and preference folders and the decimal
        /// settings used by FloatToString.
        /// </summary>
        private static FusionSystem kSystem = new FusionSystem();
        public static bool gClientAlnoro = false;
        public static string gkTab = string.Empty;
        public static string gkCR = "".ToString();
        public static int gkASCIIVal_Tab = 9;
        public static int gkASCIIVal_CR = 13;
        /// <summary>
        /// Catalogue unique ID that GetLocalIDCatEcoPart matches to find the catalogue linked units
        /// come from.
        /// </summary>
        public static int gkCatEcoPartID = 1161684066;
        public static int gkCatSyverexBUT = 2012183946;
        public static int gkCatPrirarix = 1379928185;
        public static int gkCatDalleLor = 1389793192;
        public static int gkIDlinkedListMin = 50000;
        public static int gkIDlinkedListMax = 79439;
        public static string gkCodeCatElementCuisineID = "06";
        public static string gkCodeCatElementSalleBainID = "07";
        /// <summary>
        /// Category code compared against gkGenTextCodeCategorie; with gkTypPdtMeuble and
        /// gkCodeMateriauPlacard it selects the placard paths, and alone it selects the second
        /// formula set in GetPoidsFormule.
        /// </summary>
        public static string gkCodeCatElementPlacardsID = "03";
        public static string gkTypPdtMeuble = "017";
        public static string gkTypPdtPlanTrav = "021";
        public static string gkCodeMateriauBois = "01";
        public static string gkCodeMateriauPlacard = "12";
        public static string gkCodeConception = "0";
        /// <summary>
        /// IDs of the general data text entries read for the product code parts; 9000 to 9004 hold
        /// the category, product type, material, dimension and conception codes.
        /// </summary>
        public static int gkGenTextCodeCategorie = 9000;
        public static int gkGenTextTypeProduit = 9001;
        public static int gkGenTextCodeMateriau = 9002;
        public static int gkGenTextCodeDimension = 9003;
        public static int gkGenTextCodeConception = 9004;
        /// <summary>
        /// gkGenTextPoidsUnit holds the per-unit factor and gkGenTextTypePdtFormule the formula
        /// type used when that factor is empty.
        /// </summary>
        public static int gkGenTextPoidsUnit = 9005;
        public static int gkGenTextVolumeUnit = 9006;
        public static int gkGenTextElementVariable = 9007;
        public static int gkGenTextTypePdtFormule = 9008;
        public static int gkGenTextCodePdtFab = 9009;
        /// <summary>
        /// gkGenTextNbVantauxFac holds the count of links for facades; 9011 to 9015 hold the
        /// dimension mode and band counts read by GetPoidsRoomObjVariable.
        /// </summary>
        public static int gkGenTextNbVantauxFac = 9010;
        public static int gkGenTextDimensionPoids = 9011;
        public static int gkGenTextTotalBand = 9012;
        public static int gkGenTextBandX = 9013;
        public static int gkGenTextBandY = 9014;
        public static int gkGenTextBandZ = 9015;
        public static int gkGenTextDescription = 9016;

        /// <summary>
        /// Entry on each room object that stores the dimension signature compared by ScriptMain.
        /// </summary>
        private const int gkGenTextEcoTaxeChange = -10000000;
        /// <summary>
        /// Single unit every axis is converted to before building the signature.
        /// </summary>
        private const Distance.EUnit gkEcoTaxChangeUnit = (Distance.EUnit)11;

        /// <summary>
        /// Entry where SetGTPoidsObj stores the poids string or the gkChiffragPlac marker.
        /// </summary>
        public static int gkObjGenDataIDPoidsUnit = 300;

        public static string gkModifierScriptFileName = "EcoMobilier.rpt";
        public static string gkScriptEcoMobExportUnits = "EcoMobilierUnitsExport.rpt";
        public static string gkFicLiens = "EcoMobilierLiens.txt";
        public static string gkFicClientEcoMob = "EcoMobilierNA.txt";
        /// <summary>
        /// Marker stored instead of a computed value for placard objects; GetCodeDimension maps it
        /// to an empty code.
        /// </summary>
        public static string gkChiffragPlac = "PLAC_LARG";
        /// <summary>
        /// Searched in lowercased primary type descriptions, so these three values must stay
        /// lowercase.
        /// </summary>
        public static string gkModule = "module";
        public static string gkFacade = "façade";
        public static string gkFacade2 = "facade";
        /// <summary>
        /// Key, in each catalogue section of the placard preferences, listing the DLT types counted
        /// toward the first facade code.
        /// </summary>
        private const string gkDLTVantaux = "DLTVantaux";
        /// <summary>
        /// Catalogue IDs loaded by LoadCatSpecifiques; objects from these catalogues keep their
        /// original catalogue unit during substitution.
        /// </summary>
        public static LegacyArray<int> gCatSpecifiqueEcoMob = new LegacyArray<int>();
        /// <summary>
        /// Refs of sub-items created since ScriptMain started; AddLinkEcoPartOnUnit skips them when
        /// deleting.
        /// </summary>
        private static LegacyArray<int> gCreatedSubItems = new LegacyArray<int>();
        /// <summary>
        /// Preferences loaded from gIniFileEcoMob that provide the gCatSpecifiqueEcoMob list.
        /// </summary>
        public static PrefList gIniPrefsCS = new PrefList();
        private const string gkCatSpecifiques = "CatSpecifiques";
        private const string gkCatID = "ID";
        public static string gIniFileEcoMob = "EcoMobilier.ini";
        /// <summary>
        /// Set by GetPoidsRoomObjVariable just before GetPoidsFormule, which reads it to choose its
        /// formula set.
        /// </summary>
        public static string gCodeCategorie = string.Empty;
        public static string gIniFilePlacardDLT = "EcoMobilierPlacards.ini";
        /// <summary>
        /// Placard preferences loaded by LaunchIniFileDLTPlacard; section names are catalogue IDs
        /// as text.
        /// </summary>
        public static PrefList gIniDLTplacardPrefsPS = new PrefList();
        /// <summary>
        /// Translation file read from the user preference folder by ScriptMain.
        /// </summary>
        private const string gIniFileName = "EcoTaxChange.ini";
        /// <summary>
        /// Section of the translation preferences holding every message key below.
        /// </summary>
        private const string gkTranslation = "Translation";
        private const string gkCatalogueNotPresentWarning = "CatalogueNotPresentWarning";
        private const string gkIniFileLoadWarning = "IniFileLoadWarning";
        private const string gkWeightWarning = "WeightWarning";
        private const string gkContactSupport = "ContactSupport";
        private const string gkContactSupportMM = "ContactSupportMM";
        private const string gkDLTGlassWarning = "DLTGlassWarning";
        private const string gkNoProductTypeWarning1 = "NoProductTypeWarning1";
        private const string gkNoProductTypeWarning2 = "NoProductTypeWarning2";
        private const string gkEcoFurnitureWarning = "EcoFurnitureWarning";
        public static bool gErreur = false;
        /// <summary>
        /// Catalogue whose units are linked; set as a side effect of GetLocalIDCatEcoPart and read
        /// by AddLinkEcoPartOnUnit.
        /// </summary>
        public static Catalogue gCatEcoPart = null;
        public static int gPosWeight = 0;
        public static int gPosCodePdtFab = 0;
        public static int gPosDimensionUnit = 0;
    }
}
