/*
 * Writes one category's unit list into an RTF or plain-text export file, then any capacity and
 * price subtotal rows for it. ExportUnitInformation drives the work: it sizes the columns with
 * GetRealExportColumnWidths and writes the heading row with ExportUnitInfoHeadings. It then maps
 * each column definition to a column ID and writes one row per unit, plus an optional small-font
 * difference row beneath it. Column widths and justifications are built once and shared by the
 * heading and data rows. Several globals carry state across calls: the export type flags,
 * gExportCapacityTotal, gHasNonVatItems, and gkSubTotalExportColWidth, which the category subtotal
 * sets and the manufacturer subtotal later reads.
 */
using System;
using System.Linq;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        /*------------------------------------------------------------------
        * Named Functions
        *------------------------------------------------------------------
        * 
        * Note: When defining Named Functions as [Script "..."] make sure to use the same name as defined in this file and that no
        * other functions (including local functions) use the same name. This will ensure that the function is the one
        * used every time that function is called (even from other files)
        */

        /*------------------------------------------------------------------
        * ExportUnitInformation (Room/File/Units/CatRef/Int/String/Int/ColumnDefs/ColumnHeaders/ColumnWidths)
        *------------------------------------------------------------------
        * 
        * This function outputs unit information for a list of units in a specifed category.
        * 
        * Inputs:
        * Room, 
        * Export file, 
        * Supplied Units (LegacyArray of RoomObj units to be reported - should have all plans and layouts already checked), 
        * Category Reference, 
        * int for number of columns from category screen, 
        * Category title and number, 
        * Column definitions, column headers and column widths of the category,
        * 
        * Output:
        * success (boolean)
        */
        [Script("ExportUnitInformation")]//scrsearch-name
        public static bool ExportUnitInformation(Room _object,
                                                LegacyFile exportFile,
                                                LegacyArray<RoomObj> units,
                                                CatRef currentCatRef,
                                                int numberOfColumns,
                                                string categoryTitle, int categoryNum,
                                                LegacyArray<string> columnDefs,
                                                LegacyArray<string> columnHeaders,
                                                LegacyArray<Distance> categoryColWidths)
        {
            // Returns success, which starts true and is only ever set to true here. Each unit row
            // is built as a fixed-order list of every possible value. exportColumnOrder then picks
            // which of those values appear, and in what order, so the category's column
            // definitions control the output without the value-building code changing.
            bool success = true;
            int catTotalCapacity = 0;
            bool hasCategoryPriceColumns = false;
            // Used as the loop bound below. It is read again after grouping, because grouping by
            // quantity can shrink the unit array.
            int numberOfUnitsToReport = units.Count();
            // LegacyArray indexes are 1-based throughout, as every loop here runs from 1 to
            // Count(), so the unit loop starts at 1.
            int iUnit = 1;
            //Only output unit information if units are specified
            if (numberOfUnitsToReport > 0)
            {
                // One price column for the primary currency, or two when dual-currency prices are
                // shown. Only the category subtotal row uses this, to size its price cells.
                int numberOfPriceColumnsUsed = 1;
                if (gkShowDualCurrencyPrices)
                {
                    numberOfPriceColumnsUsed = numberOfPriceColumnsUsed + 1;
                }

                // Declared outside the display check so that the capacity and subtotal sections
                // further down can use them. If the unit list is not displayed they stay empty,
                // and the subtotal section then writes nothing because it finds zero columns.
                LegacyArray<int> colWidths = new LegacyArray<int>();
                LegacyArray<EJustification> colJusts = new LegacyArray<EJustification>();

                // When this is false, no headings or unit rows are written and catTotalCapacity
                // stays 0, so the capacity subtotal is skipped too. Only the category subtotal
                // check still runs.
                if (Categories.GetDisplayCategoryUnitList(_object, currentCatRef, categoryTitle, CF_ShowItemLists))
                {
                    // Fills colWidths in the same order as categoryColWidths, giving any
                    // variable-width column whatever export width is left over.
                    GetRealExportColumnWidths(_object, categoryColWidths, ref colWidths);
                    // Every column starts left-justified. ExportUnitInfoHeadings then changes
                    // price columns to right in this same array, and the array is reused for the
                    // data rows, so price cells in those rows are right-justified as well.
                    TSystem.InitialiseArray(colJusts, EJustification.Left, colWidths.Count());

                    // The heading row must be written before any unit rows. It also updates
                    // colJusts, which those rows depend on.
                    ExportUnitInfoHeadings(_object, exportFile, categoryTitle, columnDefs, columnHeaders, colWidths, colJusts);

                    // exportColumnOrder holds one ID per output column, in display order.
                    // exportIntOrder and exportFloatOrder hold the general-value field numbers for
                    // each numeric or text general column, in the order those columns appear.
                    int numberOfExportColumns = columnDefs.Count();
                    LegacyArray<int> exportColumnOrder = new LegacyArray<int>();
                    LegacyArray<int> exportIntOrder = new LegacyArray<int>();
                    LegacyArray<int> exportFloatOrder = new LegacyArray<int>();
                    Boolean hasQtyColumn = false;
                    // Stays 0 when no description column is defined. Otherwise it becomes the
                    // description's 1-based position among the output columns, which places the
                    // difference text under it.
                    int descriptionColumnIndex = 0;

                    /*------------------------------------------------------------------
                    * 
                    * Setup the Export columns
                    * 
                    *----------------------------------------------------------------*/

                    if (numberOfExportColumns > 0)
                    {
                        // Track whether the first price column (primary or euro) has already been
                        // mapped in trade-with-profit mode, so later price columns of the same
                        // kind are treated differently.
                        bool incPricesAdded = false;
                        bool euroPricesAdded = false;


                        //Go through columns that exist
                        for(int exp = 1; exp <= numberOfExportColumns; exp++)
                        {
                            //Add column to relevant array based on type of data it is
                            string currentColDef = columnDefs[exp];
                            // The first definition that matches wins. A definition that matches
                            // nothing, and is not a recognised general-value entry, adds no output
                            // column.
                            if (TString.CompareStrings(currentColDef, Categories.gkPosColType))
                            {
                                exportColumnOrder.AddItem(gkPosColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkLstColType))
                            {
                                exportColumnOrder.AddItem(gkLstColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkQtyColType))
                            {
                                exportColumnOrder.AddItem(gkQtyColumnID);
                                // A quantity column makes the code group identical units before
                                // reporting, which also scales their prices by the group count.
                                hasQtyColumn = true;
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkHndColType))
                            {
                                exportColumnOrder.AddItem(gkHndColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkOrdColType))
                            {
                                exportColumnOrder.AddItem(gkOrdColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkNamColType))
                            {
                                exportColumnOrder.AddItem(gkNamColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkDscColType))
                            {
                                exportColumnOrder.AddItem(gkDscColumnID);

                                // Records the output position just added. For example, with
                                // definitions Pos, Qty and Dsc the description is output column 3.
                                descriptionColumnIndex = exportColumnOrder.Count();
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkPrcColType) && CF_IncludePrices)
                            {
                                // When prices are excluded, a price definition fails this test and
                                // falls through to the last branch, where it matches neither
                                // general type and adds no column. Example: with IncVat,
                                // TradePrices and ShowProfit all set, both halves of this test are
                                // false, so control reaches the trade-with-profit branch.
                                if ((CF_IncVat && !CF_TradePrices) || (CF_IncVat && !CF_ShowProfit))
                                {
                                    exportColumnOrder.AddItem(gkIncColumnID);
                                }
                                else if (CF_TradePrices && !CF_ShowProfit)
                                {
                                    exportColumnOrder.AddItem(gkTrdColumnID);
                                }
                                else if (CF_TradePrices && CF_ShowProfit)
                                {
                                    //Very special circumstance handling
                                    if (!incPricesAdded)
                                    {
                                        // In trade-with-profit mode the first price column shows
                                        // the trade price and any later price column shows the
                                        // ex-VAT price. For example, two price definitions give
                                        // one Trd column and then one Exc column.
                                        exportColumnOrder.AddItem(gkTrdColumnID);
                                        incPricesAdded = true;
                                    }
                                    else
                                    {
                                        exportColumnOrder.AddItem(gkExcColumnID);
                                    }
                                }
                                else
                                {
                                    exportColumnOrder.AddItem(gkExcColumnID);
                                }
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkEuroPrcColType) && CF_IncludePrices)
                            {
                                // Follows the same decision table as the primary price column, but
                                // keeps its own first-column flag. This lets euro and primary
                                // columns each get a trade column first.
                                if ((CF_IncVat && !CF_TradePrices) || (CF_IncVat && !CF_ShowProfit))
                                {
                                    exportColumnOrder.AddItem(gkEurIncColumnID);
                                }
                                else if (CF_TradePrices && !CF_ShowProfit)
                                {
                                    exportColumnOrder.AddItem(gkEurTrdColumnID);
                                }
                                else if (CF_TradePrices && CF_ShowProfit)
                                {
                                    //Very special circumstance handling
                                    if (!euroPricesAdded)
                                    {
                                        exportColumnOrder.AddItem(gkEurTrdColumnID);
                                        euroPricesAdded = true;
                                    }
                                    else
                                    {
                                        exportColumnOrder.AddItem(gkEurExcColumnID);
                                    }
                                }
                                else
                                {
                                    exportColumnOrder.AddItem(gkEurExcColumnID);
                                }
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkVATColType))
                            {
                                exportColumnOrder.AddItem(gkVATColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkDimX))
                            {
                                exportColumnOrder.AddItem(gkDmXColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkDimY))
                            {
                                exportColumnOrder.AddItem(gkDmYColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkDimZ))
                            {
                                exportColumnOrder.AddItem(gkDmZColumnID);
                            }
                            else if (TString.CompareStrings(currentColDef, Categories.gkCubicCapacityColType) && CF_CubicCapacity == true)
                            {
                                exportColumnOrder.AddItem(gkCubicCapacityColumnID);
                                // Set only when a cubic-capacity column is mapped, which requires
                                // CF_CubicCapacity. The capacity subtotal row later depends on
                                // this flag.
                                hasCategoryPriceColumns = true;
                            }
                            else
                            {
                                // General-value definitions are delimited strings: field 1 names
                                // the kind (numeric or text) and field 2 gives the field number to
                                // read from the unit's general data block.
                                string section = currentColDef.NthDelimitedField(kGeneralValueDelimiter, 1);
                                if (TString.CompareStrings(section, Categories.gkGNColType))
                                {
                                    exportColumnOrder.AddItem(gkGNuColumnID);
                                    // Convert.ToInt32 throws a FormatException if field 2 is not
                                    // an integer, and the exception propagates out of this method.
                                    int valueToPrintAt = Convert.ToInt32(currentColDef.NthDelimitedField(kGeneralValueDelimiter, 2));
                                    exportIntOrder.AddItem(valueToPrintAt);
                                }
                                else if (TString.CompareStrings(section, Categories.gkGTColType))
                                {
                                    exportColumnOrder.AddItem(gkGTxColumnID);
                                    int valueToPrintAt = Convert.ToInt32(currentColDef.NthDelimitedField(kGeneralValueDelimiter, 2));
                                    exportFloatOrder.AddItem(valueToPrintAt);
                                }
                            }
                        }

                        // Units are sorted first, so that the grouping step below and the row
                        // order both follow the item-list ordering.
                        TRoom.TRoom_QSortRoomObjsByItemList(_object, units);
                        LegacyArray<int> unitCounts = new LegacyArray<int>();

                        if (hasQtyColumn)
                        {
                            // Replaces units with one entry per distinct group and fills
                            // unitCounts in step with it, so unitCounts[iUnit] is the count for
                            // units[iUnit]. Without a quantity column unitCounts stays empty and
                            // is never read.
                            TRoom.TRoom_QuantifyObjsByDifferences(_object, ref units, ref unitCounts);
                            numberOfUnitsToReport = units.Count();
                        }
                        for (; iUnit <= numberOfUnitsToReport; iUnit++)
                        {
                            RoomObj CurrentUnit = default(RoomObj);
                            // Null entries are skipped silently and write no row.
                            CurrentUnit = units[iUnit];

                            if (CurrentUnit != null)
                            {
                                //Generate the strings to write
                                string unitPositionStr = System.Convert.ToString(CurrentUnit.Annotation);
                                string unitObjectLink = CurrentUnit.ObjectLinkIndex;
                                int qty = (int)0;
                                string unitHandStr = TRoomObj.GetUnitHanding(CurrentUnit, gReportHandStrLong);
                                string unitOrder = CurrentUnit.OrderCode;
                                string unitName = CurrentUnit.UnitName;
                                string unitDescription = CurrentUnit.Description;
                                int unitImpPrice = (int)0;
                                int unitIncPrice = (int)0;
                                int unitTradePrice = (int)0;

                                // Fills the include, import and trade prices through ref
                                // parameters, in that order.
                                Categories.GetUnitsPrices(CurrentUnit, ref unitIncPrice, ref unitImpPrice, ref unitTradePrice);

                                // Alternate-currency values are converted from the base prices
                                // before surcharges are added. The surcharge is then applied to
                                // the converted values on its own, in the next lines.
                                int unitImpPriceAlt = unitImpPrice.CurrencyConvert((EPriceType)gkAlternatePricing);
                                int unitIncPriceAlt = unitIncPrice.CurrencyConvert((EPriceType)gkAlternatePricing);
                                int unitTradePriceAlt = unitTradePrice.CurrencyConvert((EPriceType)gkAlternatePricing);

                                double unitVAT = CurrentUnit.VAT;
                                // The surcharge is added to the include and import prices only.
                                // Trade prices, in both currencies, never receive it.
                                Categories.AddSurcharge(CurrentUnit, ref unitIncPrice, ref unitImpPrice);
                                Categories.AddSurcharge(CurrentUnit, ref unitIncPriceAlt, ref unitImpPriceAlt);

                                if (hasQtyColumn)
                                {
                                    // With a quantity column, each price becomes a line total. For
                                    // example, a unit priced 1500 in a group of 3 reports 4500.
                                    // Without a quantity column, qty stays 0 and prices stay per
                                    // unit.
                                    qty = unitCounts[iUnit];
                                    unitImpPrice = unitImpPrice * unitCounts[iUnit];
                                    unitIncPrice = unitIncPrice * unitCounts[iUnit];
                                    unitTradePrice = unitTradePrice * unitCounts[iUnit];

                                    unitImpPriceAlt = unitImpPriceAlt * unitCounts[iUnit];
                                    unitIncPriceAlt = unitIncPriceAlt * unitCounts[iUnit];
                                    unitTradePriceAlt = unitTradePriceAlt * unitCounts[iUnit];
                                }

                                //Convert into prices that can be displayed
                                string unitIncPriceStr = unitImpPrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                                // Names and sources pair as written: unitIncPriceStr comes from
                                // unitImpPrice, and unitExPriceStr from unitIncPrice. Rows pick
                                // these strings by position, so swapping either line changes which
                                // value appears under each price column.
                                string unitExPriceStr = unitIncPrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                                string unitTradePriceStr = unitTradePrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);

                                string unitIncPriceStrAlt = unitImpPriceAlt.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                                string unitExPriceStrAlt = unitIncPriceAlt.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                                string unitTradePriceStrAlt = unitTradePriceAlt.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);

                                // VAT is taken from the unit before any surcharge or quantity
                                // handling, and is formatted as a percentage string.
                                string unitVATStr = GetAsPercentage(unitVAT);

                                //Dimensions
                                Distance dmX = new Distance(0.0);
                                Distance dmY = new Distance(0.0);
                                Distance dmZ = new Distance(0.0);
                                // GetSizes overwrites the three zero distances through ref
                                // parameters. Each size is then scaled by gkDimensionMultiplier
                                // before being turned into text.
                                CurrentUnit.GetSizes(ref dmX, ref dmY, ref dmZ);
                                string unitXDmStr = (dmX * gkDimensionMultiplier).DistanceAsStr;
                                string unitYDmStr = (dmY * gkDimensionMultiplier).DistanceAsStr;
                                string unitZDmStr = (dmZ * gkDimensionMultiplier).DistanceAsStr;

                                string capacityStr = string.Empty;
                                // Only positive capacities are counted. Each one adds to the
                                // category total and to gExportCapacityTotal, a global that keeps
                                // growing across calls. A unit with no capacity gets an empty
                                // cell.
                                int unitCapacity = GetCubicCapacityValue(_object, CurrentUnit);
                                if (unitCapacity > 0)
                                {
                                    catTotalCapacity = catTotalCapacity + unitCapacity;
                                    gExportCapacityTotal = gExportCapacityTotal + unitCapacity;
                                    capacityStr = unitCapacity.FormatAsDecimal(3);
                                }

                                LegacyArray<string> gnuStrs = new LegacyArray<string>();
                                LegacyArray<string> gtStrs = new LegacyArray<string>();

                                // When a unit has no general data block, no general strings are
                                // added for it.
                                GenDataBlock gbData = CurrentUnit.GetGeneralDataBlock();
                                if (gbData != null)
                                {
                                    int numberOfGNuDefs = exportIntOrder.Count();
                                    int numberOfGTxDefs = exportFloatOrder.Count();
                                    if (numberOfGNuDefs > 0)
                                    {
                                        for (int iGNu = 1; iGNu <= numberOfGNuDefs; iGNu++)
                                        {
                                            int gnVal = exportIntOrder[iGNu];
                                            // Field numbers of 0 or less are not looked up and add
                                            // no string, so that column gets no value of its own.
                                            if (gnVal > 0)
                                            {
                                                int valFound = gbData.GetGeneralNumValue(gnVal);
                                                gnuStrs.AddItem(Convert.ToString(valFound));
                                            }
                                        }
                                    }
                                    if (numberOfGTxDefs > 0)
                                    {
                                        for (int iGNu = 1; iGNu <= numberOfGTxDefs; iGNu++)
                                        {
                                            int gtVal = exportFloatOrder[iGNu];
                                            if (gtVal > 0)
                                            {
                                                string valFound = gbData.GetGeneralTextValue(gtVal);
                                                gtStrs.AddItem(valFound);
                                            }
                                        }
                                    }
                                }                         

                                // A non-empty result is written as an extra row under the unit, in
                                // the description column.
                                string diffStr = CheckForDifferences(_object, CurrentUnit);

                                // The invalid-position marker is replaced with an empty cell, for
                                // both the annotation and the object link.
                                unitPositionStr = (unitPositionStr == kInvalidPosChar ? kEmptyString : unitPositionStr);
                                unitObjectLink = (unitObjectLink == kInvalidPosChar ? kEmptyString : unitObjectLink);

                                //Based on the layout associated with the category, not the object
                                //The unit is not output if it has a category reference that differs from the category we are processing in the report.
                                bool shouldOutputUnit = true;
                                CatRef unitCatRef = default(CatRef);
                                // A unit with no category reference counts as belonging to this
                                // category. Despite the flag's name, the row is still written
                                // below; only its price strings are blanked.
                                unitCatRef = CurrentUnit.GetObjectsCatRef();
                                if (unitCatRef != null)
                                {
                                    if (unitCatRef.CatUniqueId != currentCatRef.CatUniqueId)
                                    {
                                        shouldOutputUnit = false;
                                    }
                                }

                                //Remove prices from unit if it's in a different category
                                if (!shouldOutputUnit)
                                {
                                    unitIncPriceStr = kEmptyString;
                                    unitExPriceStr = kEmptyString;
                                    unitTradePriceStr = kEmptyString;
                                    unitIncPriceStrAlt = kEmptyString;
                                    unitExPriceStrAlt = kEmptyString;
                                    unitTradePriceStrAlt = kEmptyString;
                                }

                                // Runs after the category check, so N/A replaces even blanked
                                // prices whenever the unit has no valid price.
                                if (!CurrentUnit.HasValidPrice)
                                {
                                    unitIncPriceStr = kNAPrice;
                                    unitExPriceStr = kNAPrice;
                                    unitTradePriceStr = kNAPrice;
                                    unitIncPriceStrAlt = kNAPrice;
                                    unitExPriceStrAlt = kNAPrice;
                                    unitTradePriceStrAlt = kNAPrice;
                                }

                                // The marker is appended after the earlier overrides, so it can
                                // follow N/A or an empty string. Setting gHasNonVatItems records,
                                // for code outside this method, that at least one unit was marked.
                                if (TRoomObj.IsNonVat(CurrentUnit))
                                {
                                    if (gkMarkNonVatUnitsInUnitList)
                                    {
                                        unitIncPriceStr = unitIncPriceStr + kSpacer + kNonVatMarkChar;
                                        unitExPriceStr = unitExPriceStr + kSpacer + kNonVatMarkChar;
                                        unitTradePriceStr = unitTradePriceStr + kSpacer + kNonVatMarkChar;
                                        unitIncPriceStrAlt = unitIncPriceStrAlt + kSpacer + kNonVatMarkChar;
                                        unitExPriceStrAlt = unitExPriceStrAlt + kSpacer + kNonVatMarkChar;
                                        unitTradePriceStrAlt = unitTradePriceStrAlt + kSpacer + kNonVatMarkChar;
                                        gHasNonVatItems = true;
                                    }
                                }
                                // The order of these additions is fixed. Each column ID is used
                                // directly as an index into this array, so for example
                                // gkPosColumnID must equal 1 and gkDscColumnID must equal 7,
                                // matching the positions added below.
                                LegacyArray<string> columnStrings = new LegacyArray<string>();

                                columnStrings.AddItem(unitPositionStr);
                                columnStrings.AddItem(unitObjectLink);
                                columnStrings.AddItem(qty.ToString());
                                columnStrings.AddItem(unitHandStr);
                                columnStrings.AddItem(unitOrder);
                                columnStrings.AddItem(unitName);
                                columnStrings.AddItem(unitDescription);
                                columnStrings.AddItem(unitIncPriceStr);
                                columnStrings.AddItem(unitExPriceStr);
                                columnStrings.AddItem(unitTradePriceStr);
                                columnStrings.AddItem(unitIncPriceStrAlt);
                                columnStrings.AddItem(unitExPriceStrAlt);
                                columnStrings.AddItem(unitTradePriceStrAlt);
                                columnStrings.AddItem(unitVATStr);
                                columnStrings.AddItem(unitXDmStr);
                                columnStrings.AddItem(unitYDmStr);
                                columnStrings.AddItem(unitZDmStr);

                                // The capacity slot exists only when capacity is enabled. This
                                // shifts where the general-value strings start by one.
                                if (CF_CubicCapacity)
                                {
                                    columnStrings.AddItem(capacityStr);
                                }



                                // Number of fixed slots before the general values: 17, or 18 with
                                // capacity.
                                int spaceBeforeExportInts = columnStrings.Count();

                                //Add to master strings
                                TSystem.AppendArray(columnStrings, gnuStrs);
                                TSystem.AppendArray(columnStrings, gtStrs);
                                int numberOfGNus = gnuStrs.Count();
                                int numberOfGNTxs = gtStrs.Count();
                                // Worked example: with 18 fixed slots, two numeric general values
                                // and one text value, numeric strings sit at 19 and 20 and the
                                // text string at 21. So the first numeric column reads 19, the
                                // next 20, and the text column 21.
                                int breakIndexForGNTxs = spaceBeforeExportInts + 1;
                                int reportColumnsTotal = breakIndexForGNTxs + numberOfGNus;

                                //Only show required columns
                                LegacyArray<string> reportColumnStrings = new LegacyArray<string>();
                                int numberOfReportColumns = exportColumnOrder.Count();
                                if (numberOfReportColumns > 0)
                                {
                                    for (int iRepCol = 1; iRepCol <= numberOfReportColumns; iRepCol++)
                                    {
                                        int exportColID = exportColumnOrder[iRepCol];
                                        // An ID of 0 is skipped and produces no cell.
                                        if (exportColID != 0)
                                        {
                                            if (exportColID == gkGNuColumnID)
                                            {
                                                exportColID = breakIndexForGNTxs;
                                                breakIndexForGNTxs = breakIndexForGNTxs + 1;
                                            }
                                            else if (exportColID == gkGTxColumnID)
                                            {
                                                exportColID = reportColumnsTotal;
                                                reportColumnsTotal = reportColumnsTotal + 1;
                                            }
                                            // General IDs were swapped for the next matching
                                            // string position above. Every other ID indexes its
                                            // fixed slot directly.
                                            reportColumnStrings.AddItem(columnStrings[exportColID]);
                                        }
                                    }

                                    // Exactly one output format is written. If neither export flag
                                    // is set, no row is written.
                                    if (gExportTypeRTF)
                                    {
                                        RTFLibrary.RTFSetFontOnArray(exportFile, ref reportColumnStrings, gDefaultFont);
                                        RTFLibrary.CreateRow(exportFile, reportColumnStrings, colWidths, colJusts, false);
                                    }
                                    else if (gExportTypeTXT)
                                    {
                                        TXTLibrary.TXTCreateRow(exportFile, reportColumnStrings, gkExportDelimChar);
                                    }

                                    //Diff string - miniature width

                                    if (diffStr != kEmptyString)
                                    {
                                        // Builds a row of empty cells ending at the description
                                        // column, then puts the difference text in that last cell.
                                        // For example, with the description at column 3 the row is
                                        // two blanks followed by the text.
                                        LegacyArray<string> diffStrArr = new LegacyArray<string>();
                                        TSystem.InitialiseArray(diffStrArr, kEmptyString, descriptionColumnIndex);

                                        diffStrArr[descriptionColumnIndex] = diffStr;

                                        if (gExportTypeRTF)
                                        {
                                            //Override the font size to be small for the top of the strings if the report type is this
                                            if (gReportSmallFontType != kEmptyString)
                                            {
                                                // An explicit small font type takes priority.
                                                // Otherwise the font is chosen by the current report
                                                // style, and an unknown style sets no override.
                                                RTFLibrary.RTFSetFontOverridden(exportFile, gReportSmallFontType);
                                            }
                                            else if (gkCurrentReportStyle == gkClassicReportStyle)
                                            {
                                                RTFLibrary.RTFSetFontOverridden(exportFile, gkClassicSmallFontType);
                                            }
                                            else if (gkCurrentReportStyle == gkModernReportStyle)
                                            {
                                                RTFLibrary.RTFSetFontOverridden(exportFile, gkModernSmallFontType);
                                            }
                                            else if (gkCurrentReportStyle == gkFormalReportStyle)
                                            {
                                                RTFLibrary.RTFSetFontOverridden(exportFile, gkFormalSmallFontType);
                                            }

                                            if (gkCurrentReportStyle == gkClassicReportStyle)
                                            {
                                                // The difference text is also resized to the style's
                                                // small font size. An unknown style leaves its size
                                                // unchanged.
                                                diffStrArr[descriptionColumnIndex] = RTFLibrary.SetRTFFontSize(diffStrArr[descriptionColumnIndex], gkClassicSmallFontSize);
                                            }
                                            else if (gkCurrentReportStyle == gkModernReportStyle)
                                            {
                                                diffStrArr[descriptionColumnIndex] = RTFLibrary.SetRTFFontSize(diffStrArr[descriptionColumnIndex], gkModernSmallFontSize);
                                            }
                                            else if (gkCurrentReportStyle == gkFormalReportStyle)
                                            {                                              
                                                diffStrArr[descriptionColumnIndex] = RTFLibrary.SetRTFFontSize(diffStrArr[descriptionColumnIndex], gkFormalSmallFontSize);
                                            }
                                            RTFLibrary.RTFSetFontOnArray(exportFile, ref diffStrArr, gDefaultFont);
                                            RTFLibrary.CreateRow(exportFile, diffStrArr, colWidths, colJusts, false);
                                        }
                                        else if (gExportTypeTXT)
                                        {
                                            TXTLibrary.TXTCreateRow(exportFile, diffStrArr, gkExportDelimChar);
                                        }
                                    }
                                }                                
                            }
                        }
                        success = true;
                    }
                }
                /*------------------------------------------------------------------
               * 
               * Add any other required outputs
               * 
               *----------------------------------------------------------------*/
                if (CF_CubicCapacity && catTotalCapacity > 0)
                {
                    // Writes a two-cell bold capacity subtotal row. This needs capacity enabled,
                    // at least one unit with positive capacity in this call, and a mapped
                    // cubic-capacity column.
                    if (hasCategoryPriceColumns)
                    {
                        //Width of the last column
                        int descColWidth = 0;
                        int numberOfCols = colWidths.Count();
                        if (numberOfCols > 0)
                        {
                            // Uses the last column's width for the total cell, or 0 when there are
                            // no widths.
                            descColWidth = colWidths[numberOfCols];
                        }

                        LegacyArray<string> catTotalArr = new LegacyArray<string>();
                        // The label cell and the formatted total become the two cells of this row.
                        catTotalArr.AddItem(categoryTitle + " Sub Total");
                        string formattedTotal = catTotalCapacity.FormatAsDecimal(3);
                        catTotalArr.AddItem(formattedTotal);

                        if (gExportTypeRTF)
                        {
                            for (int iCol = 1; iCol <= catTotalArr.Count(); iCol++)
                            {
                                string currentStr = catTotalArr[iCol];
                                catTotalArr[iCol] = RTFLibrary.RTFSetFontBoldString(currentStr);
                            }

                            LegacyArray<int> catColWidths = new LegacyArray<int>();
                            // The label cell takes the rest of the export width and the total cell
                            // matches the last column. For example, an export width of 9000 with a
                            // last column of 1500 gives 7500 and 1500.
                            catColWidths.AddItem(gExportWidth - descColWidth);
                            catColWidths.AddItem(descColWidth);

                            LegacyArray<EJustification> catColJusts = new LegacyArray<EJustification>();
                            catColJusts.AddItem(EJustification.Right);
                            catColJusts.AddItem(EJustification.Right);

                            //Add space
                            RTFLibrary.RTFNewLine(exportFile);

                            RTFLibrary.RTFSetFontOnArray(exportFile, ref catTotalArr, gDefaultFont);
                            RTFLibrary.CreateRow(exportFile, catTotalArr, catColWidths, catColJusts, false);

                            //Add space
                            RTFLibrary.RTFNewLine(exportFile);
                        }
                        else if (gExportTypeTXT)
                        {
                            //Add space
                            TXTLibrary.TXTNewLine(exportFile);
                            TXTLibrary.TXTCreateRow(exportFile, catTotalArr, gkExportDelimChar);

                            //Add space
                            TXTLibrary.TXTNewLine(exportFile);
                        }
                    }
                }

                //Check to see if we need to display the subototals section for this category
                if (Categories.GetDisplayCategorySubTotal(_object, currentCatRef, categoryTitle, CF_ShowCategorySubTotals))
                {
                    //Row for the category sub total
                    ExportCategorySubTotalSection(_object, exportFile, categoryNum, colWidths, categoryTitle, numberOfPriceColumnsUsed);
                }


            }
            // Before this, the category price subtotal row is written if
            // Categories.GetDisplayCategorySubTotal allows it, using the same colWidths as the
            // unit rows.
            return success;
        }

        /*------------------------------------------------------------------
        * ExportUnitInfoHeadings (Room/File/SectionTitle as string/ColumnDefs/ColumnHeaders as LegacyArray of strings)
        *------------------------------------------------------------------
        * 
        * This function outputs the headings to the unit information export list based on their column widths.
        * 
        * Inputs:
        * Room, 
        * Export file, 
        * Section name/title as a string, 
        * Column definitions as a LegacyArray, 
        * Column Headings as a LegacyArray, 
        * Column Widths as a LegacyArray, 
        * Column Justifications as a LegacyArray, 
        * 
        * Output:
        * success (boolean)
        */
        [Script("ExportUnitInfoHeadings")] //scrsearch-name
        public static bool ExportUnitInfoHeadings(Room _object, LegacyFile exportFile, string categoryTitle, LegacyArray<string> columnDefs, LegacyArray<string> columnHeaders, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts)
        {
            //Categories Section
            if (gExportTypeRTF)
            {
                // Writes the category title line and then one heading row. Headers are matched to
                // definitions by index, so columnDefs must have at least as many entries as
                // columnHeaders. Always returns true.
                RTFLibrary.RTFNewLine(exportFile);
                RTFLibrary.RTFWriteText(exportFile, RTFLibrary.RTFSetFontString(categoryTitle, gBoldFont), false, true);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile);
                TXTLibrary.TXTWriteText(exportFile, categoryTitle, true);
            }


            LegacyArray<string> columnStrings = new LegacyArray<string>();
            // The loop is driven by the header count, not by the number of definitions.
            int numberOfColumns = columnHeaders.Count();

            if (numberOfColumns > 0)
            {
                //Add strings to arrays
                for (int iCol = 1; iCol <= numberOfColumns; iCol++)
                {
                    string colStr = columnHeaders[iCol];

                    bool isPriceCol = false;
                    bool showCol = true;
                    string colDef = columnDefs[iCol];
                    // Uses plain string equality here, whereas ExportUnitInformation compares
                    // definitions with TString.CompareStrings.
                    if ((colDef == Categories.gkPrcColType) || (colDef == Categories.gkEuroPrcColType))
                    {
                        isPriceCol = true;
                    }
                    else if (colDef == Categories.gkCubicCapacityColType)
                    {
                        if (CF_CubicCapacity == false)
                        {
                            showCol = false;
                        }
                    }

                    // Empty headers are skipped, as is the capacity header when capacity is
                    // disabled, so the heading row can have fewer cells than there are
                    // definitions.
                    if ((colStr != kEmptyString) && (showCol == true))
                    {
                        if (isPriceCol && !CF_IncludePrices)
                        {
                            // With prices excluded, a price header still takes a cell but is left
                            // blank.
                            colStr = kEmptyString;
                        }
                        if (gExportTypeRTF)
                        {
                            colStr = RTFLibrary.RTFSetFontString(colStr, gBoldFont);
                        }
                        columnStrings.AddItem(colStr);
                        //Make prices right justified
                        if (isPriceCol)
                        {
                            // Justification is set at the header's own index iCol, in the array
                            // the caller also uses for its data rows.
                            colJusts[iCol] = EJustification.Right;
                        }
                    }
                }
            }

            if (gExportTypeRTF)
            {
                // In RTF the heading strings were already bolded one by one, and bold is applied
                // again here to the whole array.
                RTFLibrary.RTFSetFontOnArray(exportFile, ref columnStrings, gBoldFont);
                RTFLibrary.CreateRow(exportFile, columnStrings, colWidths, colJusts, false);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTCreateRow(exportFile, columnStrings, gkExportDelimChar);
            }

            return true;
        }



        [Script("GetRealExportColumnWidths")] //scrsearch-name
        public static bool GetRealExportColumnWidths(Room _object, LegacyArray<Distance> categoryColWidths, ref LegacyArray<int> VARcolWidths)
        {
            // Turns category column widths into integer export widths, one per column, in order.
            // Columns whose width text equals either variable-width marker get 0 at first. Always
            // returns true.
            int varIndex = 0;
            int varsExist = 0;
            int VARcolWidthValue = 0;
            int numberOfColumns = categoryColWidths.Count();

            if (numberOfColumns > 0)
            {
                for (int iCol = 1; iCol <= numberOfColumns; iCol++)
                {
                    Distance colWidth = new Distance(default(Distance.EUnit), 0);
                    colWidth = categoryColWidths[iCol];
                    // Variable columns are recognised by comparing the distance's text form, not
                    // its numeric value.
                    string colWidthStr = colWidth.DistanceAsStr;

                    if ((colWidthStr == gkVariableColumnWidth) || (colWidthStr == gkVariableColumnWidth2))
                    {
                        varIndex = iCol;
                        VARcolWidths.AddItem(0);
                    }
                    else
                    {
                        // Fixed widths are converted to the default distance unit, stored as
                        // integers and summed.
                        Distance finalWidth = colWidth.GetDistanceAs(default(Distance.EUnit));
                        int iwidth = Convert.ToInt32(finalWidth.DistanceValue);
                        VARcolWidths.AddItem(iwidth);
                        varsExist = varsExist + iwidth;
                    }
                }
                // Worked example: with gExportWidth 10000 and fixed widths 2000 and 3000, the
                // variable column gets 5000. With several variable columns only the last one gets
                // the remainder and the rest keep 0. The remainder can be negative if fixed widths
                // exceed gExportWidth.
                VARcolWidthValue = gExportWidth - varsExist;
                if (varIndex > 0)  // only a variable-width column takes the rest (as on screen)
                VARcolWidths[varIndex] = VARcolWidthValue;
            }
            return true;
        }

        /*------------------------------------------------------------------
        * ExportCategorySubTotalSection (Room, CategoryNumber)
        *------------------------------------------------------------------
        * 
        * This function generates the category sub total
        * 
        * Outputs:
        * success (boolean)
        */
        [Script("ExportCategorySubTotalSection")]//scrsearch-name
        public static bool ExportCategorySubTotalSection(Room _object, LegacyFile exportFile, int categoryNum, LegacyArray<int> categoryColWidths, string sectionTitle, int numberOfPriceColumnsUsed)
        {
            //Get Import and Trade Price Totals
            int impPriceTotal = (int)0;
            // Writes the category price subtotal row: a bold label, then price cells built by
            // ExportPricesInTable. Nothing is written when categoryColWidths is empty. Always
            // returns true.
            int incPriceTotal = (int)0;
            int trdPriceTotal = (int)0;
            // Totals come from stored per-category arrays looked up by categoryNum, not from the
            // unit rows written above.
            Categories.GetObjCategoryPricesFromArrays(_object, categoryNum, ref impPriceTotal, ref incPriceTotal, ref trdPriceTotal);

            int numberOfCols = categoryColWidths.Count();
            if (numberOfCols > 0)
            {
                // Stores the last column's width in a global. ExportManfSubTotalSection reads that
                // global, so it uses whatever width the most recent category subtotal set.
                gkSubTotalExportColWidth = categoryColWidths[numberOfCols];

                string vatSuffix = string.Empty;
                // A VAT suffix appears only when the report is not in trade-without-profit mode
                // and VAT is shown. It reads include-VAT when IncVat is set, otherwise ex-VAT.
                if ((CF_TradePrices == false) || (CF_ShowProfit == true))
                {
                    if (CF_ShowVAT == true)
                    {
                        vatSuffix = kExVatText;
                        if ((CF_IncVat == true) && (CF_ShowVAT == true))
                        {
                            vatSuffix = kIncVatText;
                        }
                    }
                }

                LegacyArray<string> catTotalArr = new LegacyArray<string>();
                LegacyArray<int> catColWidths = new LegacyArray<int>();
                LegacyArray<EJustification> catColJusts = new LegacyArray<EJustification>();

                // Worked choice: the import total by default; the include total when IncVat and
                // ShowVAT are both set; and the trade total whenever TradePrices is set without
                // ShowProfit, overriding the others.
                int totalToUse = impPriceTotal;
                if ((CF_IncVat == true) && (CF_ShowVAT == true))
                {
                    totalToUse = incPriceTotal;
                }

                //TRADE PRICES overridden over INC Vat
                if ((CF_TradePrices == true) && (CF_ShowProfit == false))
                {
                    totalToUse = trdPriceTotal;
                }

                string categoryTotalString = string.Empty;
                // The category title is prefixed to the subtotal label only when that global
                // option is on.
                if (gkShowCategoryNameWithSubTotals)
                {
                    categoryTotalString = categoryTotalString + sectionTitle + kSpacer;
                }
                categoryTotalString = categoryTotalString + kSubtotalText + kSpacer + vatSuffix;

                if (gExportTypeRTF)
                {
                    categoryTotalString = RTFLibrary.RTFSetFontString(categoryTotalString, gBoldFont);
                }
                catTotalArr.AddItem(categoryTotalString);


                // The widths and justifications arrays are empty until this call, so whatever
                // cells ExportPricesInTable adds decide the layout of the row written below.
                ExportPricesInTable(_object, exportFile, ref catTotalArr, ref catColWidths, ref catColJusts, numberOfPriceColumnsUsed + 1, totalToUse, gkSubTotalExportColWidth);

                if (gExportTypeRTF)
                {
                    // In RTF a blank line comes before the subtotal row. The text path also adds a
                    // new line first.
                    RTFLibrary.RTFNewLine(exportFile);
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref catTotalArr, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, catTotalArr, catColWidths, catColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTNewLine(exportFile);
                    TXTLibrary.TXTCreateRow(exportFile, catTotalArr, gkExportDelimChar);
                }
            }

            return true;
        }

        /*------------------------------------------------------------------
        * ExportManfSubTotalSection (Room, Category Reference)
        *------------------------------------------------------------------
        * 
        * This function outputs the Sub Totals section at the end of each category page
        * 
        * Outputs:
        * success (boolean)
        */
        [Script("ExportManfSubTotalSection")]//scrsearch-name
        public static bool ExportManfSubTotalSection(Room _object, LegacyFile exportFile, int manufacturerNum, CatRef currentCatRef)
        {
            //Get Import and Trade Price Totals
            int impPriceTotal = (int)0;
            // Writes the manufacturer price subtotal row. It uses the same suffix and total rules
            // as the category subtotal, but sizes its cells from gkSubTotalExportColWidth, a
            // global that ExportCategorySubTotalSection sets. Always returns true.
            int incPriceTotal = (int)0;
            int trdPriceTotal = (int)0;

            // Totals come from stored per-manufacturer arrays looked up by manufacturerNum.
            Categories.GetObjManfPricesFromArrays(_object, manufacturerNum, ref impPriceTotal, ref incPriceTotal, ref trdPriceTotal);

            // One price column, or two when dual-currency prices are shown, matching the category
            // subtotal.
            int numberOfPriceColumnsUsed = 1;
            if (gkShowDualCurrencyPrices)
            {
                numberOfPriceColumnsUsed = numberOfPriceColumnsUsed + 1;
            }

            string vatSuffix = string.Empty;
            if ((CF_TradePrices == false) || (CF_ShowProfit == true))
            {
                if (CF_ShowVAT == true)
                {
                    vatSuffix = kExVatText;
                    if ((CF_IncVat == true) && (CF_ShowVAT == true))
                    {
                        vatSuffix = kIncVatText;
                    }
                }
            }

            // Same precedence as the category subtotal: import total, then include total with
            // IncVat and ShowVAT, then trade total whenever TradePrices is set without ShowProfit.
            int totalToUse = impPriceTotal;
            if ((CF_IncVat == true) && (CF_ShowVAT == true))
            {
                totalToUse = incPriceTotal;
            }

            //TRADE PRICES overridden over INC Vat
            if ((CF_TradePrices == true) && (CF_ShowProfit == false))
            {
                totalToUse = trdPriceTotal;
            }

            LegacyArray<string> manfTotalArr = new LegacyArray<string>();
            LegacyArray<int> manfColWidths = new LegacyArray<int>();
            LegacyArray<EJustification> manfColJusts = new LegacyArray<EJustification>();

            // The name is looked up from the category reference, and is used only when
            // manufacturer names are shown with subtotals.
            string manufacturerName = Categories.GetManfNameWithOverride(_object, currentCatRef);

            string manfTotalString = string.Empty;
            if (gkShowManfNameWithSubTotals)
            {
                manufacturerName = Categories.GetManfNameWithOverride(_object, currentCatRef);
                manfTotalString = manfTotalString + manufacturerName + kSpacer;
            }
            manfTotalString = manfTotalString + kSubtotalText + kSpacer + vatSuffix;

            if (gExportTypeRTF)
            {
                manfTotalString = RTFLibrary.RTFSetFontString(manfTotalString, gBoldFont);
            }
            manfTotalArr.AddItem(manfTotalString);

            // Passes the shared global width, so calling this before any category subtotal has set
            // it uses whatever value the global already holds.
            ExportPricesInTable(_object, exportFile, ref manfTotalArr, ref manfColWidths, ref manfColJusts, numberOfPriceColumnsUsed + 1, totalToUse, gkSubTotalExportColWidth);

            if (gExportTypeRTF)
            {
                // Unlike the category subtotal, this adds a blank line both before and after the
                // row, in both RTF and text output.
                RTFLibrary.RTFNewLine(exportFile);
                RTFLibrary.RTFSetFontOnArray(exportFile, ref manfTotalArr, gDefaultFont);

                RTFLibrary.CreateRow(exportFile, manfTotalArr, manfColWidths, manfColJusts, false);


                //Add space
                RTFLibrary.RTFNewLine(exportFile);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile);
                TXTLibrary.TXTCreateRow(exportFile, manfTotalArr, gkExportDelimChar);

                //Add space
                TXTLibrary.TXTNewLine(exportFile);
            }

            return true;
        }
    }
}
