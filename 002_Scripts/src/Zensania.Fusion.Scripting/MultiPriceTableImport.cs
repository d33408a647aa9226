/*
 * Reads a tab-separated text file chosen by the user and writes its rows into the price tables of
 * catalogue units, covering series, date ranges, bands and price groups. Main opens the file as
 * code page 1252, checks the first line against 28 fixed headings, and then hands the open reader
 * to Import, which walks the remaining rows one at a time. Import carries state across rows
 * (current unit, type and stage phrases, date range, last table ID) and calls ImportPriceTable for
 * each data row. ImportPriceTable fills one table and moves the static kBandCount, which picks the
 * band entry that prices go to. A unit is saved only when the unit name changes or after the last
 * row, so changes stay on the Unit object until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
 
using Fusion.Scripting;
 
/// <summary>
///   Imports multiple price tables - including series and date ranges
///   Headings must be exactly as shown or the import will fail.
///</summary>
 
namespace Zensania.Fusion.Scripting
{
    /// <summary>
    /// Holds only constants and static methods; kBandCount is the only non-constant field, and
    /// Import and ImportPriceTable both read and write it.
    /// </summary>
    public class MultiPriceTableImport {
        const string gStrInformation ="Information.";
        const string gStrDebugVersion = "Debugging version, !for general release. v1";
        const string gStrBlankLine = "";
        const string gStrCopyRight = "Example Vendor";
 
        //Debug levels 0 = off, 1= main displayed messages, 2 = main dialogs + write out additional messages to text file above 1 = programming level messages 
        const string gkDebugIDStr1 = " Debug ID : 1";
        const string gkDebugIDStr2 = " Debug ID : 2";
        const string gkDebugIDStr3 = " Debug ID : 3";
        const string gkDebugIDStr4 = " Debug ID : 4";
        const string gkDebugIDStr5 = " Debug ID : 5";
 
        const string gkDebugStrTimesAroundLoop = "Nth PG (timesAroundLoop) = "; //added to the start of line to add time count around loop
        const string gkDebugStrPriceGroup = " ; priceGroup = "; //added join two parameters for debug messages
 
 
        //Debug file name
        const string gkDebugFileName = "Debug.txt";		//!Variable name for additional debug file and name
        const string gkDebugFileType = "txt";			//variable file type
 
        //Headers on import file - order important
        const string gkStrHdrUnitName = "UNM:";
        /// <summary>
        /// Column headings expected on the first line, in this exact order and case.
        /// ValidateHeadings and AppendHeadings both list them in the same sequence, and the
        /// gkIdxHdr constants below give each one's zero-based field position. Changing one of the
        /// three places means changing all of them.
        /// </summary>
        const string gkStrHdrDescription = "DSC:";
        const string gkStrHdrLookupPrice = "LKPR:";
        const string gkStrHdrSeries = "SERIES:";
        const string gkStrHdrStart = "START:";
        const string gkStrHdrFinish = "FINISH:";
        const string gkStrHdrGraphic = "GPHC:";
 
        const string gkStrHdrPriceLinkTypeOne = "PRLT1:";
        const string gkStrHdrPriceLinkTypeTwo = "PRLT2:";
        const string gkStrHdrPriceLinkTypeThree = "PRLT3:";
 
        const string gkStrHdrPriceType = "PRTABTYP:";
        const string gkStrHdrPriceStage = "PRTABSTG:";
 
        const string gkStrHdrXBrandingType = "BNDTYPEX:";
        const string gkStrHdrXBrandingDim = "BNDDIMX:";
 
        const string gkStrHdrYBrandingType = "BNDTYPEY:";
        const string gkStrHdrYBrandingDim = "BNDDIMY:";
 
        const string gkStrHdrZBrandingType = "BNDTYPEZ:";
        const string gkStrHdrZBrandingDim = "BNDDIMZ:";
 
        const string gkStrHdrRoundingSize = "RNDSIZE:";
 
        /// <summary>
        /// INDEX:, EXCHGE: and DSC: are checked as headings only; no row value in their columns is
        /// read by this code.
        /// </summary>
        const string gkStrHdrIndexPrices = "INDEX:";
 
        const string gkStrHdrFactorGroup = "FACGRP:";
        const string gkStrHdrExchangeMark = "EXCHGE:";
        const string gkStrHdrPriceTableID = "PRTABID:";
        const string gkStrHdrPriceTableType = "PRTYPE:";
        const string gkStrHdrPercentPrice = "PERCENT:";
        const string gkStrHdrIncVAT = "PRINCVAT:";
 
        /// <summary>
        /// The last two headings name the first price group / price pair. Data rows may repeat such
        /// pairs beyond column 27, and ImportPriceTable reads them two at a time.
        /// </summary>
        const string gkStrHdrPGName = "PGName:";
        const string gkStrHdrPGEntry = "PGEntry:";
 
        //finally
        const int gkNumHeaders = 28; //total number of headers (= array entires) in above strings
 
        //Now the indexes of the headers
        const int gkIdxHdrUnitName = 0;
        /// <summary>
        /// Zero-based positions into a tab-split row. They must match the heading order above,
        /// because rows are never matched to headings by name. gkNumHeaders, 28, is one more than
        /// the last index and is also the field count that separates data rows from shorter rows in
        /// Import.
        /// </summary>
        const int gkIdxHdrDescription = 1;
        const int gkIdxHdrLookupPrice = 2;
        const int gkIdxHdrSeries = 3;
        const int gkIdxHdrStart = 4;
        const int gkIdxHdrFinish = 5;
        const int gkIdxHdrGraphic = 6;
        const int gkIdxHdrPriceLinkTypeOne = 7;
        const int gkIdxHdrPriceLinkTypeTwo = 8;
        const int gkIdxHdrPriceLinkTypeThree = 9;
        const int gkIdxHdrPriceType = 10;
        const int gkIdxHdrPriceStage = 11;
 
        const int gkIdxHdrXBrandingType = 12;
        const int gkIdxHdrXBrandingDim = 13;
        const int gkIdxHdrYBrandingType = 14;
        const int gkIdxHdrYBrandingDim = 15;
        const int gkIdxHdrZBrandingType = 16;
        const int gkIdxHdrZBrandingDim = 17;
 
        const int gkIdxHdrRoundingSize = 18;
        const int gkIdxHdrIndexPrices = 19;
        const int gkIdxHdrFactorGroup = 20;
        const int gkIdxHdrExchangeMark = 21;
        const int gkIdxHdrPriceTableID = 22;
        const int gkIdxHdrPriceTableType = 23;
        const int gkIdxHdrPercentPrice = 24;
        const int gkIdxHdrIncVAT = 25;
        const int gkIdxHdrPGName = 26;
        const int gkIdxHdrPGEntry = 27;
 
        //Error messages
 
        const string gkErrInvalidNumberOfHeadings = "Error : Invalid number of headings in import file.";
        const string gkErrIncorrectHeadings = "Error : Incorrect headings found in import file.";
 
        const string gkErrInvalidNumberOfFields = "Error : Invalid number of fields found. ";
        const string gkErrPriceTableNotImported = "Price table will !be imported. ";
        const string gkErrPriceIndexOutOfRange = "Error : Price index out of range. ";
        const string gkErrPriceGroupOutOfRange = "Error : Price group out of range. ";
        const string gkErrUnitNotFound = "Error : Unit !found. ";
        const string gkErrFailedToOpenImportFile = "Error : Failed to open the import file.";
        const string gkErrInvalidPriceSlpitType = "Error : Invalid price split type. ";
        const string gkErrInvalidPriceTableID = "Error: Invalid price table ID. ";
        const string gkErrCorrectValues = "Correct values are: ";
 
        const string gkSelectImportFilePrompt = "Please select the import text file.";
 
        //Minimum line length, nothing should be shorter than 11 chars
        const int gkMinImportLineLength = 11;
 
        //dialogue that appears when importing
        const string gStrProgressMessage = "Importing Price Table : ";
 
        //characters
        const char gkTabChar = (char)9;
        /// <summary>
        /// Used only to break the invalid-field-count message so the raw row shows on its own line.
        /// </summary>
        const char gkReturnChar = (char)13;
 
        //Single char delim strings for header = data
        const char gkStrFieldDelim = '\t';	//tab mark after every header in fields list until measure number, also appears at end of list prior to <CR>
        const string gkSpaceStr = "spc ";
        const string gkTabStr = "tab ";
        const string gkEqualsStr = "=";
        /// <summary>
        /// Split-by-DLT price group cells are split on this character, and the text after the first
        /// one is parsed as a DLT entry ID, so "Zone:3" gives 3. Any text after a second colon is
        /// ignored.
        /// </summary>
        const char gkStrPGEntryDelim = ':';	//for getting numbers out of price group field that looks like "More than 12 mile (2)"
 
        //values in the import
        const string gkStrTrue = "Y";
        /// <summary>
        /// Only the exact upper-case gkStrTrue counts as true in BoolFromString. gkStrFalse is
        /// never compared, so any other text, blank included, reads as false.
        /// </summary>
        const string gkStrFalse = "N";
 
        /// <summary>
        /// These three fixed price split names are recognised by LookupPriceType before it falls
        /// back to the split names of the row's first DLT type. Matching is exact and
        /// case-sensitive.
        /// </summary>
        const string gkStrPriceSingle = "Single";
        const string gkStrPriceSplitByDLT = "SplitByDLT";
        const string gkStrPriceTypePrimary = "Primary";
 
 
        //just so semantic rather than numeric for point of request
        const int gkPrimaryPriceSplit = 1;
        /// <summary>
        /// gkPrimaryPriceSplit, 1, is the same value LookupPriceType returns for the first named
        /// split of a DLT type. gkInvalidPriceSplit signals that no name matched, and
        /// ImportPriceTable stops the row on it.
        /// </summary>
        const int gkInvalidPriceSplit = -1;
 
        //this is to create a new price table
        const int gkNewPriceTableID = 0;
 
        //values in import file      
        const double gkPriceNA = -2147483647.0; // This is what fusion uses to signal no price
        /// <summary>
        /// A price cell holding exactly this letter is stored as gkPriceNA instead of being parsed.
        /// </summary>
        const string gkStrPriceNA = "X"; //letter used in import price group price should = zero unless otherwise noted in general
        const string gkStrUnusedPriceGroup = "Not Used";
        /// <summary>
        /// A percent column equal to this value (65535 once parsed as an integer) marks the whole
        /// unit as percentage priced. Any other value is passed to the table as the ID to apply a
        /// percentage to.
        /// </summary>
        const int gkPercentFlagID = 0xFFFF;
 
 
        /// <summary>
        /// Band row counter shared by Import and ImportPriceTable. At 0, prices go to entry 1, and
        /// each row that adds an X, Y or Z band raises it by one so that row's prices go to the
        /// matching entry. Import resets it to 0 whenever the unit, date range, table ID or stage
        /// changes, or when a new table is created. Being static, it keeps its value between calls
        /// within one process.
        /// </summary>
        static int kBandCount; //working number of bands for each price table, set in import (and used in the import table method, so record passed in as static, should be neater to use passed in variable.
 
        const char gkDateDelimiter = '/';
 
 
        /// <summary>
        /// Entry point marked for the scripting host. It asks for the import file, sizes the
        /// progress dialog by the file's line count, then reads the heading line and runs Import
        /// only if every heading matches. It returns true on every path, including a cancelled
        /// dialog and failed validation, and reports a cancelled file dialog with the open-failure
        /// message.
        /// </summary>
        [MainAttribute()]
        public static bool Main(Catalogue catalogue) {
            FusionSystem theSystem = new FusionSystem();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = gkSelectImportFilePrompt;
            openFileDialog.InitialDirectory = theSystem.UserDocumentsFolder;
 
            if (DialogResult.OK == openFileDialog.ShowDialog()) {
                // CountLines reads the whole file once just for this total, so the file is read
                // twice. The count includes the heading line and blank lines, while Import
                // advances the bar only for rows longer than the minimum length.
                ProgressDialog progress = new ProgressDialog(CountLines(openFileDialog.FileName));
                progress.ChangeMessage(gStrProgressMessage);
 
                //ENCODING
                //should allw for everthing but German where swap values required if keyboard text used and not extended ASCII
                //Type #1 for 1252 Latin I
                StreamReader theImportTextFile = new StreamReader(openFileDialog.FileName, System.Text.Encoding.GetEncoding(1252));
 
                // The heading line goes through the same trailing-whitespace trim as data rows, so
                // a trailing tab after the last heading doesn't add an empty 29th field.
                string theLineText = string.Empty;
                ReadCleanLine(theImportTextFile, ref theLineText);
 
                if (ValidateHeadings(theLineText)) {
                    Import(catalogue, theImportTextFile, progress);
                }
            } else {
                MessageBox.Show(gkErrFailedToOpenImportFile);
            }
 
            return true;
        }
 
        /// <summary>
        /// Returns true only if the heading line, split on tabs, has exactly 28 fields equal in
        /// order and case to the expected headings. A wrong count shows the expected list and skips
        /// the per-field check; a correct count with any mismatch shows it as well. The loop
        /// doesn't stop at the first mismatch, but the result is the same. An empty line splits
        /// into one empty field and fails the count.
        /// </summary>
        static bool ValidateHeadings(string headingsLine) {
            bool match = true;
            string[] fields = headingsLine.Split(gkTabChar);
            int numFields = fields.Length;
            List<string> headings = new List<string>();
            headings.Add(gkStrHdrUnitName);
            headings.Add(gkStrHdrDescription);
            headings.Add(gkStrHdrLookupPrice);
            headings.Add(gkStrHdrSeries);
            headings.Add(gkStrHdrStart);
            headings.Add(gkStrHdrFinish);
            headings.Add(gkStrHdrGraphic);
            headings.Add(gkStrHdrPriceLinkTypeOne);
            headings.Add(gkStrHdrPriceLinkTypeTwo);
            headings.Add(gkStrHdrPriceLinkTypeThree);
            headings.Add(gkStrHdrPriceType);
            headings.Add(gkStrHdrPriceStage);
            headings.Add(gkStrHdrXBrandingType);
            headings.Add(gkStrHdrXBrandingDim);
            headings.Add(gkStrHdrYBrandingType);
            headings.Add(gkStrHdrYBrandingDim);
            headings.Add(gkStrHdrZBrandingType);
            headings.Add(gkStrHdrZBrandingDim);
            headings.Add(gkStrHdrRoundingSize);
            headings.Add(gkStrHdrIndexPrices); //20th item in, "INDEX:",
            headings.Add(gkStrHdrFactorGroup);
            headings.Add(gkStrHdrExchangeMark);
            headings.Add(gkStrHdrPriceTableID);
            headings.Add(gkStrHdrPriceTableType);
            headings.Add(gkStrHdrPercentPrice);
            headings.Add(gkStrHdrIncVAT);
            headings.Add(gkStrHdrPGName);
            headings.Add(gkStrHdrPGEntry);
 
            if (numFields != gkNumHeaders) {
                headings.Insert(1, gkErrCorrectValues);
                List<string> buttons = new List<string>();
                DisplayFieldText(gkErrInvalidNumberOfHeadings, headings, buttons, true);
                match = false;
            }
 
            if (match) {
                for (int counter = 0; counter < numFields; counter++) {
                    if (fields[counter] != headings[counter]) {
                        match = false;
                    }
                }
 
                if (match == false) {
                    headings.Insert(1, gkErrCorrectValues);
                    List<string> buttons = new List<string>();
                    DisplayFieldText(gkErrIncorrectHeadings, headings, buttons, true);
                }
            }
 
            return match;
        }
 
 
        //adds a date range to the unit, or returns the index of a matching existing one
        public static int AddDateRange(Unit unit, string startStr, string endStr) {
            // Looks for an existing range on the unit's default series whose start and finish,
            // formatted as dd/MM/yy, equal the given strings, and returns its 1-based position.
            // Otherwise it parses the strings and inserts a new range, returning the index from
            // InsertDateRange. Matching is by text, so "27/09/05" matches a range starting 27
            // September 2005, but "27/9/05" does not and leads to an insert. The unit must not be
            // null.
            int rangeIndex = 0;
            //unit info first
            int seriesNum = unit.CountDateRanges(Constants.kcgDefaultSeriesID);
            bool dateRangeFound = false;
 
            for (int counter = 1; counter <= seriesNum; counter++) //no solid way to find only date(s) specific to script, so count through all available
            {
                // Seed values only; GetDateRange fills both through ref.
                DateTime existingStartTime = System.DateTime.Now;
                DateTime existingFinishTime = System.DateTime.Now;
                unit.GetDateRange(Constants.kcgDefaultSeriesID, counter, ref existingStartTime, ref existingFinishTime);
 
                // The invariant culture keeps the slash separator whatever the machine's date
                // settings, so comparison with the file's text depends only on the digits.
                string existingStartstr = existingStartTime.ToString("dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
                string existingFinishstr = existingFinishTime.ToString("dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
 
                if (existingStartstr == startStr && existingFinishstr == endStr) {
                    dateRangeFound = true;
                    rangeIndex = counter;
                    // Setting the counter to the count ends the loop after this pass and keeps the
                    // first matching range.
                    counter = seriesNum; //quit through to the end
                }
            }
 
            if (!dateRangeFound) {
                //Create the string.
 
                //Example date string is 27/09/2005,05/11/2005
 
                //date #1
                string yearOneStr = string.Empty;
                string monthOneStr = string.Empty;
                string dayOneStr = string.Empty;
                //date #2
                string yearTwoStr = string.Empty;
                string monthTwoStr = string.Empty;
                string dayTwoStr = string.Empty;
 
 
                // If either string doesn't split into exactly three slash-separated parts, no
                // range is added and the non-dated ID is returned, so the row is priced as
                // undated.
                if (!DeleteDelimiters(startStr, ref yearOneStr, ref monthOneStr, ref dayOneStr) || !DeleteDelimiters(endStr, ref yearTwoStr, ref monthTwoStr, ref dayTwoStr)) {
                    return (Constants.kcgNonDatedTableID);
                }
 
                //add year stubs
                yearOneStr = "20" + yearOneStr;
                yearTwoStr = "20" + yearTwoStr;
 
 
                // Two-digit years get a 20 prefix, so "27/09/05" becomes new DateTime(2005, 9,
                // 27). Convert.ToInt32 throws on non-numeric parts, and the DateTime constructor
                // throws on an impossible date such as 31/02/05; neither is caught here.
                DateTime addStart = new DateTime(Convert.ToInt32(yearOneStr), Convert.ToInt32(monthOneStr), Convert.ToInt32(dayOneStr));
 
                DateTime addEnd = new DateTime(Convert.ToInt32(yearTwoStr), Convert.ToInt32(monthTwoStr), Convert.ToInt32(dayTwoStr));
 
                // The new range is always added to the default series, whatever series the row
                // names.
                rangeIndex = unit.InsertDateRange(Constants.kcgDefaultSeriesID, addStart, addEnd);
            }
 
            return (rangeIndex);
        }
 
        //Takes year, month and day delimiting strings out of string from date field, returns if date looks valid (must be three fields)
        static bool DeleteDelimiters(string input, ref string delimiterYear, ref string delimiterMonth, ref string delimiterDay) {
            // Splits a day/month/year string on '/' into its three parts without checking that
            // they're numeric, so "05/11/05" gives day "05", month "11" and year "05". Any other
            // part count, such as "05-11-05" (one part) or "5/11/05/x" (four), returns false and
            // leaves the ref arguments unchanged.
            int yearIndex = 2;
            int monthIndex = 1;
            int dayIndex = 0;
            bool fieldExtractSuccess = false;
            int validDateFields = 3;
            string[] dateFields = input.Split('/');
 
            if (validDateFields == dateFields.Length) {
                delimiterYear = dateFields[yearIndex];
                delimiterMonth = dateFields[monthIndex];
                delimiterDay = dateFields[dayIndex];
                fieldExtractSuccess = true;
            }
 
            return (fieldExtractSuccess);
        }
 
 
        /// <summary>
        /// Reads data rows until ReadCleanLine reports the end of the file, handling each by its
        /// field count. Rows of 11 characters or fewer, or with 6 fields or fewer, are skipped;
        /// exactly 7 fields selects a unit and clears its price tables; 8 to 27 fields are reported
        /// as an error; 28 or more make a data row written into a price table. State carried
        /// between rows decides when the band counter resets, when the previous unit is saved, and
        /// which table list is written back.
        /// </summary>
        static void Import(Catalogue catalogue, StreamReader importFile, ProgressDialog progress) {
            //state
            bool rowsToRead = true;
            string theRow = string.Empty;  //needs setting before used 
 
            // Table ID of the last row that reached a valid table; a row with a different ID
            // starts its bands from zero.
            int lastPriceGroup = 0;
            
            PriceTableList seriesPriceTableList = null;
 
            Unit currentUnit = null;
            // Unit name of the previous long-enough row, empty until the first one, and compared
            // with each data row's name to detect a unit change.
            string lastUnitName = string.Empty;
 
            // Type and stage phrases of the last row handled. They outlive the row so that the
            // unit-change flush and the final flush write back the matching list.
            string typePhrase = string.Empty;
            string stagePhrase = string.Empty;
 
            string thisStartDate = string.Empty;
            string thisEndDate = string.Empty;
 
            int thisDateRangeID = 0; //if this changes, need to reset band count
            int lastDateRangeID = 0; //last row's value
 
            // Parsed from the series column of each row with more than 6 fields, falling back to
            // the default series when that column is blank or not a number.
            int seriesID = 0;
            int thisSeriesID = Constants.kcgDefaultSeriesID;
 
            // Stage of the last imported table; a change of stage resets the band counter.
            string lastUnitStage = string.Empty;
 
            // Name of the unit held in currentUnit. It changes only when a different name is read,
            // which is also when the previous unit is saved.
            string lastUnitSeriesName = string.Empty;
 
            while (rowsToRead) { //continue reading data rows till end
 
                //The price tables read for this row
                PriceTableList rowPriceTableList = null;
 
                //an individual read in - row at a time, valid or not (will read to in till the end of the file
                rowsToRead = ReadCleanLine(importFile, ref theRow);
 
                //Don't try and parse rows that are less than the minimum length, there is nowhere near enough data to make a valid row.
                if (theRow.Length > gkMinImportLineLength) {
                    //Main variables for this row
                    string[] rowValues;
                    // Fields are split on tabs only, so empty cells between tabs stay as empty
                    // strings and every column keeps its index.
                    rowValues = theRow.Split(gkTabChar);
 
                    List<string> values = new List<string>(rowValues);
                    int total = values.Count; //total fields on row - dependent on number of not tested column headers
 
                    // Rows with six fields or fewer are skipped entirely, though they still
                    // advance the progress bar.
                    if (total > 6) {
 
                        if (!Int32.TryParse(values[3], out seriesID)) {
                            seriesID = Constants.kcgDefaultSeriesID;
                        }
 
                        //first if is when a blank line available
                        if (total < gkNumHeaders) {
                            // A 7-field row is a unit header; any other count below 28 is reported
                            // with the raw row. Before the report, the row's type, stage and date
                            // range are still recorded, and AddDateRange may insert a range on
                            // currentUnit.
                            if (total != 7)      //happens when this is first read so cancel, the fist (seven) entries will be empty at this point - actually eight will be but can't test for that  
                            {
                                typePhrase = values[gkIdxHdrPriceType];  //PR Tables column header "PRTABTYP:"
                                stagePhrase = values[gkIdxHdrPriceStage]; // "PRTABSTG:"
 
                                thisStartDate = values[gkIdxHdrStart];// "START:"
                                thisEndDate = values[gkIdxHdrFinish];// "FINISH:"
 
                                if (thisStartDate == "" && thisEndDate == "") {
                                    thisDateRangeID = Constants.kcgNonDatedTableID;
                                } else {
                                    thisDateRangeID = AddDateRange(currentUnit, thisStartDate, thisEndDate);
                                }
 
                                char nl = gkReturnChar;
 
                                MessageBox.Show(gkErrInvalidNumberOfFields + nl.ToString() + theRow);
                            } else {
                                // Switching to a new unit saves the previous one first; a repeated
                                // name keeps the same Unit object and doesn't save it.
                                if (lastUnitSeriesName == "") {
                                    currentUnit = catalogue.GetUnit(values[gkIdxHdrUnitName]); // "UNM:"
                                    lastUnitSeriesName = values[0];
                                } else if (lastUnitSeriesName != values[0]) {
                                    if (currentUnit != null) {
                                        currentUnit.Save();
                                    }
                                    currentUnit = catalogue.GetUnit(values[gkIdxHdrUnitName]); // "UNM:"
                                    lastUnitSeriesName = values[0];
                                }
 
                                // Every price table of every series and date range on the unit is
                                // deleted, and the unit saved, before its data rows are read.
                                if (currentUnit != null) {
                                    DeleteAllPriceTables(currentUnit);
                                }
 
                                // Blank phrases mean that, if the unit-change flush runs on the
                                // next data row, it matches no type and writes nothing back.
                                typePhrase = "";
                                stagePhrase = "";
                            }
                        } else {
                            // On the first data row after a different unit name, the table list
                            // for the previous type and stage is read and stored back under the
                            // new row's series. This runs before currentUnit changes below, so it
                            // acts on the previous unit. It is skipped for the first row of the
                            // file, when lastUnitName is still empty.
                            if (lastUnitName != "" && lastUnitName != values[0]) {
                                kBandCount = 0;
 
                                if (currentUnit != null) {
                                    thisSeriesID = seriesID;
 
                                    if (typePhrase == "Basic" && stagePhrase == "Standard") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                    } else if (typePhrase == "Basic" && stagePhrase == "Trade") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                    } else if (typePhrase == "Basic" && stagePhrase == "Retail") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
 
                                    } else if (typePhrase == "Minimum" && stagePhrase == "Standard") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, Constants.kcgNonDatedTableID);
                                    } else if (typePhrase == "Minimum" && stagePhrase == "Trade") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                    } else if (typePhrase == "Minimum" && stagePhrase == "Retail") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                    } else if (typePhrase == "Maximum" && stagePhrase == "Standard") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                    } else if (typePhrase == "Maximum" && stagePhrase == "Trade") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                    } else if (typePhrase == "Maximum" && stagePhrase == "Retail") {
                                        seriesPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                        currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                    }
                                } else {
                                    MessageBox.Show(gkErrUnitNotFound + lastUnitName);
                                }
                            }
 
                            // Resets the counter when the date range left by earlier rows differs
                            // from the last one recorded, before this row's own range is worked
                            // out below.
                            if (thisDateRangeID != lastDateRangeID) {
                                kBandCount = 0; // variable static gloval than needs changing
                                lastDateRangeID = thisDateRangeID;
                            }
 
                            // Shows the unit name of the row being imported in the progress
                            // dialog.
                            String displayMessage = gStrProgressMessage;
                            displayMessage += values[0];
 
                            progress.ChangeMessage(displayMessage);
 
                            // Same unit switch as for 7-field rows. A unit reached without a
                            // header row still saves the previous unit and loads the new one, but
                            // its old price tables are not deleted.
                            if (lastUnitSeriesName == "") {
                                currentUnit = catalogue.GetUnit(values[gkIdxHdrUnitName]); // "UNM:"
                                lastUnitSeriesName = values[gkIdxHdrUnitName];
                            } else if (lastUnitSeriesName != values[gkIdxHdrUnitName]) {
                                if (currentUnit != null) {
                                    currentUnit.Save();
                                }
                                currentUnit = catalogue.GetUnit(values[gkIdxHdrUnitName]); // "UNM:"
                                lastUnitSeriesName = values[gkIdxHdrUnitName];
                            }
 
                            if (currentUnit != null) {
                                typePhrase = values[gkIdxHdrPriceType];// "PRTABTYP:"
                                stagePhrase = values[gkIdxHdrPriceStage]; // "PRTABSTG:"
 
                                thisStartDate = values[gkIdxHdrStart]; // "START:"
                                thisEndDate = values[gkIdxHdrFinish];// "FINISH:"
 
                                // Both dates blank selects the non-dated tables. If one is blank
                                // and the other filled, the row goes to AddDateRange, where the
                                // blank one fails the three-part split and also yields the
                                // non-dated ID.
                                if (thisStartDate == "" && thisEndDate == "") {
                                    thisDateRangeID = Constants.kcgNonDatedTableID;
                                } else {
                                    thisDateRangeID = AddDateRange(currentUnit, thisStartDate, thisEndDate);
                                }
 
                                //alter bandcount if new range
                                if (thisDateRangeID != lastDateRangeID) {
                                    kBandCount = 0; // variable static gloval than needs changing
                                    lastDateRangeID = thisDateRangeID;
                                }
 
                                thisSeriesID = seriesID;
 
                                //first check that the series has data, otherwise copy it from the default series
                                if (!(currentUnit).HasDataForSeries(thisSeriesID)) {
                                    // A series with no data first gets the default series' drawing
                                    // numbers and its Basic/Standard table list for this date
                                    // range copied in, before the row's own list is fetched.
                                    int num = 0;
                                    int den = 0;
                                    currentUnit.GetDrawingNum(Constants.kcgDefaultSeriesID, ref num, ref den);
                                    currentUnit.SetDrawingNum(thisSeriesID, num, den);
                                    seriesPriceTableList = currentUnit.GetPriceTables(Constants.kcgDefaultSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                    currentUnit.SetPriceTables(seriesPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                }
 
                                // Picks the table list for the row's type and stage. An
                                // unrecognised pair, such as Basic with a blank stage, leaves
                                // rowPriceTableList null, so existing-table rows can't find their
                                // table and new tables aren't attached.
                                if (typePhrase == "Basic" && stagePhrase == "Standard") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                } else if (typePhrase == "Basic" && stagePhrase == "Trade") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                } else if (typePhrase == "Basic" && stagePhrase == "Retail") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
 
                                } else if (typePhrase == "Minimum" && stagePhrase == "Standard") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                } else if (typePhrase == "Minimum" && stagePhrase == "Trade") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                } else if (typePhrase == "Minimum" && stagePhrase == "Retail") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
 
                                } else if (typePhrase == "Maximum" && stagePhrase == "Standard") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                } else if (typePhrase == "Maximum" && stagePhrase == "Trade") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                } else if (typePhrase == "Maximum" && stagePhrase == "Retail") {
                                    rowPriceTableList = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                }
 
                                // Both flags need exactly Y. A row with either one set still
                                // updates the unit's lookup flag below, but imports no prices.
                                bool priceLink = BoolFromString(values[6]); // gkIdxHdrGraphic = 6
                                bool lookupPrice = BoolFromString(values[gkIdxHdrLookupPrice]); // gkIdxHdrLookupPrice =2
 
                                // Written only when it differs, so the unit's flag ends up
                                // following the last row read for it.
                                if (currentUnit.LookupPriceFlag != lookupPrice) {
                                    currentUnit.SetLookupPriceFlag(lookupPrice);
                                }
 
                                //or is true lookup or price link = false
                                if (!((priceLink) || (lookupPrice))) {
                                    // Blank or non-numeric table IDs parse to 0 and so count as
                                    // new tables, just like an explicit 0.
                                    int priceTableID = 0;
                                    Int32.TryParse(values[gkIdxHdrPriceTableID], out priceTableID);// "PRTABID:"
                                    PriceTable priceTable = null;
 
                                    if (priceTableID == gkNewPriceTableID) {
                                        // The band counter restarts for a new table.
                                        priceTable = catalogue.CreateNewPriceTable();
                                        kBandCount = 0;
                                    } else {
                                        //bands passed from here, static global but should be passed as variable...maybe not as we need a global counter.
 
                                        if (priceTableID != lastPriceGroup) {
                                            // Consecutive rows with the same ID keep counting
                                            // bands into the same table; a different ID starts
                                            // again from zero.
                                            kBandCount = 0;
                                        }
 
                                        if (rowPriceTableList != null) {
                                            // Table IDs are 1-based positions in the row's list.
                                            // With 3 tables, IDs 1 to 3 are accepted, and 4 or -1
                                            // is reported.
                                            if (priceTableID > 0 && priceTableID <= rowPriceTableList.Count()) {
                                                priceTable = rowPriceTableList.GetNthPriceTable(priceTableID);
 
                                                // The first row for an existing table clears all its
                                                // X, Y and Z bands, so the file's bands replace
                                                // them.
                                                if (kBandCount == 0) {
                                                    DeleteAllPriceBands(priceTable);
                                                }
                                            } else {
                                                List<string> buttons = new List<string>();
                                                string theExtraText = gkErrInvalidPriceTableID;
                                                List<string> columnHeader = new List<string>();
                                                // A copy of the row is shown because the dialog
                                                // prefixes each entry with its heading in place, and
                                                // values is read again after this.
                                                DisplayFieldText(theExtraText, new List<string>(values), buttons, true);
                                            }
                                        }
                                    }
 
                                    //proceed with valid price table entry
                                    if (priceTable != null) {
                                        //band count fix here
                                        if ((lastUnitName == values[0] && priceTableID == gkNewPriceTableID) || lastUnitStage != stagePhrase) {
                                            // A new table on a row of the same unit as the
                                            // previous row, or any change of stage, starts its
                                            // bands from zero.
                                            kBandCount = 0;
                                        }
 
                                        // Fills DLT types, bands, split type, percentage, VAT and
                                        // prices on the table, and moves kBandCount. It may stop
                                        // early after showing an error, and the steps below still
                                        // run.
                                        ImportPriceTable(catalogue, priceTable, currentUnit, values, thisSeriesID);
 
                                        // Rounding size is read as millimetres. Unparsable text
                                        // gives 0 mm, while a blank cell leaves the table's
                                        // setting untouched.
                                        if (values[gkIdxHdrRoundingSize] != "") { // gkIdxHdrRoundingSize" = 18,  
                                            double dimensionInMM = 0;
                                            Double.TryParse(values[gkIdxHdrRoundingSize], out dimensionInMM);
                                            priceTable.SetRoundingSize(new Distance(Distance.EUnit.MetricMM, dimensionInMM));
                                        }
 
                                        // A blank factor group leaves the table's setting
                                        // untouched; unparsable text sets 0.
                                        if (values[gkIdxHdrFactorGroup] != "") { //gkIdxHdrFactorGroup = 20
                                            int factorGroup = 0;
                                            Int32.TryParse(values[gkIdxHdrFactorGroup], out factorGroup);
                                            priceTable.SetFactorGroup(factorGroup);
                                        }
 
                                        // Only new tables are added to the list; existing tables
                                        // were taken from it.
                                        if (priceTableID == gkNewPriceTableID && rowPriceTableList != null) {
                                            rowPriceTableList.AddPriceTable(priceTable);
                                        }
 
                                        // The list is written back to the unit under the same
                                        // type, stage, series and date range it was read from.
                                        if (typePhrase == "Basic" && stagePhrase == "Standard") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                        } else if (typePhrase == "Basic" && stagePhrase == "Trade") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        } else if (typePhrase == "Basic" && stagePhrase == "Retail") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
 
                                        } else if (typePhrase == "Minimum" && stagePhrase == "Standard") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                        } else if (typePhrase == "Minimum" && stagePhrase == "Trade") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        } else if (typePhrase == "Minimum" && stagePhrase == "Retail") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
 
                                        } else if (typePhrase == "Maximum" && stagePhrase == "Standard") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                                        } else if (typePhrase == "Maximum" && stagePhrase == "Trade") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                                        } else if (typePhrase == "Maximum" && stagePhrase == "Retail") {
                                            currentUnit.SetPriceTables(rowPriceTableList, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                                        }
 
                                        // Recorded only for rows that reached a table, so an
                                        // invalid ID doesn't change what counts as the previous
                                        // table.
                                        lastPriceGroup = priceTableID;
                                        lastUnitStage = stagePhrase;
                                    }
                                }
                            } else {
                                MessageBox.Show(gkErrUnitNotFound + values[gkIdxHdrUnitName]);
                            }
                        }
                    }
 
                    // Progress moves once for each row longer than the minimum length, whatever
                    // its field count.
                    progress.Next();
                    // Set after every such row, including header and error rows, and used by the
                    // next row's unit-change check.
                    lastUnitName = values[gkIdxHdrUnitName];
                }
            }
 
            //Obligatory final check fo lost data.
            if (currentUnit != null) {
                // After the last row, the list for the final type and stage is read and stored
                // back, and the unit is saved; this is the only save for the last unit in the
                // file.
                PriceTableList seriesPriceTableListFinal = null;
                thisSeriesID = seriesID;
 
                if (typePhrase == "Basic" && stagePhrase == "Standard") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eStandardStage, thisDateRangeID);
                } else if (typePhrase == "Basic" && stagePhrase == "Trade") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eTradeStage, thisDateRangeID);
                } else if (typePhrase == "Basic" && stagePhrase == "Retail") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eBasicTable, EPriceStageType.eRetailStage, thisDateRangeID);
                } else if (typePhrase == "Minimum" && stagePhrase == "Standard") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                } else if (typePhrase == "Minimum" && stagePhrase == "Trade") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                } else if (typePhrase == "Minimum" && stagePhrase == "Retail") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMinimumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                } else if (typePhrase == "Maximum" && stagePhrase == "Standard") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eStandardStage, thisDateRangeID);
                } else if (typePhrase == "Maximum" && stagePhrase == "Trade") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eTradeStage, thisDateRangeID);
                } else if (typePhrase == "Maximum" && stagePhrase == "Retail") {
                    seriesPriceTableListFinal = currentUnit.GetPriceTables(thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                    currentUnit.SetPriceTables(seriesPriceTableListFinal, thisSeriesID, EPriceTableType.eMaximumTable, EPriceStageType.eRetailStage, thisDateRangeID);
                }
                currentUnit.Save();
            } else {
                // Also shown when the file had no data rows, since currentUnit is still null then.
                MessageBox.Show(gkErrUnitNotFound + lastUnitName);
            }
 
 
        }
 
        //measures the length of the text file passed in and returns value
        static int CountLines(string path) {
            // Returns the number of lines by reading the whole file into memory, or 0 if the path
            // doesn't exist.
            int fileLength = 0;
 
            if (File.Exists(path)) {
                fileLength = File.ReadAllLines(path).Length;
            }
 
            return fileLength;
        }
 
 
        /// <summary>
        /// Applies one data row to one price table: DLT types from the three link columns, bands
        /// from the branding columns, then split type, percentage, VAT flag and the price group
        /// pairs from column 26 on. Prices are written to band entry kBandCount, or to entry 1 when
        /// it is 0, after this row's bands have moved the counter. It returns early after a dialog
        /// when the split type is unknown or the pair columns are uneven; settings made before that
        /// point stay on the table.
        /// </summary>
        static void ImportPriceTable(Catalogue catalogue, PriceTable priceTable, Unit theUnit, List<string> textFields, int seriesId) {
            bool splitByDlt = false; //prime def = false, sets true if more than one DLT type is used

            //start with DLT type
            int type1 = 0;
            // Blank or non-numeric link types parse to 0, meaning not set.
            Int32.TryParse(textFields[gkIdxHdrPriceLinkTypeOne], out type1);

            int type2 = 0;
            Int32.TryParse(textFields[gkIdxHdrPriceLinkTypeTwo], out type2);

            int type3 = 0;
            Int32.TryParse(textFields[gkIdxHdrPriceLinkTypeThree], out type3);

           //merely use one in DLT or two DLT types so only one to be set if two are zero
            if (type2 == 0 && type3 == 0) {
                // With the second and third types both 0, the first is set as the single DLT type,
                // even when it is 0 as well.
                priceTable.SetDLTType(type1);
            } else {
                //at this point, two DLT types must exist or more than two at some point
                splitByDlt = true;

                // Otherwise each non-zero type is added in column order, so 5, 0, 8 adds 5 and 8,
                // while 0, 7, 0 adds just 7. The split type is then left unset below.
                if (type1 != 0) {
                    priceTable.AddMultipleType(type1);
                }

                if (type2 != 0) {
                    priceTable.AddMultipleType(type2);
                }

                if (type3 != 0) {
                    priceTable.AddMultipleType(type3);
                }
            }
            //check to see if branding exists for each direction in turn and appropriate field entry.
            string entryPhrase = "Every";
 
            // Each direction adds a band when its dimension column holds a non-zero whole number;
            // all three are tried regardless of the others.
            bool widthEntries = AddPriceBand(textFields, priceTable, EDirection.X, entryPhrase, gkIdxHdrXBrandingType, gkIdxHdrXBrandingDim);
            bool heightEntries = AddPriceBand(textFields, priceTable, EDirection.Y, entryPhrase, gkIdxHdrYBrandingType, gkIdxHdrYBrandingDim);
            bool depthEntries = AddPriceBand(textFields, priceTable, EDirection.Z, entryPhrase, gkIdxHdrZBrandingType, gkIdxHdrZBrandingDim);
 
            // For example, a first row with a 600 mm width band takes the counter from 0 to 1, so
            // its prices go to entry 1, and the next row with a band makes it 2. A row with no
            // bands resets it to 0, and its prices overwrite entry 1.
            if (widthEntries || heightEntries || depthEntries) { //if any return true, width, height or depth has been added to price table
                kBandCount++;
            } else {
                kBandCount = 0;
            }
 
            // The split name is matched against the first link type's splits only, even when
            // several types are set.
            int priceTypeId = LookupPriceType(catalogue, type1, textFields[gkIdxHdrPriceTableType]); // gkIdxHdrPriceTableType = 23,  Trade, Standard, etc
            List<string> buttons;
 
            if (priceTypeId == gkInvalidPriceSplit) {
                buttons = new List<string>();
                DisplayFieldText(gkErrInvalidPriceSlpitType, textFields, buttons, true);
                return;
            }
 
            // With split-by-DLT on, no split type is set here.
            if (!splitByDlt) {
                priceTable.SetPriceSplitType(priceTypeId, seriesId);
            }
 
            int percentTableID = 0; 
            // A blank percent column parses to 0 and is still passed on as the table to apply a
            // percentage to.
            Int32.TryParse(textFields[gkIdxHdrPercentPrice], out percentTableID); // gkIdxHdrPercentPrice = 24
 
            if (percentTableID == gkPercentFlagID) {
                theUnit.SetIsPercentagePriced(true);        //sets by unit if percentage priced
            } else {
                priceTable.SetApplyPercentageToTableID(percentTableID, false);
            }
 
            // Only Y marks the prices as VAT-inclusive; anything else clears the flag.
            bool priceVATFlag = BoolFromString(textFields[gkIdxHdrIncVAT]); //gkIdxHdrIncVAT = 25
            priceTable.SetPricesIncludeVatFlag(priceVATFlag);
 
            int seriesFirstIndex = gkIdxHdrPGName; // gkIdxHdrPGName = 26, first price group
            int priceFirstIndex = gkIdxHdrPGEntry; // gkIdxHdrPGEntry = 27, first price entry for that group
            int counter = 0;
            int total = textFields.Count;
            const int matchWidth = 2;
            // Columns from 26 on are group/price pairs. With 32 fields, 6 remain, so priceStep is
            // 3 and the check below passes. With 33 fields, priceStep is again 3, but 3 * 2 + 26
            // is 32, not 33, so the row is rejected.
            int priceStep = (total - gkIdxHdrPGName) / matchWidth; //number of price group / price pairs
 
            if (((priceStep * matchWidth) + gkIdxHdrPGName) != total) {
                buttons = new List<string>();
                DisplayFieldText(gkErrInvalidNumberOfFields, textFields, buttons, true);
                return;
            }
 
            // The table's group count only grows to fit the pairs on this row; it never shrinks.
            if (priceTable.NumPriceGroups < priceStep) {
                priceTable.SetNumPriceGroups(priceStep);
            }
 
            //Read in the prices
            const int gkIncrement = 2;

            // Counts loop passes so the out-of-range dialog can say which pair went wrong.
            int timesAroundLoop = 1; //Debug

            //price group entries are in groups of two, the PG number and the PG entry used to evaluate price
            for (counter = seriesFirstIndex; counter + 1 < total; counter += gkIncrement) {
                // seriesFirstIndex and priceFirstIndex move with the loop counter, two at a time,
                // starting from columns 26 and 27, and the loop condition keeps the price index
                // inside the row.
                if (priceFirstIndex < total) {
                    if (priceFirstIndex >= gkIdxHdrPGName) {
                        string priceGroupStr = textFields[seriesFirstIndex];
 
                        int priceGroup = 0;
                        // A non-numeric group name parses to 0. The single-split path then reports
                        // it as out of range, and the split-by-DLT path replaces it when the name
                        // holds a colon.
                        Int32.TryParse(priceGroupStr, out priceGroup);
 
                        string priceStr = textFields[priceFirstIndex];
                        double priceValue = 0;
 
                        if (priceStr == gkStrPriceNA) {
                            priceValue = gkPriceNA;
                        } else {
                            // Double.TryParse uses the current culture, so the decimal separator
                            // in the file must match the machine's settings; unparsable prices
                            // become 0.
                            Double.TryParse(priceStr, out priceValue);
                        }
 
                        // Tables that aren't split by DLT take the group number straight from the
                        // cell.
                        if (Constants.kcgSplitByDLT != priceTypeId) {  //only add DLT entry # prices or non dependant on DLT type
 
                            // The group must lie between 1 and the number of pairs on this row.
                            // With 3 pairs, group 4 is reported and skipped, while the rest of the
                            // row still imports.
                            if (priceGroup <= priceStep && priceGroup > 0) {
                                if (kBandCount == 0) {
                                    priceTable.SetTablePrice(1, priceGroup, priceValue);  // the price entered is always written over the base entry (entry # 1)
                                } else {
                                    priceTable.SetTablePrice(kBandCount, priceGroup, priceValue);
                                }
                            } else {
                                List<string> buttons2 = new List<string>();
                                string theExtraText = gkErrPriceGroupOutOfRange;
 
                                string strTimesAroundLoop = gkDebugStrTimesAroundLoop;
                                strTimesAroundLoop += timesAroundLoop.ToString();
                                strTimesAroundLoop += gkDebugStrPriceGroup;
                                strTimesAroundLoop += priceGroup.ToString();
 
                                // The report uses a copy, so the pass count inserted at index 1
                                // doesn't shift textFields for the later pairs.
                                List<string> debugFields = new List<string>(textFields);
                                debugFields.Insert(1, strTimesAroundLoop); //inserts a value just after the heading #1 but not part of the heading
                                DisplayFieldText(theExtraText, debugFields, buttons2, true); //debug payload tells you all
                            }
                        } else { //else for splitByDLTType
                            //here for splitByDLT
                            string[] descAndAssociatedTypeId = priceGroupStr.Split(gkStrPGEntryDelim);
 
                            // Text like "Over 12:2" splits into "Over 12" and "2". Entry ID 2 is
                            // then looked up in the first type alone or, when several types are
                            // set, in each of the catalogue's types in turn.
                            if (descAndAssociatedTypeId.Length > 1) {
                                int entryId = 0;
                                Int32.TryParse(descAndAssociatedTypeId[1], out entryId);
 
 
                                if (type2 == 0 && type3 == 0) {     //for one type only
                                    priceGroup = GetDLTEntryIdFromDescAndTypeId(catalogue, entryId, type1);
                                } else {        //for combined types
 
                                    priceGroup = GetDLTEntryIdFromDsc(catalogue, entryId);
                                }
                            }
 
                            // A group left at 0, from a missing entry or from a cell without a
                            // colon that didn't parse, writes no price and shows no message.
                            if (priceGroup != 0) {
                                if (kBandCount == 0) {
                                    priceTable.SetTablePrice(1, priceGroup, priceValue);
                                } else {
                                    priceTable.SetTablePrice(kBandCount, priceGroup, priceValue);
                                }
                            }
                        }
 
                        seriesFirstIndex += gkIncrement;        //moves on into other PGs
                        priceFirstIndex += gkIncrement;         //moves on into other PGs
                    } else {
                        List<string> buttons3 = new List<string>();
                        string theExtraText3 = gkErrPriceIndexOutOfRange;
 
                        string strTimesAroundLoop3 = gkDebugStrTimesAroundLoop;
                        strTimesAroundLoop3 += timesAroundLoop.ToString();
 
                        textFields.Insert(1, strTimesAroundLoop3); //inserts a value just after the heading #1 but not part of the heading
                        DisplayFieldText(theExtraText3, textFields, buttons3, true);
                    }
                }
                timesAroundLoop++;
            }
        }
 
        /// <summary>
        /// Reads a whole-number dimension in millimetres from one column and, if it is non-zero,
        /// adds a band in the given direction, negating it when the type column equals entryStr
        /// exactly. A type of "Every" with 500 adds a -500 mm band, any other type with 500 adds
        /// +500 mm, and 0, blank or 500.5 add nothing. Returns whether a band was added.
        /// </summary>
        static bool AddPriceBand(List<string> textFields, PriceTable priceTable, EDirection direction, string entryStr, int typeField, int dimensionField) {
            int dimensionInMM = 0;
            Int32.TryParse(textFields[dimensionField], out dimensionInMM);
 
            string dimensionType = textFields[typeField];
 
            if (dimensionInMM != 0) {
                if (dimensionType == entryStr) {
                    dimensionInMM = 0 - dimensionInMM;
                }
 
                priceTable.AddBand(direction, new Distance(Distance.EUnit.MetricMM, dimensionInMM));
            }
 
            return (dimensionInMM != 0);
 
        }
 
        //Converts the odd text value in the importer to a value from the original DLT tye that was setup
        static int GetDLTEntryIdFromDsc(global::Fusion.Scripting.Catalogue catalogue, int theDLTEntryId) {
            // Searches the catalogue's DLT types in order for an entry with the given ID, and
            // returns the EntryID of the first one found, or 0 if no type has it.
            int lDLTEntryId = 0;
            int totalDLTTypes = catalogue.CountDLTTypes();
 
            for (int counter = 1; counter <= totalDLTTypes; counter++) {
                int DLTType = catalogue.GetNthDLTType(counter);
                DLTEntry dltEntry = catalogue.GetDLTEntry(DLTType, theDLTEntryId);
 
                if (dltEntry != null) {
                    lDLTEntryId = dltEntry.EntryID;
                    // Setting the counter to the total ends the loop after this pass.
                    counter = totalDLTTypes;
                }
            }
 
            return (lDLTEntryId);
        }
 
        /// <summary>
        /// Looks the entry up in one DLT type only, and returns its EntryID or 0 if that type has
        /// no such entry.
        /// </summary>
        static int GetDLTEntryIdFromDescAndTypeId(global::Fusion.Scripting.Catalogue catalogue, int theEntryId, int dltTypeId) {
            int lDLTEntryId = 0;
            DLTEntry dltEntry = catalogue.GetDLTEntry(dltTypeId, theEntryId);
 
            if (dltEntry != null) {
                lDLTEntryId = dltEntry.EntryID;
            }
 
            return (lDLTEntryId);
        }
 
        //Shows the fields in a list with a row of buttons, returns the index of the button pressed
        static int DisplayFieldText(string title, List<string> text, List<string> buttons, bool appendHeadings) {
            // Shows the title and one list line per string in a fixed 360 by 460 modal form with a
            // row of buttons along the bottom, and returns the zero-based index of the button
            // clicked. With appendHeadings set, the caller's list is first rewritten in place. An
            // empty button list gets a single OK button added; closing the form without a button
            // returns 0, the same as the first button.
            if (appendHeadings) {
                AppendHeadings(text);
            }
 
            var dialog = new Form();
            dialog.Text = title;
            dialog.Width = 360;
            dialog.Height = 460;
            dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
 
            string defaultButton = " OK ";
 
            if (buttons.Count == 0) {
                buttons.Add(defaultButton);
            }
 
            var listBox = new ListBox();
            listBox.Top = 0; //forces zero as worry had stray value as would not avoid button row properly
            listBox.Width = dialog.Width - 20;
            listBox.Height = dialog.Height - 64;
            listBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            foreach (string textField in text) {
                listBox.Items.Add(textField);
            }
 
            dialog.Controls.Add(listBox);
 
            int totalButtons = buttons.Count;
            List<int> assignedValues = new List<int>();
            int buttonHitNthNuss = 0;
            int left = 0;
 
            for (int counter = 0; counter < totalButtons; counter++) {
                var button = new Button();
                button.Text = buttons[counter];
                // The tag carries the button's index for the click handler, which stores it and
                // closes the form.
                button.Tag = counter;
                button.Top = listBox.Bottom;
                button.Left = left;
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                button.Click += (sender, e) => {
                    buttonHitNthNuss = (int)((Button)sender).Tag;
                    dialog.Close();
                };
 
                dialog.Controls.Add(button);
                // Buttons are placed left to right by their default width.
                left += button.Width;
            }
            dialog.ShowDialog();
 
            return (buttonHitNthNuss);
        }
 
 
        //reads in a clean line
        static bool ReadCleanLine(StreamReader file, ref string VARLineText) {
            // Reads the next line and removes trailing spaces and tabs one character at a time, so
            // "ABC\t \t" becomes "ABC". It returns false only at the end of the file, where the
            // line is set to empty. A line that trims to nothing still returns true, so Import
            // keeps reading.
            bool rowsToRead = false;
            VARLineText = file.ReadLine();
 
            if (VARLineText != null) {
                char spc = ' ';
                char tab = gkTabChar;
 
                bool blankOrTab = true;
                while (blankOrTab) {
                    int lineTextlen = (int)VARLineText.Length;
                    if (lineTextlen > 0) {
                        char checkValue = VARLineText[(int)(lineTextlen - 1)];
                        if ((checkValue == spc) || (checkValue == tab)) {
                            string newLine = VARLineText.Substring(0, (int)(lineTextlen - 1));
                            VARLineText = newLine;
                        } else {
                            blankOrTab = false;
                        }
                    } else {
                        blankOrTab = false;
                    }
                }
 
                rowsToRead = true;
            } else {
                VARLineText = "";
            }
 
            return (rowsToRead);
        }
 
        /// <summary>
        /// Maps a price type name to a split ID: the three fixed names first, then the 1-based
        /// position of a split of dltTypeID with the same name, and otherwise gkInvalidPriceSplit.
        /// Because named splits count from 1, "Primary" and the first named split give the same ID.
        /// </summary>
        static int LookupPriceType(Catalogue catalogue, int dltTypeID, string priceTypeString) {
            int priceTypeId = gkInvalidPriceSplit;
 
            if (priceTypeString == gkStrPriceSingle) {
                priceTypeId = Constants.kcgPriceSingle;
            } else if (priceTypeString == gkStrPriceSplitByDLT) {
                priceTypeId = Constants.kcgSplitByDLT;
            } else if (priceTypeString == gkStrPriceTypePrimary) {
                priceTypeId = gkPrimaryPriceSplit;
            } else {
                int priceSplits =  catalogue.DLTTypeCountPriceSplits(dltTypeID);
 
                for (int counter = 1; counter <= priceSplits; counter++) {
                    if (catalogue.DLTTypeGetNthSplitName(dltTypeID, counter) == priceTypeString) {
                        priceTypeId = counter;
                        // Jumping past the count ends the loop at the first matching name.
                        counter = priceSplits + 1;
                    }
                }
            }
 
            return (priceTypeId);
        }
 
 
        //must adapt for changes to import column ids
        static void AppendHeadings(List<string> textFields) {
            // Prefixes each entry of the list, in place, with its column heading and " =", so
            // "Sofa" at index 0 becomes "UNM: =Sofa". The 28 fixed headings cover the first
            // entries. Beyond them, PGName and PGEntry headings are added in turn until the counts
            // match, so a 31-entry list gets PGName, PGEntry and PGName for entries 29 to 31.
            // Shorter lists get prefixes only on the entries they have.
            List<string> headings = new List<string>();
            headings.Add(gkStrHdrUnitName);
            headings.Add(gkStrHdrDescription);
            headings.Add(gkStrHdrLookupPrice);
            headings.Add(gkStrHdrSeries);
            headings.Add(gkStrHdrStart);
            headings.Add(gkStrHdrFinish);
            headings.Add(gkStrHdrGraphic);
            headings.Add(gkStrHdrPriceLinkTypeOne);
            headings.Add(gkStrHdrPriceLinkTypeTwo);
            headings.Add(gkStrHdrPriceLinkTypeThree);
            headings.Add(gkStrHdrPriceType);
            headings.Add(gkStrHdrPriceStage);
            headings.Add(gkStrHdrXBrandingType);
            headings.Add(gkStrHdrXBrandingDim);
            headings.Add(gkStrHdrYBrandingType);
            headings.Add(gkStrHdrYBrandingDim);
            headings.Add(gkStrHdrZBrandingType);
            headings.Add(gkStrHdrZBrandingDim);
            headings.Add(gkStrHdrRoundingSize);
            headings.Add(gkStrHdrIndexPrices);
            headings.Add(gkStrHdrFactorGroup);
            headings.Add(gkStrHdrExchangeMark);
            headings.Add(gkStrHdrPriceTableID);
            headings.Add(gkStrHdrPriceTableType);
            headings.Add(gkStrHdrPercentPrice);
            headings.Add(gkStrHdrIncVAT);
            headings.Add(gkStrHdrPGName);
            headings.Add(gkStrHdrPGEntry);
 
            int totalHeaders = textFields.Count;
 
            //skip first 28, add group/value headings for the remaining fields
            for (int counter = (headings.Count + 1); counter <= totalHeaders; counter++) {
                // The loop counter moves by two per pass, and each add is guarded, so an odd
                // surplus ends on a PGName heading.
                if (headings.Count < totalHeaders) {
                    headings.Add(gkStrHdrPGName); //adds this heading if not enough group/value pairs
                }
                counter++;
                if (headings.Count < totalHeaders) {
                    headings.Add(gkStrHdrPGEntry); //adds this heading if not enough group/value pairs
                }
            }
 
            for (int counter = 0; counter < totalHeaders; counter++) {
                textFields[counter] = headings[counter] + " =" + textFields[counter];
            }
        }
 
        /// <summary>
        /// Deletes every band in X, Y and Z, working from the last 1-based band down so that
        /// removing one doesn't shift the positions still to be deleted.
        /// </summary>
        static void DeleteAllPriceBands(PriceTable priceTable) {
            EDirection[] directions = new EDirection[] { EDirection.X, EDirection.Y, EDirection.Z };
 
            foreach (EDirection dir in directions) {
                int bands = priceTable.CountBands(dir);
 
                for (int counter = bands; counter >= 1; counter--) {
                    priceTable.DeleteNthPriceBand(dir, counter);
                }
            }
        }
 
        /// <summary>
        /// Deletes every price table of every type and stage for each series, first the non-dated
        /// ones and then those of each date range of that series, and then saves the unit. The
        /// counter is a 1-based series position, which DeleteSpecificPriceTables maps to the series
        /// ID.
        /// </summary>
        static void DeleteAllPriceTables(Unit unit) {
            int seriesNum = unit.CountSeriesEntries();
 
            for (int counter = 1; counter <= seriesNum; counter++) {
                DeleteSpecificPriceTables(unit, counter, Constants.kcgNonDatedTableID); //delete the non dated series price table
 
                int lSeriesID = unit.GetNthSeriesEntryID(counter);
                int lNumDateRangesInSeries = unit.CountDateRanges(lSeriesID);
 
                for (int lIdx = 1; lIdx <= lNumDateRangesInSeries; lIdx++) {
                    DeleteSpecificPriceTables(unit, counter, lIdx);
                }
            }
 
            unit.Save();
        }
 
        /// <summary>
        /// Removes the tables of one list from last to first, writing the shortened list back to
        /// the unit after each removal; a null list means there is nothing to delete.
        /// </summary>
        static void DeleteSpecificPriceTable(Unit unit, int series, int dateRangeId, EPriceTableType tableType, EPriceStageType stageType) {
            PriceTableList priceTableList = unit.GetPriceTables(series, tableType, stageType, dateRangeId);
 
            if (priceTableList != null) {
                for (int nthTable = priceTableList.Count(); nthTable >= 1; nthTable--) {//Use for here rather than foreach as foreach doesn't appear to cope with deletes within the loop, this method is 'slow' but still works in a reasonable time scale
                    priceTableList.DeleteNthTable(nthTable);
                    unit.SetPriceTables(priceTableList, series, tableType, stageType, dateRangeId);
                }
            }
        }
 
        /// <summary>
        /// Turns a 1-based series position into its series ID, then clears the tables at one date
        /// range for every combination of values in the table type and stage enums.
        /// </summary>
        static void DeleteSpecificPriceTables(Unit unit, int seriesId, int dateRangeId) {
            int realSeriesID = unit.GetNthSeriesEntryID(seriesId);
            EPriceTableType[] pricetableTypes = (EPriceTableType[])typeof(EPriceTableType).GetEnumValues();
 
            foreach (EPriceTableType pricetableType in pricetableTypes) {
                EPriceStageType[] priceTableStageTypes = (EPriceStageType[])typeof(EPriceStageType).GetEnumValues();
 
                foreach (EPriceStageType priceTableStageType in priceTableStageTypes) {
                    DeleteSpecificPriceTable(unit, realSeriesID, dateRangeId, pricetableType, priceTableStageType);
                }
            }
        }
 
        /// <summary>
        /// True only when the trimmed value is exactly Y, so " Y " gives true, while "y", "N" and
        /// "" give false.
        /// </summary>
        static bool BoolFromString(string value) {
            bool val = false;
            value = value.Trim();
 
            if (gkStrTrue == value) {
                val = true;
            }
 
            return val;
        }
 
    }
}
