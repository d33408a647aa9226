/*
 * Lays out one catalogue category's unit list in a report section, and adds that category's
 * cubic-capacity and price subtotals beneath it. DisplayUnitInformation turns each column
 * definition string into a field ID. It then sorts the units, merges them into quantities when a
 * quantity column is defined, and builds one row of text fields per unit. The row is placed into a
 * table whose widths ConfigureUnitInfoCells sets, after GetRealDisplayColumnWidths gives the
 * variable column whatever page width is left. Per-unit VAT amounts and cubic capacities are
 * accumulated as each row is built, even when the list itself is not shown. Static report state
 * such as gCubicCapacityTotal, gCatalogueManfName, gHasNonVatItems and gkSubTotalDisplayColWidth
 * is written here for later sections. ShowTaxTypeOnPriceCol and ShowCurrencyTypeOnPriceCol append
 * suffixes to price headings in place before the headings are drawn.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        /// <summary>
        /// Renders one category's units below the last field added to theSection and returns a flag
        /// that is true on every path shown. An empty units array skips everything, including the
        /// category subtotal. Column positions come from columnDefs, headings from columnHeaders,
        /// and widths from categoryColWidths.
        /// </summary>
        public static bool DisplayUnitInformation(Room _object, LSection theSection, LegacyArray<RoomObj> units, CatRef currentCatRef, int numberOfColumns, string categoryTitle, int categoryNum, LegacyArray<string> columnDefs, LegacyArray<string> columnHeaders, LegacyArray<Distance> categoryColWidths)
        {
            bool result = true;
            int totalCubicCapacity = 0;
            bool showCubicCapacity = false;
            // Initial unit count, used to gate the whole method; it is re-read after units are
            // merged by quantity.
            int catfgroup2count = units.Count();
            // All LegacyArray loops here run from 1 to Count(), so unit indexes are 1-based.
            int unitIndex = 1;

            if (catfgroup2count > 0)
            {
                // One price column, or two when dual-currency prices are shown; the subtotal table
                // gets this many price columns plus one label column.
                int numberOfPriceColumnsUsed = 1;

                if (gkShowDualCurrencyPrices)
                {
                    numberOfPriceColumnsUsed++;
                }

                // Rows are still built when the list is hidden but totals are shown, because
                // building a row is what records that unit's VAT through AddVatCategory and adds
                // up cubic capacity.
                bool showUnitList = Categories.GetDisplayCategoryUnitList(_object, currentCatRef, categoryTitle, CF_ShowItemLists);
                // the units' VAT is counted for the totals also where their list is not shown
                if (showUnitList || CF_ShowTotals)
                {
                    int unisize = numberOfColumns;

                    // Both tables share the same column count and page width so that header cells
                    // line up over row cells; ConfigureUnitInfoCells sets their widths
                    // identically.
                    LTableField UnitTable = new LTableField(theSection, unisize, gPageWidth);
                    LTableField unitHeadTable = new LTableField(theSection, unisize, gPageWidth);
                    ConfigureUnitInfoCells(_object, theSection, ref UnitTable, ref unitHeadTable, categoryColWidths);
                    if (showUnitList)
                        DisplayUnitInfoHeadings(_object, theSection, categoryTitle, ref unitHeadTable, columnDefs, columnHeaders);

                    // Advances once per unit and once more for each difference note, which takes a
                    // row of its own.
                    int rowIndex = 1;

                    // Each entry is the field ID for one output column, in column order. At
                    // SetCell the ID is used directly as a 1-based index into unitDetailList, so
                    // each ID must equal the position at which its field is added there. A
                    // definition that matches nothing adds no entry, and later columns shift left.
                    LegacyArray<int> outputFieldTypes = new LegacyArray<int>();
                    // Label numbers parsed from general-number column definitions, in column
                    // order; general-text labels go in the next array.
                    LegacyArray<int> generalNumberLabels = new LegacyArray<int>();
                    LegacyArray<int> generalTextLabels = new LegacyArray<int>();

                    // Set only by a quantity column; it turns on merging units into quantities and
                    // multiplying every price by the quantity.
                    bool generalValDelimiterFound = false;
                    // Output-column position of the description column, recorded as the count
                    // right after its ID is added; difference notes are placed in this column.
                    int dispsizet1 = 0;

                    int numberOfColumnDefinitions = columnDefs.Count();

                    if (numberOfColumnDefinitions > 0)
                    {
                        // With trade prices and profit both on, the first price column of each
                        // currency shows the trade figure and every later one shows the ex figure.
                        // For example, definitions [Prc, Prc] give Trd then Exc.
                        bool AddedIncPriceColFlag = false;
                        bool AddedEuroIncPriceColFlag = false;

                        for (int columnIndex = 1; columnIndex <= numberOfColumnDefinitions; columnIndex++)
                        {
                            string columnDefinition = columnDefs[columnIndex];

                            if (TString.CompareStrings(columnDefinition, Categories.gkPosColType))
                            {
                                outputFieldTypes.AddItem(gkPosColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkLstColType))
                            {
                                outputFieldTypes.AddItem(gkLstColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkQtyColType))
                            {
                                outputFieldTypes.AddItem(gkQtyColumnID);
                                generalValDelimiterFound = true;
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkHndColType))
                            {
                                outputFieldTypes.AddItem(gkHndColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkOrdColType))
                            {
                                outputFieldTypes.AddItem(gkOrdColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkNamColType))
                            {
                                outputFieldTypes.AddItem(gkNamColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkDscColType))
                            {
                                outputFieldTypes.AddItem(gkDscColumnID);
                                dispsizet1 = outputFieldTypes.Count();
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkPrcColType) && CF_IncludePrices == true)
                            {
                                // Including VAT shows the inc figure unless trade prices and
                                // profit are both on. In that case control falls through to the
                                // trade/profit branches below; continue skips them otherwise.
                                if (CF_IncVat)
                                {
                                    if (CF_TradePrices == false || CF_ShowProfit == false)
                                    {
                                        outputFieldTypes.AddItem(gkIncColumnID);
                                        continue;
                                    }
                                }

                                // Reached only when VAT is off, or when trade and profit are both
                                // on. Trade without profit gives Trd, and plain retail gives Exc.
                                if (CF_TradePrices && CF_ShowProfit == false)
                                {
                                    outputFieldTypes.AddItem(gkTrdColumnID);
                                }
                                else if (CF_TradePrices && CF_ShowProfit)
                                {
                                    if (!AddedIncPriceColFlag)
                                    {
                                        outputFieldTypes.AddItem(gkTrdColumnID);
                                        AddedIncPriceColFlag = true;
                                    }
                                    else
                                    {
                                        outputFieldTypes.AddItem(gkExcColumnID);
                                    }
                                }
                                else
                                {
                                    outputFieldTypes.AddItem(gkExcColumnID);
                                }
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkEuroPrcColType) && CF_IncludePrices == true)
                            {

                                // Same decision as the main-currency price column, using the Eur
                                // column IDs and their own first-column flag.
                                if (CF_IncVat)
                                {
                                    if (CF_TradePrices == false || CF_ShowProfit == false)
                                    {
                                        outputFieldTypes.AddItem(gkEurIncColumnID);
                                        continue;
                                    }
                                }

                                if (CF_TradePrices && CF_ShowProfit == false)
                                {
                                    outputFieldTypes.AddItem(gkEurTrdColumnID);
                                }
                                else if (CF_TradePrices && CF_ShowProfit)
                                {
                                    if (!AddedEuroIncPriceColFlag)
                                    {
                                        outputFieldTypes.AddItem(gkEurTrdColumnID);
                                        AddedEuroIncPriceColFlag = true;
                                    }
                                    else
                                    {
                                        outputFieldTypes.AddItem(gkEurExcColumnID);
                                    }
                                }
                                else
                                {
                                    outputFieldTypes.AddItem(gkEurExcColumnID);
                                }
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkVATColType))
                            {
                                outputFieldTypes.AddItem(gkVATColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkDimX))
                            {
                                outputFieldTypes.AddItem(gkDmXColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkDimY))
                            {
                                outputFieldTypes.AddItem(gkDmYColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkDimZ))
                            {
                                outputFieldTypes.AddItem(gkDmZColumnID);
                            }
                            else if (TString.CompareStrings(columnDefinition, Categories.gkCubicCapacityColType) && CF_CubicCapacity == true)
                            {
                                // Cubic capacity is listed only with the option on;
                                // showCubicCapacity later gates the cubic subtotal row.
                                outputFieldTypes.AddItem(gkCubicCapacityColumnID);
                                showCubicCapacity = true;
                            }
                            else
                            {
                                // Anything else, including price or cubic definitions whose option
                                // is off, is split on kGeneralValueDelimiter: field 1 is the type
                                // and field 2 the label number. A non-numeric label number makes
                                // Convert.ToInt32 throw a FormatException.
                                string s1 = columnDefinition.NthDelimitedField(kGeneralValueDelimiter, 1);

                                if (TString.CompareStrings(s1, Categories.gkGNColType))
                                {
                                    outputFieldTypes.AddItem(gkGNuColumnID);
                                    int gvdl = System.Convert.ToInt32(columnDefinition.NthDelimitedField(kGeneralValueDelimiter, 2));
                                    generalNumberLabels.AddItem(gvdl);
                                }
                                else if (TString.CompareStrings(s1, Categories.gkGTColType))
                                {
                                    outputFieldTypes.AddItem(gkGTxColumnID);
                                    int gvdl = System.Convert.ToInt32(columnDefinition.NthDelimitedField(kGeneralValueDelimiter, 2));
                                    generalTextLabels.AddItem(gvdl);
                                }
                            }
                        }

                        // Sorted by item list before quantifying, so any merge works on units
                        // already in list order.
                        TRoom.TRoom_QSortRoomObjsByItemList(_object, units);

                        LegacyArray<int> unitQuantities = new LegacyArray<int>();

                        if (generalValDelimiterFound)
                        {
                            // Rewrites units and fills unitQuantities in parallel, so
                            // unitQuantities[i] belongs to units[i]. The count is re-read because
                            // merged units leave fewer entries.
                            TRoom.TRoom_QuantifyObjsByDifferences(_object, ref units, ref unitQuantities);
                            catfgroup2count = units.Count();
                        }

                        int totalVatNonVatAmount = 0;

                        for (; unitIndex <= catfgroup2count; unitIndex++)
                        {
                            // Null entries produce no row and contribute nothing to any total.
                            RoomObj info1 = null;
                            info1 = units[unitIndex];

                            if (info1 != null)
                            {
                                string position = System.Convert.ToString(info1.Annotation);
                                string list = info1.ObjectLinkIndex;
                                int quantity = 0;
                                string handing = TRoomObj.GetUnitHanding(info1, gReportHandStrLong);
                                string catNo = info1.OrderCode;
                                string name = info1.UnitName;
                                string description = info1.Description;

                                int cost = 0;
                                int salesPrice = 0;
                                int overallDiscountedPrice = 0;

                                // Fills the unit's cost, sales price and overall discounted price
                                // through the ref parameters.
                                Categories.GetUnitsPrices(info1, ref cost, ref salesPrice, ref overallDiscountedPrice);

                                // Alternate-currency copies of the three prices, taken before
                                // surcharges are added; they feed the trade strings below.
                                int vatExSalesPrice = cost.CurrencyConvert((EPriceType)gkAlternatePricing);
                                int exclPrice = salesPrice.CurrencyConvert((EPriceType)gkAlternatePricing);
                                int exclDiscountedPrice = overallDiscountedPrice.CurrencyConvert((EPriceType)gkAlternatePricing);

                                double vat = info1.VAT;
                                int salesPriceIncVat = info1.RetailIncVatDisplayPrice;
                                int displaySalesPrice = info1.RetailDisplayPrice;
                                int UnitVatAmount = 0;
                                // These category-total arrays are fetched again for every unit;
                                // only the one chosen into catgroup4 is used.
                                LegacyArray<int> catsGroup1 = new LegacyArray<int>();
                                LegacyArray<int> catsGroup2 = new LegacyArray<int>();
                                LegacyArray<int> catsGroup3 = new LegacyArray<int>();
                                LegacyArray<int> catgroup4 = new LegacyArray<int>();

                                Categories.GetTotalsForAllCategories(_object, ref catsGroup1, ref catsGroup2, ref catsGroup3);

                                // Group 1 is the default and group 2 is used when VAT is included.
                                // Trade without profit picks group 3 even when VAT is included,
                                // because it is checked last.
                                catgroup4 = catsGroup1;

                                if (CF_IncVat)
                                {
                                    catgroup4 = catsGroup2;
                                }

                                if (CF_TradePrices && CF_ShowProfit == false)
                                {
                                    catgroup4 = catsGroup3;
                                }

                                // The "not available" sentinel is zeroed so it never enters the
                                // VAT calculation as an amount.
                                if (salesPriceIncVat == gkNAPrice)
                                {
                                    salesPriceIncVat = 0;
                                }

                                if (displaySalesPrice == gkNAPrice)
                                {
                                    displaySalesPrice = 0;
                                }

                                // the surcharge priced into the line (AddSurcharge below) bears VAT too
                                Categories.AddSurcharge(info1, ref displaySalesPrice, ref salesPriceIncVat);
                                // The VAT amount is for a single unit; it is multiplied by the
                                // quantity further down, after the quantity is known.
                                UnitVatAmount = GetVatDiscountAmount(_object, salesPriceIncVat, displaySalesPrice, vat, info1, catgroup4);
                                totalVatNonVatAmount += UnitVatAmount;
                                CatRef tempCatRef = null;
                                // The manufacturer name is kept in a static field read by
                                // AddVatCategory. A unit with no catalogue reference or catalogue
                                // keeps the name left by the previous unit.
                                tempCatRef = info1.GetObjectsCatRef();

                                if (tempCatRef != null)
                                {
                                    Catalogue cat = null;
                                    cat = tempCatRef.GetCat();

                                    if (cat != null)
                                    {
                                        gCatalogueManfName = cat.CatManfName;
                                    }
                                }

                                int vatCategory = info1.VATCategory;

                                // Surcharges are added before the quantity multiplication, so the
                                // surcharge is counted once per merged unit.
                                Categories.AddSurcharge(info1, ref cost, ref salesPrice);
                                Categories.AddSurcharge(info1, ref vatExSalesPrice, ref exclPrice);

                                // Every price is scaled by the merged quantity. For example,
                                // quantity 3 with a sales price of 12000 gives 36000. Without a
                                // quantity column, quantity stays 0 and prices remain per-unit.
                                if (generalValDelimiterFound)
                                {
                                    quantity = unitQuantities[unitIndex];
                                    salesPrice *= unitQuantities[unitIndex];
                                    cost *= unitQuantities[unitIndex];
                                    overallDiscountedPrice *= unitQuantities[unitIndex];
                                    exclPrice *= unitQuantities[unitIndex];
                                    vatExSalesPrice *= unitQuantities[unitIndex];
                                    exclDiscountedPrice *= unitQuantities[unitIndex];
                                }

                                // The VAT amount is scaled only for quantities above 1; a quantity
                                // of 0 (no quantity column) or 1 leaves it as computed.
                                if (quantity > 1)
                                {
                                    UnitVatAmount *= quantity;
                                }

                                // Records this row's VAT, already scaled by quantity, under its
                                // VAT category, manufacturer name and rate.
                                AddVatCategory(_object, vatCategory, gCatalogueManfName, UnitVatAmount, vat);

                                // Retail strings are formatted from the primary-pricing values and
                                // trade strings from the alternate-currency values; each carries
                                // the unit-list currency-symbol setting.
                                string retailExPrice = salesPrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                                string retailIncPrice = cost.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                                string retailDiscIncPrice = overallDiscountedPrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                                string tradeExPrice = exclPrice.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                                string tradeIncPrice = vatExSalesPrice.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                                string tradeDiscIncPrice = exclDiscountedPrice.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                                string vatAsPercentage = GetAsPercentage(vat);
                                Distance width = new Distance(0.0);
                                Distance depth = new Distance(0.0);
                                Distance height = new Distance(0.0);
                                info1.GetSizes(ref width, ref depth, ref height);

                                // Dimensions are scaled by gkDimensionMultiplier before being
                                // turned into text.
                                string widthAsString = ((width * gkDimensionMultiplier).DistanceAsStr);
                                string depthAsString = ((depth * gkDimensionMultiplier).DistanceAsStr);
                                string heightAsString = ((height * gkDimensionMultiplier).DistanceAsStr);
                                string itemCubicCapacityString = string.Empty;
                                // Only positive capacities count. Each is added both to this
                                // category's total and to the report-wide static total, and shown
                                // to three decimals; zero or less leaves the cell empty.
                                int itemCubicCapacity = GetCubicCapacityValue(_object, info1);

                                if (itemCubicCapacity > 0)
                                {
                                    totalCubicCapacity += itemCubicCapacity;
                                    gCubicCapacityTotal += itemCubicCapacity;
                                    itemCubicCapacityString = itemCubicCapacity.FormatAsDecimal(3);
                                }

                                LegacyArray<LTextField> generalNumberFields = new LegacyArray<LTextField>();
                                LegacyArray<LTextField> generalTextFields = new LegacyArray<LTextField>();
                                GenDataBlock genDataBlock = null;
                                genDataBlock = info1.GetGeneralDataBlock();

                                // Without a general data block, no general fields are created for
                                // this unit.
                                if (genDataBlock != null)
                                {
                                    int numbOfGenLabels = generalNumberLabels.Count();
                                    int numbOfGenTextLabels = generalTextLabels.Count();

                                    if (numbOfGenLabels > 0)
                                    {
                                        for (int generalLabelIndex = 1; generalLabelIndex <= numbOfGenLabels; generalLabelIndex++)
                                        {
                                            int generalNumLabel = generalNumberLabels[generalLabelIndex];

                                            // Label numbers of zero or below create no field, so
                                            // such a column gets no value from this unit.
                                            if (generalNumLabel > 0)
                                            {
                                                int gnulabel = genDataBlock.GetGeneralNumValue(generalNumLabel);
                                                LTextField generalNumField = new LTextField(theSection, Convert.ToString(gnulabel));
                                                generalNumberFields.AddItem(generalNumField);
                                            }
                                        }
                                    }

                                    if (numbOfGenTextLabels > 0)
                                    {
                                        for (int generalLabelIndex = 1; generalLabelIndex <= numbOfGenTextLabels; generalLabelIndex++)
                                        {
                                            int generalTextLabel = generalTextLabels[generalLabelIndex];

                                            if (generalTextLabel > 0)
                                            {
                                                string tstrlab = genDataBlock.GetGeneralTextValue(generalTextLabel);
                                                LTextField generalTextField = new LTextField(theSection, tstrlab);
                                                generalTextFields.AddItem(generalTextField);
                                            }
                                        }
                                    }
                                }

                                // A non-empty result is shown on its own row under the unit, in
                                // small font.
                                string diffCheck = CheckForDifferences(_object, info1);

                                // The invalid-position marker is shown as an empty cell, both for
                                // the position and for the list link.
                                if (position == kInvalidPosChar)
                                {
                                    position = kEmptyString;
                                }

                                if (list == kInvalidPosChar)
                                {
                                    list = kEmptyString;
                                }

                                bool validCat = true;
                                CatRef tempCatRef2 = null;
                                tempCatRef2 = info1.GetObjectsCatRef();
                                // A unit whose catalogue differs from the current category's shows
                                // blank prices; a unit with no catalogue reference counts as
                                // matching.
                                if (tempCatRef2 != null && tempCatRef2.CatUniqueId != currentCatRef.CatUniqueId)
                                {
                                    validCat = false;
                                }

                                if (!validCat)
                                {
                                    retailExPrice = kEmptyString;
                                    retailIncPrice = kEmptyString;
                                    retailDiscIncPrice = kEmptyString;
                                    tradeExPrice = kEmptyString;
                                    tradeIncPrice = kEmptyString;
                                    tradeDiscIncPrice = kEmptyString;
                                }

                                // Applied after the catalogue check, so a unit without a valid
                                // price shows kNAPrice even when its prices were blanked above.
                                if (!info1.HasValidPrice)
                                {
                                    retailExPrice = kNAPrice;
                                    retailIncPrice = kNAPrice;
                                    retailDiscIncPrice = kNAPrice;
                                    tradeExPrice = kNAPrice;
                                    tradeIncPrice = kNAPrice;
                                    tradeDiscIncPrice = kNAPrice;
                                }

                                // The non-VAT mark is appended last, to whatever text each price
                                // holds by now. It also sets a static flag that other report
                                // sections can read.
                                if (TRoomObj.IsNonVat(info1) && gkMarkNonVatUnitsInUnitList)
                                {
                                    retailExPrice = retailExPrice + kSpacer + kNonVatMarkChar;
                                    retailIncPrice = retailIncPrice + kSpacer + kNonVatMarkChar;
                                    retailDiscIncPrice = retailDiscIncPrice + kSpacer + kNonVatMarkChar;
                                    tradeExPrice = tradeExPrice + kSpacer + kNonVatMarkChar;
                                    tradeIncPrice = tradeIncPrice + kSpacer + kNonVatMarkChar;
                                    tradeDiscIncPrice = tradeDiscIncPrice + kSpacer + kNonVatMarkChar;
                                    gHasNonVatItems = true;
                                }

                                LTextField checkPosition = new LTextField(theSection, position);
                                LTextField checkList = new LTextField(theSection, list);
                                LTextField quant = new LTextField(theSection, quantity.ToString());
                                LTextField checkHand = new LTextField(theSection, handing);
                                LTextField checkCat = new LTextField(theSection, catNo);
                                LTextField checkName = new LTextField(theSection, name);
                                LTextField checkDesc = new LTextField(theSection, description);
                                LTextField retailEx = new LTextField(theSection, retailExPrice);
                                LTextField retailInc = new LTextField(theSection, retailIncPrice);
                                LTextField retailDiscInc = new LTextField(theSection, retailDiscIncPrice);
                                LTextField tradeEx = new LTextField(theSection, tradeExPrice);
                                LTextField tradeInc = new LTextField(theSection, tradeIncPrice);
                                LTextField tradeDiscInc = new LTextField(theSection, tradeDiscIncPrice);
                                retailEx.SetJustification(EJustification.Right);
                                retailInc.SetJustification(EJustification.Right);
                                retailDiscInc.SetJustification(EJustification.Right);
                                tradeEx.SetJustification(EJustification.Right);
                                tradeInc.SetJustification(EJustification.Right);
                                tradeDiscInc.SetJustification(EJustification.Right);
                                LTextField vat2 = new LTextField(theSection, vatAsPercentage);
                                LTextField widthField = new LTextField(theSection, widthAsString);
                                LTextField depthField = new LTextField(theSection, depthAsString);
                                LTextField heightField = new LTextField(theSection, heightAsString);
                                LTextField cubicCapacityField = null;

                                // The cubic field exists only with the option on; otherwise it
                                // stays null and is left out of the row record.
                                if (CF_CubicCapacity == true)
                                {
                                    cubicCapacityField = new LTextField(theSection, itemCubicCapacityString);
                                    cubicCapacityField.SetJustification(EJustification.Right);
                                }

                                // The add order here fixes each field's index, and the column IDs
                                // are looked up against it: position first, then list, quantity,
                                // handing, order code and so on, up to height at 17 and cubic
                                // capacity at 18 when present.
                                LegacyArray<LTextField> unitDetailList = new LegacyArray<LTextField>();
                                unitDetailList.AddItem(checkPosition);
                                unitDetailList.AddItem(checkList);
                                unitDetailList.AddItem(quant);
                                unitDetailList.AddItem(checkHand);
                                unitDetailList.AddItem(checkCat);
                                unitDetailList.AddItem(checkName);
                                unitDetailList.AddItem(checkDesc);
                                unitDetailList.AddItem(retailEx);
                                unitDetailList.AddItem(retailInc);
                                unitDetailList.AddItem(retailDiscInc);
                                unitDetailList.AddItem(tradeEx);
                                unitDetailList.AddItem(tradeInc);
                                unitDetailList.AddItem(tradeDiscInc);
                                unitDetailList.AddItem(vat2);
                                unitDetailList.AddItem(widthField);
                                unitDetailList.AddItem(depthField);
                                unitDetailList.AddItem(heightField);

                                if (CF_CubicCapacity && cubicCapacityField != null)
                                {
                                    unitDetailList.AddItem(cubicCapacityField);
                                }

                                // Size of the fixed part of the record, 17 or 18 fields; general
                                // fields are appended after it.
                                int numberonitemsinunitdetailrec = unitDetailList.Count();

                                if (generalNumberFields != null && generalNumberFields.Count() > 0)
                                {
                                    TSystem.AppendArray(unitDetailList, generalNumberFields);
                                }

                                if (generalTextFields != null && generalTextFields.Count() > 0)
                                {
                                    TSystem.AppendArray(unitDetailList, generalTextFields);
                                }

                                int numberitemsingennum = generalNumberFields.Count();
                                int numberitemsingentext = generalTextFields.Count();
                                // General-number fields start right after the fixed fields, and
                                // text fields after those. For example, 17 fixed fields with 2
                                // number fields and 1 text field put the number fields at 18 and
                                // 19 and the text field at 20.
                                int nextgennumspos = numberonitemsinunitdetailrec + 1;
                                int nextgentextpos = nextgennumspos + numberitemsingennum;
                                int numbOfCols = outputFieldTypes.Count();

                                if (numbOfCols > 0)
                                {
                                    for (int columnIndex = 1; columnIndex <= numbOfCols; columnIndex++)
                                    {
                                        // A zero ID leaves the cell unset. A general-number or
                                        // general-text column takes the next field of its kind in
                                        // order, so the nth such column shows the nth label's
                                        // value.
                                        int columnDefinition = outputFieldTypes[columnIndex];

                                        if (columnDefinition != 0)
                                        {
                                            if (columnDefinition == gkGNuColumnID)
                                            {
                                                columnDefinition = nextgennumspos;
                                                nextgennumspos++;
                                            }
                                            else if (columnDefinition == gkGTxColumnID)
                                            {
                                                columnDefinition = nextgentextpos;
                                                nextgentextpos++;
                                            }

                                            UnitTable.SetCell(columnIndex, rowIndex, unitDetailList[columnDefinition]);
                                        }
                                    }

                                    rowIndex++;

                                    // The note goes on the next row in the description's column,
                                    // and rowIndex moves on so the next unit starts below it.
                                    if (diffCheck != kEmptyString)
                                    {
                                        LTextField sDiff = new LTextField(theSection, diffCheck, gkSmallFont);
                                        UnitTable.SetCell(dispsizet1, rowIndex, sDiff);
                                        rowIndex++;
                                    }
                                }
                            }
                        }

                        result = true;
                    }

                    // The table is placed directly under the last field added (the header table)
                    // with no offset; with the list hidden, the built rows are simply not placed.
                    if (showUnitList)
                        theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, UnitTable, LSection.EPosition.RelTL, true, new Distance(0.0), new Distance(0.0));
                }

                if (CF_CubicCapacity)
                {
                    // The cubic subtotal needs the option on, a positive total for this category,
                    // and a cubic column among the definitions.
                    if (totalCubicCapacity > 0)
                    {
                        if (showCubicCapacity)
                        {
                            string subCubicCapturedTitle = "Sub Total";
                            LTextField subFieldHeading = new LTextField(theSection, categoryTitle + " " + subCubicCapturedTitle, gkBoldFont);
                            subFieldHeading.SetJustification(EJustification.Right);
                            string subTLas1r = totalCubicCapacity.FormatAsDecimal(3);
                            LTextField subField = new LTextField(theSection, subTLas1r, gkBoldFont);
                            subField.SetJustification(EJustification.Right);

                            // Width
                            Distance subFieldwidth = new Distance(0.0);
                            // The value column takes the width of the last entry in
                            // categoryColWidths, and the heading takes the rest of the page. For
                            // example, a page width of 190 and a last width of 20 give 170 and 20.
                            // With no widths, the value column is zero wide.
                            int outcumcapnb441 = categoryColWidths.Count();

                            if (outcumcapnb441 > 0)
                            {
                                subFieldwidth = categoryColWidths[outcumcapnb441];
                            }

                            // Table
                            LTableField subField2 = new LTableField(theSection, 2, gPageWidth);
                            subField2.SetCell(1, 1, subFieldHeading);
                            subField2.SetColumnWidth(1, gPageWidth - subFieldwidth);
                            subField2.SetCell(2, 1, subField);
                            subField2.SetColumnWidth(2, subFieldwidth);
                            subField2.SetBorders(true, true, true, true);
                            // Placed 3.0 below the previous field, where the unit table is placed
                            // with no gap.
                            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, subField2, LSection.EPosition.RelTL, true, new Distance(0.0), new Distance(3.0));
                        }
                    }
                }

                // Whether the price subtotal is shown is decided separately from showUnitList, so
                // a subtotal can appear without its list.
                if (Categories.GetDisplayCategorySubTotal(_object, currentCatRef, categoryTitle, CF_ShowCategorySubTotals))
                {
                    DisplayCategorySubTotalSection(_object, theSection, categoryNum, categoryColWidths, categoryTitle, numberOfPriceColumnsUsed);
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the translated ex-tax label, or the inc-tax label when VAT is included, to every
        /// price heading in either currency. It does nothing when trade prices and profit are both
        /// on, or when definition and heading counts differ. Headings are changed in place through
        /// the indexer, and the method returns true on every path.
        /// </summary>
        public static bool ShowTaxTypeOnPriceCol(Room _object, LegacyArray<string> columnDefs, LegacyArray<string> columnHeaders)
        {
            if (CF_TradePrices == false || CF_ShowProfit == false)
            {
                string taxTypeStr = TranslationLibrary.GetTranslatedString(kExTaxPriceColPostFixLabelID);

                if (CF_IncVat)
                {
                    taxTypeStr = TranslationLibrary.GetTranslatedString(kIncTaxPriceColPostFixLabelID);
                }

                int numberOfDefs = columnDefs.Count();
                int numberOfHeads = columnHeaders.Count();

                if (numberOfDefs == numberOfHeads)
                {
                    int c = 0;

                    for (c = 1; c <= numberOfDefs; c++)
                    {
                        // Matching here uses exact string equality, unlike the
                        // TString.CompareStrings matching used when building the unit rows.
                        if (columnDefs[c] == Categories.gkPrcColType || columnDefs[c] == Categories.gkEuroPrcColType)
                        {
                            string heading = columnHeaders[c];
                            heading += " ";
                            heading += taxTypeStr;
                            columnHeaders[c] = heading;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// When the currency-in-header option is on, turns a price heading such as "Price" into
        /// "Price", a space, the translated currency label, a space, and the currency symbol.
        /// Main-currency columns get the system symbol and euro columns the literal euro sign. The
        /// same trade/profit and count checks as the tax suffix apply, and the method returns true
        /// on every path.
        /// </summary>
        public static bool ShowCurrencyTypeOnPriceCol(Room _object, LegacyArray<string> columnDefs, LegacyArray<string> columnHeaders)
        {
            if (gkShowCurrencyInColHeader)
            {
                if (CF_TradePrices == false || CF_ShowProfit == false)
                {
                    string currencySymbolStr = TranslationLibrary.GetTranslatedString(kCurrenyHeaderMidLabelID);

                    string mainSymbol = kSystem.CurrencySymbol;
                    string euroSymbol = "€";

                    int numberOfDefs = columnDefs.Count();
                    int numberOfHeads = columnHeaders.Count();

                    if (numberOfDefs == numberOfHeads)
                    {
                        for (int c = 1; c <= numberOfDefs; c++)
                        {
                            if (columnDefs[c] == Categories.gkPrcColType)
                            {
                                string heading = columnHeaders[c];
                                heading += " ";
                                heading += currencySymbolStr;
                                heading += " ";
                                heading += mainSymbol;
                                columnHeaders[c] = heading;
                            }

                            if (columnDefs[c] == Categories.gkEuroPrcColType)
                            {
                                string heading = columnHeaders[c];
                                heading += " ";
                                heading += currencySymbolStr;
                                heading += " ";
                                heading += euroSymbol;
                                columnHeaders[c] = heading;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the variable column first, then gives the unit and header tables identical
        /// widths, and sets borders according to the report style. Styles other than the three
        /// handled leave borders as they are. It returns true on every path.
        /// </summary>
        public static bool ConfigureUnitInfoCells(Room _object, LSection theSection, ref LTableField VARunitTable, ref LTableField VARheaderTable, LegacyArray<Distance> categoryColWidths)
        {
            // Get the true Column Widths
            GetRealDisplayColumnWidths(_object, ref categoryColWidths);

            // Set all the other columns to their defined width
            int realcolwidthcount = categoryColWidths.Count();

            if (realcolwidthcount > 0)
            {
                // The table column number advances only for non-zero widths, so zero-width
                // definitions take no table column. For example, widths [20, 0, 40] give table
                // column 1 a width of 20 and column 2 a width of 40.
                int colnumaspoint = 1;

                for (int c = 1; c <= realcolwidthcount; c++)
                {
                    Distance currentColWidth = categoryColWidths[c];

                    if (currentColWidth != new Distance(0.0))
                    {
                        VARunitTable.SetColumnWidth(colnumaspoint, currentColWidth);
                        VARheaderTable.SetColumnWidth(colnumaspoint, currentColWidth);
                        colnumaspoint++;
                    }
                }
            }

            // A row gap of 1.0 separates unit rows; the header table gets none.
            VARunitTable.SetRowGap(1, new Distance(1.0), new Distance(0.0));

            // Add borders if desired
            if (gkCurrentReportStyle == gkClassicReportStyle)
            {
                VARunitTable.SetBorders(true, true, true, true);
            }
            else if (gkCurrentReportStyle == gkModernReportStyle)
            {
                VARunitTable.SetBorders(false, false, false, false);
                VARheaderTable.SetBorders(true, true, true, true);
            }
            else if (gkCurrentReportStyle == gkFormalReportStyle)
            {
                // The formal style sets only the third border flag on the header, and leaves the
                // unit table's borders untouched.
                VARheaderTable.SetBorders(false, false, true, false);
            }

            return true;
        }

        /// <summary>
        /// Replaces the variable-width entry with the page width minus the sum of all fixed widths.
        /// For example, a page width of 190 with fixed widths 20, 30 and 40 leaves 100. The array
        /// is written through its indexer, and the method returns true on every path.
        /// </summary>
        public static bool GetRealDisplayColumnWidths(Room _object, ref LegacyArray<Distance> VARcolumnWidths)
        {
            int indexOfColumnThatWillMakeUpDifference = 0;

            // Work out Column width for current page
            Distance difference = new Distance(0.0);
            Distance usedWidths = new Distance(0.0);
            int colWidthCount = VARcolumnWidths.Count();

            // Get the widths
            if (colWidthCount > 0)
            {
                // Get the total width values
                for (int c = 1; c <= colWidthCount; c++)
                {
                    Distance currentColWidth = new Distance(Distance.EUnit.MetricMM, 0.0);

                    currentColWidth = VARcolumnWidths[c];

                    // Check whether this is the variable width column
                    string s1 = currentColWidth.DistanceAsStr;

                    // A variable column is recognised by its text form matching either marker, and
                    // its own value is not added to the used width.
                    if (s1 == gkVariableColumnWidth || s1 == gkVariableColumnWidth2)
                    {
                        // If several columns are marked variable, only the last one is given the
                        // remainder; the others keep their marker values.
                        indexOfColumnThatWillMakeUpDifference = c;
                    }
                    else
                    {
                        usedWidths += currentColWidth;
                    }
                }

                // Determine value for the var column
                if (indexOfColumnThatWillMakeUpDifference > 0)
                {
                    // Without a variable column, nothing is changed and the fixed widths are used
                    // as given.
                    difference = gPageWidth - usedWidths;
                    VARcolumnWidths[indexOfColumnThatWillMakeUpDifference] = difference;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the bold category title 2.0 below the last field, then a header row whose cell h
        /// comes from heading h, and attaches the header table below the title. columnDefs is read
        /// at every heading index, so it needs at least as many entries as columnHeaders. The
        /// method returns true on every path.
        /// </summary>
        public static bool DisplayUnitInfoHeadings(Room _object, LSection theSection, string categoryTitle, ref LTableField VARheaderTable, LegacyArray<string> columnDefs, LegacyArray<string> columnHeaders)
        {
            // Add category headings
            LTextField catHeading = new LTextField(theSection, categoryTitle, gkBoldFont);
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, catHeading, LSection.EPosition.RelTL, true, new Distance(0.0), new Distance(2.0));

            // Get number of headings
            int numberOfHeadings = columnHeaders.Count();

            // Check for headings & set
            int h = 1;

            if (numberOfHeadings > 0)
            {
                for (h = 1; h <= numberOfHeadings; h++)
                {
                    string heading = columnHeaders[h];
                    bool price = false;
                    bool showColumn = true;

                    // Register Price Columns
                    var columnDefn = columnDefs[h];

                    // Price columns of either currency are marked so their header cell is
                    // right-justified to match the price cells.
                    if (columnDefn == Categories.gkPrcColType || columnDefn == Categories.gkEuroPrcColType)
                    {
                        price = true;
                    }

                    // Register VAR columns
                    else if (columnDefn == Categories.gkCubicCapacityColType && CF_CubicCapacity == false)
                    {
                        // A cubic-capacity heading is skipped when that option is off, leaving its
                        // header cell unset.
                        showColumn = false;
                    }

                    if (heading != kEmptyString && showColumn == true)
                    {
                        // hide prices
                        if (price == true && CF_IncludePrices == false)
                        {
                            // With prices hidden, a price heading still gets a cell but with empty
                            // text.
                            heading = kEmptyString;
                        }

                        LTextField headerField = new LTextField(theSection, heading, gkBoldFont);

                        if (price)
                        {
                            headerField.SetJustification(EJustification.Right);
                        }

                        VARheaderTable.SetCell(h, 1, headerField);
                    }
                }
            }

            // Add header table to section
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, VARheaderTable, LSection.EPosition.RelTL, true, new Distance(0.0), new Distance(0.0));

            return true;
        }

        /// <summary>
        /// Draws one bold subtotal row for categoryNum: a label cell in column 1, followed by the
        /// price cells filled by DisplayPricesInTable. The table spans the page width less
        /// gkVariableWidthAdjustment. Nothing is added when categoryColWidths is empty, and the
        /// method returns true on every path.
        /// </summary>
        public static bool DisplayCategorySubTotalSection(Room _object, LSection theSection, int categoryNum, LegacyArray<Distance> categoryColWidths, string sectionTitle, int numberOfPriceColumnsUsed)
        {
            int cost = 0;
            int cvalue = 0;
            int cvalue2 = 0;

            // Fills three category totals: cost is the default main value, cvalue the
            // VAT-inclusive choice, and cvalue2 the trade choice.
            Categories.GetObjCategoryPricesFromArrays(_object, categoryNum, ref cost, ref cvalue, ref cvalue2);

            LTableField subField = new LTableField(theSection, numberOfPriceColumnsUsed + 1, gPageWidth - gkVariableWidthAdjustment);
            int numberOfColDis = categoryColWidths.Count();

            if (numberOfColDis > 0)
            {
                // The last column width is stored in a static field, used here as the price-cell
                // width and kept for later readers.
                gkSubTotalDisplayColWidth = categoryColWidths[numberOfColDis];
                string priceTypeString = string.Empty;

                // show VAT depending on users and options
                if (CF_TradePrices == false || CF_ShowProfit == true)
                {
                    // The ex or inc VAT label is shown only with VAT display on, and never for
                    // trade prices without profit.
                    if (CF_ShowVAT == true)
                    {
                        priceTypeString = kExVatText;

                        if (CF_IncVat == true && CF_ShowVAT == true)
                        {
                            priceTypeString = kIncVatText;
                        }
                    }
                }


                // Work out what to display as main price
                int catMainVal = cost;

                // Trade without profit is checked last, so it overrides the VAT-inclusive choice,
                // the same order used to pick the per-unit totals array.
                if (CF_IncVat && CF_ShowVAT == true)
                {
                    catMainVal = cvalue;
                }

                if (CF_TradePrices && CF_ShowProfit == false)
                {
                    catMainVal = cvalue2;
                }

                // Starts the price cells at column numberOfPriceColumnsUsed + 1 of row 1, leaving
                // column 1 for the label set below.
                DisplayPricesInTable(_object, theSection, ref subField, numberOfPriceColumnsUsed + 1, 1, catMainVal, gkSubTotalDisplayColWidth);

                // Display label
                string sectionTitleAndVatStr = string.Empty;

                if (gkShowCategoryNameWithSubTotals)
                {
                    sectionTitleAndVatStr = sectionTitleAndVatStr + sectionTitle + kSpacer;
                }

                // The label reads as the optional category name and a spacer, then the subtotal
                // text, a spacer and the VAT label, which may be empty.
                sectionTitleAndVatStr = sectionTitleAndVatStr + kSubtotalText + kSpacer + priceTypeString;
                LTextField subField3 = new LTextField(theSection, sectionTitleAndVatStr, gkBoldFont);
                subField3.SetJustification(EJustification.Right);
                subField.SetCell(1, 1, subField3);

                if (gkCurrentReportStyle == gkModernReportStyle)
                {
                    subField.SetBoxTable(true);
                }
                else if (gkCurrentReportStyle == gkFormalReportStyle)
                {
                    subField.SetBorders(false, false, true, false);
                }

                // Placed 3.0 below the previous field, matching the gap used for the cubic
                // subtotal.
                theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, subField, LSection.EPosition.RelTL, true, new Distance(0.0), new Distance(3.0));
            }

            return true;
        }
    }
}
