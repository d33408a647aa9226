/*
 * Exports every unit in a catalogue to a tab-separated text file, with one row per price table, or
 * one row per band when a table list has bands. Main asks the user for a target path, writes a
 * header row, then Export walks each unit, each of its series entries and every price table type
 * and stage pairing, first for undated tables and then for each date range. Each non-empty result
 * goes to ExportAllPriceTables, which builds rows one field at a time through WriteTabString in
 * the same column order as WriteMainHeadings. Units with no price tables get a placeholder row of
 * the same width from ExportGraphicUnit. Callers end each row with WriteLine.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    /// <summary>
    /// Holds no instance state. Every member is static, and the open StreamWriter is passed from
    /// method to method rather than kept in a field.
    /// </summary>
    public class MultiPriceTableExport
    {
        /// <summary>
        /// Column header tokens. WriteMainHeadings writes them in a fixed order that every data row
        /// must follow. That order differs from the order the constants are declared in here.
        /// </summary>
        const string gkStrHdrUnitName = "UNM:";
        const string gkStrHdrDescription = "DSC:";
        const string gkStrHdrLookupPrice = "LKPR:";
        const string gkStrHdrGraphic = "GPHC:";
        const string gkStrHdrPriceLinkTypeOne = "PRLT1:";
        const string gkStrHdrPriceLinkTypeTwo = "PRLT2:";
        const string gkStrHdrPriceLinkTypeThree = "PRLT3:";
        const string gkStrHdrPriceTableID = "PRTABID:";
        const string gkStrHdrPriceTableType = "PRTYPE:";
        const string gkStrHdrPercentPrice = "PERCENT:";
        const string gkStrHdrIncVAT = "PRINCVAT:";
        const string gkStrHdrPGName = "PGName:";
        const string gkStrHdrPGEntry = "PGEntry:";
        const string gkStrHdrSeries = "SERIES:";
        const string gkStrHdrStart = "START:";
        const string gkStrHdrFinish = "FINISH:";
        const string gkStrHdrPriceType = "PRTABTYP:";
        const string gkStrHdrPriceStage = "PRTABSTG:";
        const string gkStrHdrXBrandingType = "BNDTYPEX:";
        const string gkStrHdrXBrandingDim = "BNDDIMX:";
        const string gkStrHdrYBrandingType = "BNDTYPEY:";
        const string gkStrHdrYBrandingDim = "BNDDIMY:";
        const string gkStrHdrZBrandingType = "BNDTYPEZ:";
        const string gkStrHdrZBrandingDim = "BNDDIMZ:";
        const string gkStrHdrRoundingSize = "RNDSIZE:";
        const string gkStrHdrIndexPrices = "INDEX:";
        const string gkStrHdrFactorGroup = "FACGRP:";
        const string gkStrHdrExchangeMark = "EXCHGE:";

        /// <summary>
        /// Parts of the default file name shown in the save dialog, joined as prefix, separator,
        /// "Export", full stop and extension.
        /// </summary>
        const string gkStrExportDefFileName = "Export";
        const string gkStrLogDefFileName = "Log";
        const string gkStrFileNameWordSeparator = "_";
        /// <summary>
        /// A prefix gets a trailing separator only if it is longer than this many characters. A
        /// shorter prefix is dropped entirely.
        /// </summary>
        const int gkMinCatNameLenthForFileName = 3;

        const string gkStrFileType = "txt";
        const string gkStrFullStop = ".";
        const string gkStrPriceTableMultiBanded = "Price table(s) have more than one price band.";
        const string gkStrTrue = "Y";
        const string gkStrFalse = "N";
        const string gkStrPriceSingle = "Single";
        const string gkStrPriceSplitByDLT = "SplitByDLT";
        /// <summary>
        /// Separator placed between a DLT entry's name and its ID in the price-group column written
        /// by GetPrices.
        /// </summary>
        const char gkStrPGTypeDelim = ',';
        const char gkStrPGEntryDelim = ':';
        /// <summary>
        /// Ends every field of a row, including the last field of a data row. Only the final header
        /// has no trailing tab.
        /// </summary>
        const char gTabChar = '\x09';
        /// <summary>
        /// Sentinel price. GetPrices compares each table price with it exactly, and a match is
        /// written as gkStrPriceNA instead of a number.
        /// </summary>
        const double gkPriceNA = -2147483647;
        const string gkStrPriceNA = "X";
        const string gkStrUnusedPriceGroup = "Not Used";
        const string gkErrInvalidNumPriceGroups = "ERROR : Invalid number of price groups returned.";
        const string gkErrInvalidDLTEntry = "ERROR : Inavalid DLT entry object.";
        /// <summary>
        /// Written in the percentage column in place of an apply-to table ID of 0 when the unit is
        /// percentage priced.
        /// </summary>
        const int gkPercentFlagID = 65535;
        /// <summary>
        /// A band distance string containing this character is exported as an "Every" band, with
        /// the character trimmed from its ends.
        /// </summary>
        const char gkNegativeStr = '-';
        /// <summary>
        /// Entry point run by the scripting host. If the user cancels the save dialog, nothing is
        /// written and the method still returns true.
        /// </summary>
        [Main]
        static public bool Main(Catalogue catalogue)
        {
            StreamWriter exportFile = null;
            // The progress dialog is sized to the unit count because Export advances it once per
            // unit index, including indexes that return no unit.
            ProgressDialog progress = new ProgressDialog(catalogue.CountUnits());
            progress.ChangeMessage("Exporting Unit Information:");
            // A false result means the dialog was cancelled and exportFile is still null, so none
            // of the writes below may run.
            if (CreateEmptyOutputFiles(ref exportFile))
            {
                WriteMainHeadings(exportFile);
                Export(catalogue, exportFile, progress);
                // Closing flushes the buffered writer. Rows written before this point may not be
                // on disk until it runs.
                exportFile.Close();
            }
            return true;
           
        }

        /// <summary>
        /// Shows a save dialog and, on OK, opens the chosen path for writing. Returns whether
        /// exportFile was opened.
        /// </summary>
        private static bool CreateEmptyOutputFiles( ref StreamWriter exportFile)
        {
            bool result = false;
            FusionSystemBase system = new FusionSystem();
            // The prefix is fixed at "PriceTables", which is 11 characters, so the length check
            // below always passes and the suggested name is "PriceTables_Export.txt".
            string catName = "PriceTables";
            if (catName.Length > gkMinCatNameLenthForFileName)
            {
                //  Only add the catalogue name if it atleast a certain length...
                // else we get things like Default_Export.txt...
                catName += gkStrFileNameWordSeparator;
            }
            else
            {
                catName = "";
            }
            string exportDefFileName = catName + gkStrExportDefFileName + gkStrFullStop + gkStrFileType;
            string exportFileName = system.UserDocumentsFolder + exportDefFileName;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = exportDefFileName;
            // Only an OK result opens a file. Any other dialog result leaves exportFile unchanged
            // and returns false.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Opens with append set to false, so an existing file at this path is overwritten.
                // Text is encoded with Windows code page 1252, so characters outside that code
                // page cannot be written as-is.
                exportFile = new StreamWriter(dlg.FileName, false, Encoding.GetEncoding(1252));
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Writes the 28 header fields and a line break. Data rows put a value under each header in
        /// this order. Each price group after the first adds two more columns beyond the PGName and
        /// PGEntry headers.
        /// </summary>
        private static void WriteMainHeadings( StreamWriter outputFile)
        {
            WriteTabString(outputFile, gkStrHdrUnitName, true);
            WriteTabString(outputFile, gkStrHdrDescription, true);
            WriteTabString(outputFile, gkStrHdrLookupPrice, true);
            WriteTabString(outputFile, gkStrHdrSeries, true);
            WriteTabString(outputFile, gkStrHdrStart, true);
            WriteTabString(outputFile, gkStrHdrFinish, true);
            WriteTabString(outputFile, gkStrHdrGraphic, true);
            WriteTabString(outputFile, gkStrHdrPriceLinkTypeOne, true);
            WriteTabString(outputFile, gkStrHdrPriceLinkTypeTwo, true);
            WriteTabString(outputFile, gkStrHdrPriceLinkTypeThree, true);
            WriteTabString(outputFile, gkStrHdrPriceType, true);
            WriteTabString(outputFile, gkStrHdrPriceStage, true);
            WriteTabString(outputFile, gkStrHdrXBrandingType, true);
            WriteTabString(outputFile, gkStrHdrXBrandingDim, true);
            WriteTabString(outputFile, gkStrHdrYBrandingType, true);
            WriteTabString(outputFile, gkStrHdrYBrandingDim, true);
            WriteTabString(outputFile, gkStrHdrZBrandingType, true);
            WriteTabString(outputFile, gkStrHdrZBrandingDim, true);
            WriteTabString(outputFile, gkStrHdrRoundingSize, true);
            WriteTabString(outputFile, gkStrHdrIndexPrices, true);
            WriteTabString(outputFile, gkStrHdrFactorGroup, true);
            WriteTabString(outputFile, gkStrHdrExchangeMark, true);
            WriteTabString(outputFile, gkStrHdrPriceTableID, true);
            WriteTabString(outputFile, gkStrHdrPriceTableType, true);
            WriteTabString(outputFile, gkStrHdrPercentPrice, true);
            WriteTabString(outputFile, gkStrHdrIncVAT, true);
            WriteTabString(outputFile, gkStrHdrPGName, true);
            // The last header is written without a tab, unlike data rows, which end with a
            // trailing tab.
            WriteTabString(outputFile, gkStrHdrPGEntry, false);

            outputFile.WriteLine();
        }

        /// <summary>
        /// Writes text exactly as given. A tab or line break inside the text, such as in a unit
        /// description, becomes an extra column or row break in the output.
        /// </summary>
        static private void WriteTabString(StreamWriter writer, string text, bool addTab)
        {
            if (addTab)
            {
                text += gTabChar;
            }
            writer.Write(text);
        }

        /// <summary>
        /// Walks units by 1-based index. For each series entry of a unit, it tries every price
        /// table type and stage pairing, first with date index 0 and then with each date range
        /// index, and exports every list found.
        /// </summary>
        private static bool Export(Catalogue catalogue, StreamWriter exportFile, ProgressDialog progress)
        {
            int unitsNum = catalogue.CountUnits();
            for (int unitsLoop = 1; unitsLoop <= unitsNum; unitsLoop++)
            {
                Unit theUnit = catalogue.GetNthUnit(unitsLoop);
                // A null unit is skipped, but progress still advances for its index below.
                if (theUnit != null)
                {
                    // Declared once per unit, not per series entry. After any series entry finds
                    // tables, it stays true for the remaining series entries of that unit, so
                    // those entries get no placeholder row.
                    bool thereisanydatefortheUnit = false;
                    bool isGraphic = theUnit.IsGraphicItem;
                    bool isLookupPrice = theUnit.LookupPriceFlag;

                    int seriesCount = theUnit.CountSeriesEntries();
                    for (int seriesLoop = 1; seriesLoop <= seriesCount; seriesLoop++)
                    {
                        int seriesNum = theUnit.GetNthSeriesEntryID(seriesLoop);
                        // Filled in only when a table list is found, then passed to
                        // ExportAllPriceTables as the type and stage columns.
                        string priceTableTypeStr = "";
                        string priceTableStageStr = "";

                        //checking primary price

                        foreach (EPriceTableType type in Enum.GetValues(typeof(EPriceTableType)))
                        {
                            // Every type and stage pairing is tried. A unit with tables under
                            // several pairings gets rows for each of them.
                            foreach (EPriceStageType stage in Enum.GetValues(typeof(EPriceStageType)))
                            {
                                // Date index 0 is this loop's request for tables that are not tied
                                // to a date range. The dated loop below passes 1 to
                                // CountDateRanges instead.
                                PriceTableList priceTableList = theUnit.GetPriceTables(seriesNum, type, stage, 0);
                                if (priceTableList != null && priceTableList.Count() > 0)
                                {
                                    thereisanydatefortheUnit = true;
                                    // The basic type and the standard stage are written as "Basic"
                                    // and "Standard". Every other enum value is written under its
                                    // enum member name.
                                    if (type == EPriceTableType.eBasicTable)
                                    {
                                        priceTableTypeStr = "Basic";
                                    }
                                    else
                                    {
                                        priceTableTypeStr = type.ToString();
                                    }
                                    if (stage == EPriceStageType.eStandardStage)
                                    {
                                        priceTableStageStr = "Standard";
                                    }
                                    else
                                    {
                                        priceTableStageStr = stage.ToString();
                                    }
                                    // Undated rows pass empty start and end strings, which
                                    // ExportAllPriceTables writes as two blank columns.
                                    ExportAllPriceTables(catalogue, priceTableList, priceTableTypeStr, priceTableStageStr, exportFile, theUnit, isLookupPrice, isGraphic, "", "", seriesNum);
                                }                                
                            }
                        }

                        
                        //checking price tables based on dates
                        int noOfDates = theUnit.CountDateRanges(seriesNum);
                        for (int dateLoop = 1; dateLoop <= noOfDates; dateLoop++)
                        {
                            foreach (EPriceTableType type in Enum.GetValues(typeof(EPriceTableType)))
                            {
                                foreach (EPriceStageType stage in Enum.GetValues(typeof(EPriceStageType)))
                                {
                                    // Pre-set because ref arguments must be definitely assigned.
                                    // GetDateRange is called with the same range for every type
                                    // and stage pairing inside this date loop.
                                    DateTime startDate = DateTime.Now;
                                    DateTime endDate = DateTime.Now;
                                    theUnit.GetDateRange(seriesNum,dateLoop, ref startDate, ref endDate);
                                    // Uses the invariant culture with a two-digit day, month and
                                    // year, so the separators are always "/" whatever the
                                    // machine's locale.
                                    string startsDate = startDate.ToString("dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);
                                    string endsDate = endDate.ToString("dd/MM/yy", System.Globalization.CultureInfo.InvariantCulture);

                                    PriceTableList priceTableList = theUnit.GetPriceTables(seriesNum, type, stage, dateLoop);
                                    // Unlike the undated pass, only null is checked here. A
                                    // non-null empty list still sets the flag and calls
                                    // ExportAllPriceTables, which then writes no rows for it.
                                    if (priceTableList != null)
                                    {
                                        thereisanydatefortheUnit = true;
                                        if (type == EPriceTableType.eBasicTable)
                                        {
                                            priceTableTypeStr = "Basic";
                                        }
                                        else
                                        {
                                            priceTableTypeStr = type.ToString();
                                        }
                                        if (stage == EPriceStageType.eStandardStage)
                                        {
                                            priceTableStageStr = "Standard";
                                        }
                                        else
                                        {
                                            priceTableStageStr = stage.ToString();
                                        }
                                        
                                        ExportAllPriceTables(catalogue, priceTableList,priceTableTypeStr,priceTableStageStr,exportFile,theUnit,isLookupPrice,isGraphic,startsDate,endsDate,seriesNum);
                                    }
                                }
                            }
                        }

                        //CHEKCING GRAPHIC ITEMS
                        if (!thereisanydatefortheUnit)
                        {
                            // Writes a row with only the unit columns filled so the unit still
                            // appears in the export. The row's line break is added here because
                            // ExportGraphicUnit does not write one.
                            ExportGraphicUnit(catalogue, exportFile, theUnit, isLookupPrice, isGraphic, seriesNum);
                            exportFile.WriteLine();
                        }
                    }
                }
                progress.Next();
            }
            return true;
        }

        /// <summary>
        /// Writes the seven unit columns, with blank start and finish dates, then 21 blank fields.
        /// This gives 28 fields, the same width as the header row. The caller ends the row.
        /// </summary>
        static private void ExportGraphicUnit(Catalogue catalogue, StreamWriter exportFile, Unit unit, bool isLookupPrice, bool isGraphic, int seriesNum)
        {
            WriteTabString(exportFile, unit.UnitName, true);
            WriteTabString(exportFile, unit.GetDescriptionEx(0, EDescriptionType.Recommended), true);
            WriteTabString(exportFile, BoolToString(isLookupPrice), true);
            WriteTabString(exportFile, seriesNum.ToString(), true);
            WriteTabString(exportFile, "", true);
            WriteTabString(exportFile, "", true);
            WriteTabString(exportFile, BoolToString(isGraphic), true);
            // 21 blanks cover the headers from PRLT1 through PGEntry, that is 3 + 2 + 6 + 4 + 4 +
            // 2.
            int count = 21;
            for(int i=1;i<=count;i++)
            {
                WriteTabString(exportFile, "", true);
            }
        }

        /// <summary>
        /// Chooses one of two layouts for the whole list. If no table in the list has bands, it
        /// writes one row per table. Otherwise it writes one row per band of each table, with band
        /// type and distance columns filled. The 1-based position of a table in the list is
        /// exported as its price table ID.
        /// </summary>
        static private void ExportAllPriceTables(Catalogue catalogue,PriceTableList priceTableList, string priceTableTypeStr, string priceTableStageStr, StreamWriter exportFile,Unit unit,bool isLookupPrice, bool isGraphic, string startDate, string endDate,int seriesNum)
        {
            if (!PriceTablesHaveMultipleBands(priceTableList))
            {
                // The table's position in the list, tableLoop, becomes its exported price table
                // ID. A null entry is skipped without shifting the IDs of later tables.
                for (int tableLoop = 1; tableLoop <=priceTableList.Count() ; tableLoop++)
                {
                    string priceTableTypeString = priceTableTypeStr;
                    string priceTableStageString = priceTableStageStr;
                    PriceTable priceTable = priceTableList.GetNthPriceTable(tableLoop);
                    if (priceTable != null)
                    {
                        //Besoin export different fields than just the price table iteself
                        WriteTabString(exportFile, unit.UnitName, true);
                        WriteTabString(exportFile, unit.GetDescriptionEx(0, EDescriptionType.Recommended), true);
                        WriteTabString(exportFile, BoolToString(isLookupPrice), true);
                        WriteTabString(exportFile, seriesNum.ToString(), true);
                        if (startDate != "")
                        {
                            WriteTabString(exportFile, startDate, true);
                            WriteTabString(exportFile, endDate, true);
                        }
                        else
                        {
                            WriteTabString(exportFile, "", true);
                            WriteTabString(exportFile, "", true);
                        }
                        WriteTabString(exportFile, BoolToString(isGraphic), true);
                        // Without multiple types, only the table's DLT type goes into the first of
                        // the three price-link columns.
                        WriteTabString(exportFile, priceTable.DLTType.ToString(), true);
                        WriteTabString(exportFile, "", true);
                        WriteTabString(exportFile, "", true);
                        WriteTabString(exportFile, priceTableTypeStr, true);
                        WriteTabString(exportFile, priceTableStageStr, true);
                        // Six blanks fill the X, Y and Z band type and band dimension columns,
                        // because a list without bands has no distances.
                        for (int column = 1; column <= 6; column++) // no bands
                        {
                            WriteTabString(exportFile, "", true);
                        }
                        ExportPriceTableSettings(exportFile, priceTable);
                        int bandLoop = 1;
                        // Band 1 is used for price lookup when the list has no bands.
                        ExportPriceTable(catalogue, exportFile, unit, priceTable, tableLoop, priceTableTypeString, priceTableStageString, bandLoop);

                        exportFile.WriteLine();
                    }
                }
            }
            else
            {
                for (int tableLoop = 1; tableLoop <= priceTableList.Count(); tableLoop++)
                {
                    PriceTable priceTable = priceTableList.GetNthPriceTable(tableLoop);
                    if(priceTable!=null)
                    { 
                        // Band indexes are 1-based and run over the total band count of this table
                        // only, so tables in the same list can produce different numbers of rows.
                        for (int bandLoop = 1; bandLoop <= priceTable.CountTotalBands(); bandLoop++)
                        {
                            int xBand = 0, yBand = 0, zBand = 0;
                            // Splits the linear band index into per-axis band indexes. An axis
                            // index of 0 causes the band columns for that axis to be skipped
                            // further down.
                            priceTable.GetXYZFromBand(ref xBand, ref yBand, ref zBand, bandLoop);
                            // Each axis starts from a default Distance, and the table's band
                            // distance is read only if that axis has bands, so the distance is not
                            // looked up on an axis with no bands.
                            Distance xDistanceType = new Distance();
                            if (priceTable.CountBands(EDirection.X) != 0)
                            {
                                xDistanceType = priceTable.GetNthBandDist(EDirection.X, xBand);
                            }

                            Distance yDistanceType = new Distance();
                            if (priceTable.CountBands(EDirection.Y) != 0)
                            {
                                yDistanceType = priceTable.GetNthBandDist(EDirection.Y, yBand);
                            }

                            Distance zDistanceType = new Distance();
                            if (priceTable.CountBands(EDirection.Z) != 0)
                            {
                                zDistanceType = priceTable.GetNthBandDist(EDirection.Z, zBand);
                            }

                            //Besoin export different fields than just the price table iteself
                            WriteTabString(exportFile, unit.UnitName, true);
                            WriteTabString(exportFile, unit.GetDescriptionEx(0, EDescriptionType.Recommended), true);
                            WriteTabString(exportFile, BoolToString(isLookupPrice), true);
                            WriteTabString(exportFile, seriesNum.ToString(), true);
                            if (startDate != "")
                            {
                                WriteTabString(exportFile, startDate, true);
                                WriteTabString(exportFile, endDate, true);
                            }
                            else
                            {
                                WriteTabString(exportFile, "", true);
                                WriteTabString(exportFile, "", true);
                            }
                            WriteTabString(exportFile, BoolToString(isGraphic), true);

                            int multiType = priceTable.CountMultipleTypes();

                            // The multiple-type values fill the three price-link columns in order.
                            // Zero types falls back to the single DLT type, and counts of 1 to 3
                            // fill that many columns and leave the rest blank.
                            if (multiType == 0)//IF NEW COLUMNS IS EMPTY THEN WRITE THE OLD DLT TYPE VALUE
                            {
                                WriteTabString(exportFile, priceTable.DLTType.ToString(), true);
                                WriteTabString(exportFile, "", true);
                                WriteTabString(exportFile, "", true);
                            }
                            else
                            {
                                if (multiType == 1)
                                {
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(1).ToString(), true);
                                    WriteTabString(exportFile, "", true);
                                    WriteTabString(exportFile, "", true);
                                }
                                else if (multiType == 2)
                                {
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(1).ToString(), true);
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(2).ToString(), true);
                                    WriteTabString(exportFile, "", true);
                                }
                                else if (multiType == 3)
                                {
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(1).ToString(), true);
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(2).ToString(), true);
                                    WriteTabString(exportFile, priceTable.GetNthMultipleType(3).ToString(), true);
                                }
                            }

                            string priceTableTypeString = priceTableTypeStr;
                            WriteTabString(exportFile, priceTableTypeString, true);
                            string priceTableStageString = priceTableStageStr;
                            WriteTabString(exportFile, priceTableStageString, true);
                            // For an axis with bands and a non-zero band index, writes a band type
                            // and a distance. A distance containing '-' becomes "Every" with the
                            // dashes trimmed, and any other distance becomes "Upto". For example,
                            // "-500" splits into two parts and gives "Every" and "500", while
                            // "1200" gives "Upto" and "1200".
                            if (priceTable.CountBands(EDirection.X) != 0)
                            {
                                if (xBand != 0)
                                {
                                    string result = xDistanceType.GetDistanceAsStr();
                                    // Split returns more than one part whenever '-' appears
                                    // anywhere in the string, not only at the start.
                                    if (result.Split(new char[] { gkNegativeStr }).Length > 1)//if ever a string get split by more than 1 the it's idmension is negative
                                    {
                                        string theBand = "Every";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, RemoveNegativeValue(result), true);
                                    }
                                    else
                                    {
                                        string theBand = "Upto";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, result, true);
                                    }
                                }
                            }
                            else
                            {
                                WriteTabString(exportFile, "", true);
                                WriteTabString(exportFile, "", true);
                            }


                            // Same rule as the X axis, applied to the Y band distance.
                            if (priceTable.CountBands(EDirection.Y) != 0)
                            {
                                if (yBand !=0)
                                {
                                    string result = yDistanceType.GetDistanceAsStr();
                                    if (result.Split(new char[] { gkNegativeStr }).Length > 1)//if ever a string get split by more than 1 the it's idmension is negative
                                    {
                                        string theBand = "Every";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, RemoveNegativeValue(result), true);
                                    }
                                    else
                                    {
                                        string theBand = "Upto";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, result, true);
                                    }
                                }
                            }
                            else
                            {
                                WriteTabString(exportFile, "", true);
                                WriteTabString(exportFile, "", true);
                            }

                            // Same rule as the X axis, applied to the Z band distance.
                            if (priceTable.CountBands(EDirection.Z) != 0)
                            {
                                if (zBand != 0)
                                {
                                    string result = zDistanceType.GetDistanceAsStr();
                                    if (result.Split(new char[] { gkNegativeStr }).Length > 1)//if ever a string get split by more than 1 the it's idmension is negative
                                    {
                                        string theBand = "Every";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, RemoveNegativeValue(result), true);
                                    }
                                    else
                                    {
                                        string theBand = "Upto";
                                        WriteTabString(exportFile, theBand, true);
                                        WriteTabString(exportFile, result, true);
                                    }
                                }
                            }
                            else
                            {
                                WriteTabString(exportFile, "", true);
                                WriteTabString(exportFile, "", true);
                            }

                            ExportPriceTableSettings(exportFile, priceTable);

                            // bandLoop here is the table's linear band index, so the prices
                            // written are the ones GetTablePrice returns for this band.
                            ExportPriceTable(catalogue, exportFile, unit, priceTable, tableLoop, priceTableTypeString, priceTableStageString, bandLoop);
                            exportFile.WriteLine();
                        }
                    }
                }
            }
        }

        

        // The table's rounding size, prices indexed (Y/N), factor group and exchange mark override (0 when none).
        static private void ExportPriceTableSettings(StreamWriter exportFile, PriceTable priceTable)
        {
            // The rounding size is formatted by GetDistanceAsStr, the same call used for the band
            // distances.
            Distance roundingSize = priceTable.RoundingSize;
            WriteTabString(exportFile, roundingSize.GetDistanceAsStr(), true);
            WriteTabString(exportFile, BoolToString(priceTable.PricesIndexedFlag), true);
            WriteTabString(exportFile, priceTable.FactorGroup.ToString(), true);
            int exchangeMarkOverride = priceTable.ExchangeMarkOverride;
            string theResult = exchangeMarkOverride.ToString();
            // Only negative overrides are replaced. For example, -1 is written as "0", and 0 or 3
            // are written unchanged.
            if (exchangeMarkOverride < 0)
            {
                theResult = "0";
            }
            WriteTabString(exportFile, theResult, true);
        }

        /// <summary>
        /// Returns true as soon as any non-null table reports at least one band, and the loop
        /// condition stops the scan there. A single band is enough. An empty list returns false.
        /// </summary>
        static private bool PriceTablesHaveMultipleBands(PriceTableList priceTableList)
        {
            bool result = false;
            for (int i = 1; i <= priceTableList.Count() && !result; i++)
            {
                PriceTable priceTable = priceTableList.GetNthPriceTable(i);
                if (priceTable != null && priceTable.CountTotalBands() > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the table ID, the price split name, the percentage target, the VAT flag and then
        /// one pair of columns per price group. If no prices come back, it shows an error and
        /// returns, so the row lacks price columns but the caller still ends the line.
        /// </summary>
        static private void ExportPriceTable(Catalogue catalogue,StreamWriter exportFile, Unit theUnit, PriceTable priceTable, int priceTableID,string priceTableTypeStr, string priceTableStageStr, int bandLoop)
        {
            WriteTabString(exportFile, priceTableID.ToString(), true);

            int priceSplitType = priceTable.PriceSplitType;
            string priceSplitStr = "";
            // The two split types known to this code get fixed names. Any other split type is
            // named by the catalogue through DLTTypeGetNthSplitName, looked up with the table's
            // DLT type.
            if (priceSplitType == Constants.kcgPriceSingle)
            {
                priceSplitStr = gkStrPriceSingle;
            }
            else if (priceSplitType == Constants.kcgSplitByDLT)
            {
                priceSplitStr = gkStrPriceSplitByDLT;
            }

            if (priceSplitStr == "")
            {
                priceSplitStr = catalogue.DLTTypeGetNthSplitName(priceTable.DLTType, priceSplitType);
            }
            WriteTabString(exportFile, priceSplitStr, true);

            int applyToPercentTableID = priceTable.ApplyPercentageToTableID;
            // A table that applies to no other table but belongs to a percentage-priced unit is
            // flagged with gkPercentFlagID. An explicit non-zero table ID is written as-is.
            if( applyToPercentTableID == 0 )
            {
                if( theUnit.IsPercentagePriced )
                {
                    applyToPercentTableID = gkPercentFlagID;
                }
            }
            WriteTabString(exportFile, applyToPercentTableID.ToString(), true);

            bool pricesIncludeVATFlag = priceTable.PricesIncludeVatFlag;
            WriteTabString(exportFile, BoolToString(pricesIncludeVATFlag), true);

            

            List<string> prices = GetPrices(priceTable, theUnit, catalogue, bandLoop);
            // An empty list stops the row here, and a message box is shown for each such table
            // during the export.
            if( prices.Count <= 0 )
            {
                MessageBox.Show(gkErrInvalidNumPriceGroups);
                return;
            }
            // Each entry already holds a label, a tab and a price, so it fills two columns. Both
            // branches write the same way, so every entry, including the last, ends with a tab.
            for (int i = prices.Count, j = 1; j <= i; j++)
            {
                if (j < i)
                {

                    WriteTabString(exportFile, prices[j-1], true);
                }
                else
                {

                    WriteTabString(exportFile, prices[j-1], true);
                }
            }
        }

        /// <summary>
        /// Builds "label&lt;TAB&gt;price" strings for one band. If the table splits by DLT, it
        /// lists each entry of the table's DLT type. Otherwise it lists price groups 1 to
        /// NumPriceGroups.
        /// </summary>
        static private List<string> GetPrices(PriceTable priceTable, Unit theUnit, Catalogue catalogue, int bandLoop)
        {
            List<string> prices = new List<string>();

            if (priceTable.PriceSplitType == Constants.kcgSplitByDLT)
            {
                int dLTTypeIndex = priceTable.DLTType;
                // Entries are listed in catalogue order by index, but prices are looked up by
                // entry ID. A null entry is skipped, so the list can be shorter than the item
                // count.
                int num = catalogue.CountDLTItems(dLTTypeIndex);
                for (int j = 1; j <= num; j++)
                {
                    int dLTEntryID = catalogue.GetNthDLTItemID(dLTTypeIndex, j);
                    DLTEntry dLTEntry = catalogue.GetDLTEntry(dLTTypeIndex, dLTEntryID);
                    if (dLTEntry != null)
                    {
                        double price = priceTable.GetTablePrice(bandLoop, dLTEntryID);
                        string priceStr = "";
                        if (price == gkPriceNA)
                        {
                            priceStr = gkStrPriceNA;
                        }
                        else
                        {
                            // double.ToString uses the current culture, so the decimal separator
                            // follows the machine's settings, unlike the invariant date format
                            // used in Export.
                            priceStr = price.ToString();
                        }
                        // For example, an entry named Oak with ID 4 and price 12.5 becomes
                        // "Oak:4", a tab, then "12.5".
                        string prString = dLTEntry.EntryName + gkStrPGEntryDelim + dLTEntry.EntryID.ToString();
                        prices.Add(prString + gTabChar + priceStr);
                    }
                }
                return prices;
                
            }
            else
            {
                // Price groups are addressed by 1-based number, and the number is written as the
                // label. For example, group 3 priced 12.5 gives "3", a tab, then "12.5". A count
                // of 0 returns an empty list.
                int num = priceTable.NumPriceGroups;
                int i =0;
               
                    i =1;
                    for (; i <= num; i++)
                    {
                        double price = priceTable.GetTablePrice(bandLoop, i);
                        string priceStr = "";
                        if (price == gkPriceNA)
                        {
                            priceStr = gkStrPriceNA;
                        }
                        else
                        {
                            priceStr = price.ToString();
                        }

                        prices.Add(i.ToString() + gTabChar + priceStr);
                    }
                
            }
            return prices;
        }
        /// <summary>
        /// Trims '-' only from the ends of the string, so "--500" becomes "500" while a dash in the
        /// middle of the string stays.
        /// </summary>
        private static string RemoveNegativeValue(string input)
        {
            return input.Trim(gkNegativeStr);
        }
        /// <summary>
        /// Maps flags to the "Y" and "N" values used in every Boolean column.
        /// </summary>
        private static string BoolToString(bool input)
        {
            if (input)
            {
                return gkStrTrue;
            }
            return gkStrFalse;
        }
    }
}
