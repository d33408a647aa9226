/*
 * Reads a tab-delimited import file and, for each line, finds the catalogue unit named in the
 * first field, empties that unit's basic standard price tables in every series, and rebuilds the
 * unit-name link list whose number is in the second field. The remaining fields, taken in threes,
 * add component units to that list. Main asks for the import file first. It then counts its lines
 * to size the progress dialog, asks for a log file, and only then runs DoLinks. The static file
 * objects and fileSpec carry state between these calls, so this order matters.
 */
using System;
using Fusion.Scripting;

namespace Fusion.Scripting
{
	public static class ComponentLinks
	{ 
        /// <summary>
        /// Supplies the documents and log folders that seed the two file prompts.
        /// </summary>
        private static FusionSystem    kSystem   = new FusionSystem();
        /// <summary>
        /// The import file; it stays open from OpenInFile until Main closes it after DoLinks.
        /// </summary>
        private static LegacyFile      inFile    = new LegacyFile();
        private static LegacyFile      logFile   = new LegacyFile();
        /// <summary>
        /// Shared path holder: it holds the import path until OpenLogFile replaces it with the log
        /// path.
        /// </summary>
        private static FileSpec        fileSpec  = new FileSpec(string.Empty);
        private static int             numLines  = 0;
        private static ProgressDialog  theProgBar;

        [Main]
        [EntryName("Component Links")]
		public static bool Main ( Catalogue _object )
		{
            _object.OK("Please make a backup of this catalogue before commencing (Click Cancel on the file requester).");

            fileSpec = kSystem.UserDocumentsFolder;

            // SizeInFile reopens the import file from fileSpec, so it has to run before
            // OpenLogFile changes fileSpec.
            if (OpenInFile(_object) == true)
            {
                numLines = SizeInFile(_object);
                theProgBar = new ProgressDialog(numLines);

                // When the dialog is null, no log is opened, nothing is processed and the import
                // file is left open.
                if (theProgBar != null)
                {
                    if (OpenLogFile(_object) == true)
                    {
                        DoLinks(_object);
                        logFile.CloseFile();
                    }
                    inFile.CloseFile();
                }
            }
            else
            {
                _object.OK("Operation cancelled...");
            }
            return true;
        }

        public static bool OpenInFile(Catalogue _object)
        {
             if (fileSpec.OpenFilePrompt("Select import file.") == Constants.kOk)
                {
                    inFile.OpenFile(fileSpec.ToString());
                    return true;
                }
             return false;
        }

        public static bool OpenLogFile(Catalogue _object)
        {
            fileSpec = kSystem.UserLogFileFolder;
            // Gives the save prompt a .log pattern and extension to start from.
            fileSpec.SetFileName("*.log", ".log");

            if (fileSpec.SaveFilePrompt("Please supply a name for log file") == Constants.kOk)
            {
                logFile.NewFile(fileSpec.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each line is read as: unit name, link list number, then triples of component unit,
        /// quantity and status letter. For example, "A\t12\tB\t2\tP" empties the prices of unit A,
        /// names list 12 "A", adds B to it twice as Prompted, and links A to list 12. DoLinks
        /// returns true in every case.
        /// </summary>
        public static bool DoLinks(Catalogue _object)
        {

            string fieldDelimStr = "\t";         // Tab field delimiter
            // "\x9" is the same tab character as "\t".
            fieldDelimStr = "\x9"; 
            string         linkListRefStr = "";
            bool           linkedListShouldExist = false;
            int            linkedListRef;
            int            i = 1;
            string         theStr="";
            int            numFields = 0;
            int            listLength , j;
            LLUnitName     llUnit;
            int            newItem;
            string         newItemStr;
            int            orgSeries = 0;
            int            activeSeries;

            SeriesManager orgSeriesMgr = new SeriesManager(_object);

            // The loop runs only while a line was read, so an empty file does nothing.
            linkedListShouldExist = inFile.ReadLine(ref theStr);
            i++;

            orgSeries = orgSeriesMgr.CountSeries();

            while (linkedListShouldExist == true)
            {
                Unit UnitUnit;

                // Set current unit name to first text field
                string UnitStr = theStr.NthDelimitedField(fieldDelimStr, 1);

                theProgBar.ChangeMessage("Processing line" + Convert.ToString(i) + " Unit:" + UnitStr);

                UnitUnit = _object.GetUnit(UnitStr);

                // An unknown unit is only logged, and the loop moves on to the next line.
                if (UnitUnit != null)
                {
                    WriteLog(_object, "Found Unit:" + UnitStr);
                    WriteLog(_object, "Setting unit to be graphic only");

                    // Blank Prices and Costs and (MRP?)
                    for (int s = 1; s <= orgSeries; s++)
                    {
                        activeSeries = orgSeriesMgr.GetNthSeriesID(s);

                        if (UnitUnit.HasDataForSeries(activeSeries))
                        {
                            for (int r = 0; r <= UnitUnit.CountDateRanges(activeSeries); r++)
                            {
                                PriceTableList p1;

                                p1 = UnitUnit.GetPriceTables(activeSeries, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, r);

                                if (p1 != null)
                                {
                                    int v, x;

                                    x = p1.Count();
                                    // Deleting from the highest index down keeps the lower indexes
                                    // valid while the list shrinks.
                                    for (v = x; v >= 1; v--)
                                    {
                                        p1.DeleteNthTable(v);
                                    }

                                    // Writes the emptied list back for the same series, table
                                    // type, stage and date-range index that it was read from.
                                    UnitUnit.SetPriceTables(p1, activeSeries, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, r);
                                }
                            }
                        }
                    } // For S


                    // A value of 0 sends the line to the error branch below.
                    linkedListRef = Convert.ToInt32(theStr.NthDelimitedField(fieldDelimStr, 2));

                    if (linkedListRef != 0)  // Check that the Linked List
                    {
                        // Create a new linked list Unit if it doesn't exist
                        if (_object.CreateNewLinkList(ELinkListType.UnitList, linkedListRef) == false)
                        {
                            WriteLog(_object, "Linked List " + Convert.ToString(linkedListRef) + " already exists - Deleting existing items");
                            llUnit = _object.GetUnitNameLinkList(linkedListRef);

                            while (llUnit.CountItems() > 0)
                            {
                                // Always removes item 1 until the count reaches zero, which clears
                                // the list whatever its length.
                                llUnit.DeleteNthItem(1);
                            }
                            llUnit.Save();
                        }

                        theProgBar.ChangeMessage("Linked List number " + Convert.ToString(linkedListRef));
                        WriteLog(_object, "Updating LinkList " + Convert.ToString(linkedListRef));

                        llUnit = _object.GetUnitNameLinkList(linkedListRef);

                        // The list takes the parent unit's name.
                        llUnit.SetListName(UnitStr);

                        // find the number of items in the second list
                        listLength = theStr.CountDelimitedFields(fieldDelimStr);

                        // Component triples start at field 3 (3, 6, 9 …). A triple with an empty
                        // name is skipped.
                        for (j = 3; j <= listLength; j = j + 3)
                        {
                            string delimStr;
                            string qtyStr;
                            int qty = 0;
                            LLUnitName.ELinkStatus s = LLUnitName.ELinkStatus.Compulsary;

                            delimStr = theStr.NthDelimitedField(fieldDelimStr, j);
                            qtyStr = theStr.NthDelimitedField(fieldDelimStr, j + 1);

                            // An empty quantity gives 0, so that component adds no items.
                            qty = string.IsNullOrEmpty(qtyStr) ? 0 : Convert.ToInt32(qtyStr);

                            // Any letter other than C, P or O leaves the default, Compulsary.
                            if (theStr.NthDelimitedField(fieldDelimStr, j + 2) == "C") { s = LLUnitName.ELinkStatus.Compulsary;   }
                            if (theStr.NthDelimitedField(fieldDelimStr, j + 2) == "P") { s = LLUnitName.ELinkStatus.Prompted;       }
                            if (theStr.NthDelimitedField(fieldDelimStr, j + 2) == "O") { s = LLUnitName.ELinkStatus.Optional;  }

                            if (!string.IsNullOrEmpty(delimStr))
                            {
                                if (_object.GetUnit(delimStr) != null)
                                {
                                    WriteLog(_object, "Found Component unit " + delimStr);
                                    theProgBar.ChangeMessage("Adding unit:" + delimStr + " to unit list " + Convert.ToString(linkedListRef));
                                    // Add it to the Link List some number of Times
                                    for (int u = 1; u <= qty; u++)
                                    {
                                        // A return of 0 means no item was created; it is logged
                                        // and the loop goes on with the next copy.
                                        newItem = llUnit.AddNewItem();

                                        if (newItem != 0)
                                        {
                                            llUnit.SetItemName(newItem, delimStr);
                                            llUnit.SetItemStatus(newItem, s);
                                            llUnit.Save();
                                        }
                                        else
                                        {
                                            WriteLog(_object, "Unable to add new item to linklist");
                                        }
                                    }

                                }
                                else
                                {
                                    WriteLog(_object, "Couldn't find component unit :" + delimStr);
                                }
                            }
                        }

                        // See if the Unit previously had a Link to the Linked List
                        int UnitUnitNumLinks;
                        UnitUnitNumLinks = UnitUnit.CountLinks();

                        for (int k = 1; k <= UnitUnitNumLinks; k++)
                        {
                            ELinkListType LinkListType    = ELinkListType.UnitList;
                            int           LinkListID      = 0;

                            UnitUnit.GetNthLinkInfo( k, ref LinkListType, ref LinkListID);

                            // Matches on list ID alone, whatever the link type.
                            if (LinkListID == linkedListRef)
                            {
                                UnitUnit.DeleteLink(LinkListType, LinkListID);
                                WriteLog(_object, "Deleted existing reference to Unit List " + Convert.ToString(linkedListRef));
                            }
                        }
                        UnitUnit.AddLink(ELinkListType.UnitList, linkedListRef);

                     }
                     else
                     {
                         WriteLog(_object, "Error - link ref is zero/blank");
                         // A zero list number stops the whole run: no further lines are read.
                         linkedListShouldExist = false;
                     }
                }
                else
                {
                    WriteLog(_object, "Couldn't find :" + UnitStr);
                }

                if (linkedListShouldExist == true)
                {
                    // The next line is read only while processing continues; the progress bar
                    // advances once per line handled.
                    linkedListShouldExist = inFile.ReadLine(ref theStr);
                    i++;
                    theProgBar.Next();
                }

            }   //  Wend

            return true;
        }

        public static bool WriteLog ( Catalogue _object , string theLogStr)
        {
            // Passes true, the flag that the other writers in this code use for the last piece of
            // a line.
            logFile.WriteString(theLogStr, true);
            return false;
        }

        /// <summary>
        /// Counts lines by reading to the end. For a 3-line file, the first read succeeds and the
        /// loop then counts reads two, three and the failing fourth, returning 3.
        /// </summary>
        public static int SizeInFile(Catalogue _object)
        {
            int    theCount = 0;
            string theStr = "";
            bool   readOne;

            readOne = inFile.ReadLine(ref theStr);

            while (readOne == true)
            {
                readOne = inFile.ReadLine(ref theStr);
                theCount++;
            }

            // Closing and reopening from fileSpec rewinds the import file, so DoLinks starts again
            // at its first line.
            inFile.CloseFile();
            inFile.OpenFile  (fileSpec.ToString());

            return theCount;
        }
	}
}
