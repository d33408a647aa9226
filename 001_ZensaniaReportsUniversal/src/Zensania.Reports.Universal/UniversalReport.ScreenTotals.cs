/*
 * Builds the totals parts of a room report: a subtotal row per manufacturer, a row of the chosen
 * graphic views, the closing totals table, and a non-VAT message. Each builder creates a table or
 * text field, fills its cells, then hangs it under the last field added to the section with
 * AddFieldRelative. Prices are whole numbers in the native currency, and every price cell is
 * written through DisplayPricesInTable. DisplayTotalsSection calls ScreenProcessDiscounts, which
 * calls DisplayDiscounts for each discount that applies. DisplayDiscounts writes adjusted prices
 * back through the Categories setters, so the order of these calls changes later readings of the
 * same prices. The CF_* and gk* globals choose which rows appear and how they are labelled.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    /// <summary>
    /// Contains indirect(imported) functions and class variables used only by the UniversalReport
    /// </summary>
    public static partial class UniversalReport
    {
        /// <summary>
        /// Function to add all the details about items of a particular manufacturer
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <param name="manufacturerNum">Takes the current manufacturer up to which all totals calculation needs to be done</param>
        /// <param name="currentCatRef">Takes the current manufacturer catref up to which all totals calculation needs to be done</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool DisplayManfSubTotalSection(Room _object, LSection theSection, int manufacturerNum, CatRef currentCatRef)
        {
            // Categories.GetObjManfPricesFromArrays fills the manufacturer's plain, VAT-inclusive
            // and trade totals. DisplayDiscounts stores its adjusted manufacturer prices through
            // the matching Set call, so what is read here depends on whether that has already run.
            int nativeTotal = 0;
            int nativeIncVatTotal = 0;
            int nativeTradeTotal = 0;
            Categories.GetObjManfPricesFromArrays(_object, manufacturerNum, ref nativeTotal, ref nativeIncVatTotal,
                                                  ref nativeTradeTotal);

            // Counts the price columns: one, or two when dual currency is shown. The table gets
            // one more than this count because column 1 holds the label. For example, with dual
            // currency on there are 2 price columns and the table has 3 columns.
            int numberOfTableCols = 1;
            if (gkShowDualCurrencyPrices)
            {
                numberOfTableCols++;
            }

            // The table is narrower than the page by gkVariableWidthAdjustment.
            // DisplayPricesInTable still sizes column 1 from the full gPageWidth minus the price
            // column widths.
            LTableField totalTable = new LTableField(theSection, numberOfTableCols + 1, (gPageWidth - gkVariableWidthAdjustment));
            string suffixString = String.Empty;
            // A VAT suffix is added only when retail prices are shown (trade prices off, or profit
            // mode on) and VAT is shown. It is the ex-VAT text, or the inc-VAT text when CF_IncVat
            // is also set. A trade-only subtotal, or any subtotal with CF_ShowVAT off, has no
            // suffix.
            if (!CF_TradePrices || CF_ShowProfit)
            {
                if (CF_ShowVAT)
                {
                    suffixString = kExVatText;
                    if (CF_IncVat && CF_ShowVAT)
                    {
                        suffixString = kIncVatText;
                    }
                }
            }

            // Picks the amount to show. The plain total is the default. The VAT-inclusive total is
            // used only when CF_IncVat and CF_ShowVAT are both set. The trade total overrides both
            // when trade prices are on without profit. For example, CF_IncVat on with CF_ShowVAT
            // off still shows the plain total.
            int vatAdjustedTotal = nativeTotal;
            if (CF_IncVat && CF_ShowVAT)
            {
                vatAdjustedTotal = nativeIncVatTotal;
            }

            if (CF_TradePrices && !CF_ShowProfit)
            {
                vatAdjustedTotal = nativeTradeTotal;
            }
            // The price cells of row 1 are filled first. The label goes into column 1 of the same
            // row below.
            DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols + 1, 1, vatAdjustedTotal, gkSubTotalDisplayColWidth);

            // The label reads: the manufacturer name (override applied) and kSpacer when that
            // option is on, then kSubtotalText, kSpacer and the suffix chosen above. When the
            // suffix is empty, the label ends in a spacer.
            string subtotalTextDisplayString = String.Empty;
            if (gkShowManfNameWithSubTotals)
            {
                var manfNameOverride = Categories.GetManfNameWithOverride(_object, currentCatRef);
                subtotalTextDisplayString = subtotalTextDisplayString + manfNameOverride + kSpacer;
            }

            subtotalTextDisplayString = subtotalTextDisplayString + kSubtotalText + kSpacer + suffixString;
            var subTotalLabel = new LTextField(theSection, subtotalTextDisplayString, gkBoldFont);
            subTotalLabel.SetJustification(EJustification.Left);
            totalTable.SetCell(1, 1, subTotalLabel);

            // The modern style boxes the whole table. The formal style turns on only the third of
            // the four borders. Any other style leaves the table's default borders.
            if (gkCurrentReportStyle == gkModernReportStyle)
            {
                totalTable.SetBoxTable(true);
            }
            else if (gkCurrentReportStyle == gkFormalReportStyle)
            {
                totalTable.SetBorders(false, false, true, false);
            }

            // Puts the table's top-left at the bottom-left of the last field added, with a
            // vertical offset of 3, so each subtotal stacks under the rows before it.
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL,
                                    totalTable, LSection.EPosition.RelTL, true, new Distance(0), new Distance(3));

            return true;
        }

        /// <summary>
        /// Function to display images (plan, perspective, elevation views) in the right order as per the option mentioned in the report setup
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool DisplayRoomGraphic(Room _object, LSection theSection)
        {
            // The number of selected named views sets the column count. The width, height and type
            // arrays are read with the same 1-based index, so each must hold at least this many
            // items.
            int numberOfImages = DialogueInterfaces.gSelectedNamedViews.Count();
            if (numberOfImages != 0) // Exit if no views have been chosen
            {
                // Create a table within which to put each image
                LTableField graphicTable = new LTableField(theSection, numberOfImages, gPageWidth);
                Distance generalBorderWidth = new Distance(1);
                for (int graphicPositionIndex = 1; graphicPositionIndex <= numberOfImages; graphicPositionIndex++)
                {
                    Distance nativeViewWidth = DialogueInterfaces.gSelectedNamedViewWidths[graphicPositionIndex];
                    Distance nativeViewHeight = DialogueInterfaces.gSelectedNamedViewHeights[graphicPositionIndex];
                    int nativeViewType = DialogueInterfaces.gSelectedNamedViewTypes[graphicPositionIndex];
                    string nativeViewName = DialogueInterfaces.gSelectedNamedViews[graphicPositionIndex];
                    // Every column gets an equal share of the page. For example, 3 views give each
                    // column gPageWidth / 3.0. Column gaps and the gaps of both rows are 1 unit on
                    // each side.
                    graphicTable.SetColumnWidth(graphicPositionIndex, (gPageWidth / Convert.ToDouble(numberOfImages)));
                    graphicTable.SetColumnGap(graphicPositionIndex, generalBorderWidth, generalBorderWidth);
                    graphicTable.SetRowGap(1, generalBorderWidth, generalBorderWidth);
                    graphicTable.SetRowGap(2, generalBorderWidth, generalBorderWidth);
                    string viewType = String.Empty;
                    // Only plan, elevation and perspective views get a translated type label. Any
                    // other type leaves viewType empty, and the title then ends in " - ".
                    if (nativeViewType == Convert.ToInt32(EViewType.Plan))
                    {
                        viewType = TranslationLibrary.GetTranslatedString(kPlanLabelID);
                    }
                    else if (nativeViewType == Convert.ToInt32(EViewType.Elevation2))
                    {
                        viewType = TranslationLibrary.GetTranslatedString(kElevationLabelID);
                    }
                    else if (nativeViewType == Convert.ToInt32(EViewType.ViewPerspective))
                    {
                        viewType = TranslationLibrary.GetTranslatedString(kPerspectiveLabelID);
                    }
                    string viewTitle = TranslationLibrary.GetTranslatedString(kGraphicViewTitleID);
                    viewTitle += " - ";
                    viewTitle += viewType;
                    LTextField graphicViewTitle = new LTextField(theSection, viewTitle, gkBoldFont);
                    graphicViewTitle.SetJustification(EJustification.Centre);
                    graphicTable.SetCell(graphicPositionIndex, 1, graphicViewTitle);
                    // The graphic is drawn from the room at the stored width and height, using the
                    // stored integer type cast back to EViewType and the view's name.
                    LGraphicViewField graphicView = new LGraphicViewField(theSection, _object, nativeViewWidth,
                                                                   nativeViewHeight, ((EViewType)nativeViewType), nativeViewName);
                    graphicView.SetJustification(EJustification.Centre);
                    graphicTable.SetCell(graphicPositionIndex, 2, graphicView);
                    // Both the outer box and this column's dividing line follow
                    // gShowBorderOnGraphic. SetSplittable(false) keeps the table as one block when
                    // the layout places it.
                    graphicTable.SetBoxTable(DialogueInterfaces.gShowBorderOnGraphic);
                    graphicTable.SetColumnLine(graphicPositionIndex, DialogueInterfaces.gShowBorderOnGraphic);
                    graphicTable.SetSplittable(false);
                }

                // Centres the table's top edge under the bottom-left of the last field added, with
                // no offset.
                theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                                            LSection.EPosition.RelBL, graphicTable, LSection.EPosition.RelTM, true,
                                            new Distance(0), new Distance(0));
            }
            // Returns true whether or not any view was selected.
            return true;
        }

        /// <summary>
        /// Function to display the totals details - subtotal, grandtotal, profit everything that adds to the Report
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <param name="roomCatRefs"> catrefs for the manufacturer</param>
        /// <param name="manfPrefLists">String pref lists for the manufacturer</param>
        /// <param name="manfCategoryDisplayNames">String pref for distinct manufacturers</param>
        /// <param name="catVatRates">Array of double values having the VAT rates applicable in the current room</param>
        /// <param name="catVatTotals">Array of double values having the current vat vat totals calculated till now</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool DisplayTotalsSection(Room _object, LSection theSection, LegacyArray<CatRef> roomCatRefs, LegacyArray<PrefList> manfPrefLists, PrefList manfCategoryDisplayNames, LegacyArray<double> catVatRates, LegacyArray<int> catVatTotals)
        {
            bool success = true;
            // Two columns, label and price, plus one when dual currency is shown. Unlike
            // DisplayManfSubTotalSection, this count already includes the label column.
            int numberOfTableCols = 2;
            // SetCell takes the column first, so totalsRow = 1 always puts labels in column 1. The
            // row number is carried in totalsTableRowIndex.
            int totalsRow = 1;
            if (gkShowDualCurrencyPrices)
            {
                numberOfTableCols++;
            }

            LTableField totalTable = new LTableField(theSection, numberOfTableCols, gPageWidth);
            // Only the classic style boxes this table. The table is also kept in one piece.
            if (gkCurrentReportStyle == gkClassicReportStyle)
            {
                totalTable.SetBoxTable(true);
            }

            totalTable.SetSplittable(false);
            LegacyArray<int> nativeTotalPrices = new LegacyArray<int>();
            LegacyArray<int> nativeIncVatPrices = new LegacyArray<int>();
            LegacyArray<int> nativeTradePrices = new LegacyArray<int>();
            // Fills three per-category arrays with plain, VAT-inclusive and trade prices for the
            // room.
            Categories.GetTotalsForAllCategories(_object, ref nativeTotalPrices, ref nativeIncVatPrices, ref nativeTradePrices);
            string suffixString = string.Empty;
            // The suffix is the inc-VAT text when VAT is shown inclusive, the ex-VAT text when VAT
            // is shown exclusive, and empty when VAT is hidden.
            if (CF_IncVat && CF_ShowVAT)
            {
                suffixString = kIncVatText;
            }
            else if (CF_ShowVAT)
            {
                suffixString = kExVatText;
            }

            // Rows are filled from 2 upward. Each row written moves this index on by one.
            int totalsTableRowIndex = 2;
            LegacyArray<int> subTotalArray = new LegacyArray<int>();
            // Picks the array that is summed for the subtotal. It is the VAT-inclusive array
            // whenever CF_IncVat is set, even with CF_ShowVAT off. The trade array replaces it
            // when trade prices are on without profit.
            subTotalArray = nativeTotalPrices;
            if (CF_IncVat)
            {
                subTotalArray = nativeIncVatPrices;
            }

            if (CF_TradePrices && !CF_ShowProfit)
            {
                subTotalArray = nativeTradePrices;
            }

            int subTotal = TSystem.SumIntArray(subTotalArray);
            // Shows the retail layout only when neither trade prices nor profit are on. The else
            // branch needs trade prices. With profit on and trade prices off, neither branch runs,
            // and an empty table is still attached.
            if (!CF_TradePrices && !CF_ShowProfit)
            {
                string subTotalText = kSubtotalText + kSpacer + suffixString;
                LTextField subTotalLabel = new LTextField(theSection, subTotalText, gkBoldFont);
                subTotalLabel.SetJustification(EJustification.Left);
                totalTable.SetCell(totalsRow, totalsTableRowIndex, subTotalLabel);
                DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, subTotal, gkSubTotalDisplayColWidth);
                totalsTableRowIndex += 1;

                int totalDiscount = 0;

                // ScreenProcessDiscounts adds one row per discount that applies. It moves
                // totalsTableRowIndex past those rows and subtracts each discount amount from
                // entries of subTotalArray.
                ScreenProcessDiscounts(_object, theSection, roomCatRefs, ref totalTable, ref totalsTableRowIndex, manfPrefLists,
                                       manfCategoryDisplayNames, subTotalArray, ref totalDiscount, numberOfTableCols);



                int totalVat = 0;
                int blockProcTotal = 0;

                // Sums the array again after ScreenProcessDiscounts has lowered its entries, so
                // this total already has the discounts taken off.
                blockProcTotal = TSystem.SumIntArray(subTotalArray);

                // When the block script file is found, the total goes in as integer parameter 1.
                // If the call succeeds and the parameters read back, parameter 1 replaces the
                // total and parameter 2 is a further amount. That amount is shown with the
                // returned description only when it is non-zero. If the file is missing or either
                // call fails, the total stays unchanged.
                if (TFilePath.FindTheScriptsFiles(gkBlockFile))
                {
                    PrefList passInThruPref = new PrefList();
                    Plugin.SetProcessParamIntegerPref(passInThruPref, blockProcTotal, 1);
                    Plugin.SetParamsParent(kSystem, ref passInThruPref);
                    if (Plugin.CallPluginScriptWithParameters(kSystem, _object, gkBlockFile, ref passInThruPref))
                    {
                        if (Plugin.GetParamsParent(kSystem, ref passInThruPref))
                        {
                            string processDescription = Plugin.GetProcessDescriptionPref(passInThruPref);
                            blockProcTotal = Plugin.GetProcessParamIntegerPref(passInThruPref, 1); // replace final total
                            int discountAmount = Plugin.GetProcessParamIntegerPref(passInThruPref, 2);
                            if (discountAmount != 0)
                            {
                                LTextField descriptionLabel = new LTextField(theSection, processDescription, gkBoldFont);
                                descriptionLabel.SetJustification(EJustification.Left);
                                totalTable.SetCell(totalsRow, totalsTableRowIndex, descriptionLabel);
                                DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, discountAmount, gkSubTotalDisplayColWidth);
                                totalsTableRowIndex += 1;
                            }
                        }
                    }
                }


                // grandTotal adds up only the per-category VAT amounts. It stays 0 unless VAT is
                // shown exclusive.
                int grandTotal = 0;
                // In the exclusive-VAT layout, shows the net total row first, then one row for
                // each VAT category.
                if (!CF_IncVat && CF_ShowVAT)
                {
                    string totalText = kTotalText + kSpacer + suffixString;
                    LTextField totalLabel = new LTextField(theSection, totalText, gkBoldFont);
                    totalLabel.SetJustification(EJustification.Left);
                    totalTable.SetCell(totalsRow, totalsTableRowIndex, totalLabel);
                    DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, blockProcTotal, gkSubTotalDisplayColWidth);
                    totalsTableRowIndex += 1;

                    // Walks gVatCategoryList from 1. A row appears only when GetVatCategory
                    // returns true for the name and that category's VAT total is non-zero. The row
                    // label joins the description, kVAT and kAtSymbol with the rate as a
                    // percentage.
                    int vatTypeCount = gVatCategoryList.CountArrayItems();
                    for (int vatTypeIndex = 1; vatTypeIndex <= vatTypeCount; vatTypeIndex++)
                    {
                        string catVatName = gVatCategoryList[vatTypeIndex];

                        int catVatCode = 0;
                        string catVatDescription = string.Empty;
                        int catVatTotal = 0;
                        double catVatRate = 0.0;
                        if (catVatTotals.Count() > 0)
                        {
                            int arrayOffset = 1;
                            int vatValue = catVatTotals[arrayOffset];

                            if (TFilePath.FindTheScriptsFiles(gkBlockFile))
                            {
                                PrefList passInThruPref = new PrefList();
                                Plugin.SetProcessParamIntegerPref(passInThruPref, vatValue, 1);
                                Plugin.SetParamsParent(kSystem, ref passInThruPref);
                                if (Plugin.CallPluginScriptWithParameters(kSystem, _object, gkBlockFile, ref passInThruPref))
                                {
                                    if (Plugin.GetParamsParent(kSystem, ref passInThruPref))
                                    {
                                        vatValue = Plugin.GetProcessParamIntegerPref(passInThruPref, 1);
                                    }
                                }
                            }
                        }

                        if (GetVatCategory(catVatName, ref catVatCode, ref catVatDescription, ref catVatTotal, ref catVatRate) && catVatTotal != 0)
                        {
                            grandTotal = grandTotal + catVatTotal;
                            string vatText = catVatDescription + kSpacer + kVAT + kSpacer + kAtSymbol +
                                             GetAsPercentage(catVatRate);
                            LTextField vatLabel = new LTextField(theSection, vatText, gkBoldFont);
                            vatLabel.SetJustification(EJustification.Left);
                            totalTable.SetCell(totalsRow, totalsTableRowIndex, vatLabel);
                            DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, catVatTotal, gkSubTotalDisplayColWidth);
                            totalsTableRowIndex += 1;
                        }
                    }
                }


                // The grand total is the total after the block script, plus the summed VAT when
                // VAT is shown exclusive. For example, a net 10000 with VAT rows of 1000 and 500
                // gives 11500. When CF_IncVat is set, the array summed is already VAT-inclusive,
                // so nothing is added.
                totalVat = blockProcTotal;
                if ((CF_ShowVAT && !CF_IncVat))
                {
                    totalVat += grandTotal;
                }

                // The grand total label gets the inc-VAT text whenever VAT is shown, in both the
                // inclusive and exclusive layouts.
                string grandTotalText = kGrandTotal;
                if (CF_ShowVAT)
                {
                    grandTotalText = grandTotalText + kSpacer + kIncVatText;
                }

                LTextField grandTotalLabel = new LTextField(theSection, grandTotalText, gkBoldFont);
                grandTotalLabel.SetJustification(EJustification.Left);
                totalTable.SetCell(totalsRow, totalsTableRowIndex, grandTotalLabel);
                DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, totalVat, gkSubTotalDisplayColWidth);
                totalsTableRowIndex += 1;

                // The balance is the grand total minus the room's deposit. For example, 11500 -
                // 2000 gives 9500. A deposit larger than the total gives a negative balance. The
                // row index is not advanced after this final row.
                if (CF_ShowBalance)
                {
                    int deposit = _object.Deposit;
                    LTextField depositLabel = new LTextField(theSection, kDepositLabel, gkBoldFont);
                    depositLabel.SetJustification(EJustification.Left);
                    totalTable.SetCell(totalsRow, totalsTableRowIndex, depositLabel);
                    DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, deposit, gkSubTotalDisplayColWidth);
                    totalsTableRowIndex += 1;

                    int totalBalance = totalVat - deposit;
                    LTextField balanceLabel = new LTextField(theSection, kBalanceLabel, gkBoldFont);
                    balanceLabel.SetJustification(EJustification.Left);
                    totalTable.SetCell(totalsRow, totalsTableRowIndex, balanceLabel);
                    DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, totalBalance, gkSubTotalDisplayColWidth);
                }
            }
            else if (CF_TradePrices)
            {
                // Collects the room's discount percentages according to its discount type. A
                // global discount is added only when it is non-zero. Here the list is used only
                // for the HasValidPercentage check.
                int retailTotal = 0;
                LegacyArray<double> discounts = new LegacyArray<double>();
                EDiscountType discountType = _object.DiscountType;
                if (discountType == EDiscountType.Global)
                {
                    Double globalDiscount = _object.GlobalDiscount;
                    if (globalDiscount != 0.0)
                    {
                        discounts.AddItem(globalDiscount);
                    }
                }
                else if (discountType == EDiscountType.ByManufacturer)
                {
                    LegacyArray<CatRef> manfCatRefs = new LegacyArray<CatRef>();
                    _object.GetManfDiscounts(ref manfCatRefs, ref discounts);
                }
                else if (discountType == EDiscountType.ByCategory)
                {
                    LegacyArray<int> roomCategories = new LegacyArray<int>();
                    _object.GetCategoryDiscounts(ref roomCategories, ref discounts);
                }

                if (CF_ShowProfit)
                {
                    // In profit mode, the retail total is the sum of plain prices minus any
                    // discounts shown. Discount rows appear only when HasValidPercentage accepts
                    // the list. Otherwise totalDiscount stays 0 and the retail total equals the
                    // plain sum. For example, 20000 with 2000 of discounts gives 18000.
                    int total = TSystem.SumIntArray(nativeTotalPrices);
                    int totalDiscount = 0;
                    if (HasValidPercentage(_object, discounts))
                    {
                        string subTotalText = kRetailPriceText + kSpacer + kSubtotalText;
                        LTextField totalLabel = new LTextField(theSection, subTotalText, gkBoldFont);
                        totalLabel.SetJustification(EJustification.Left);
                        totalTable.SetCell(totalsRow, totalsTableRowIndex, totalLabel);
                        DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, total, gkSubTotalDisplayColWidth);
                        totalsTableRowIndex += 1;
                        ScreenProcessDiscounts(_object, theSection, roomCatRefs, ref totalTable, ref totalsTableRowIndex, manfPrefLists,
                                               manfCategoryDisplayNames, subTotalArray, ref totalDiscount, numberOfTableCols);
                    }

                    retailTotal = total - totalDiscount;
                    string totalText = kRetailPriceText + kSpacer + kTotalText;
                    LTextField subTotalLabel = new LTextField(theSection, totalText, gkBoldFont);
                    subTotalLabel.SetJustification(EJustification.Left);
                    totalTable.SetCell(totalsRow, totalsTableRowIndex, subTotalLabel);
                    DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, retailTotal, gkSubTotalDisplayColWidth);
                    totalsTableRowIndex += 1;
                }

                // The trade total is the plain sum of the per-category trade array. It is shown in
                // trade mode whether or not profit is on.
                int tradeTotal = TSystem.SumIntArray(nativeTradePrices);
                string tradeText = kTradePriceText + kSpacer + kTotalText;
                LTextField tradeLabel = new LTextField(theSection, tradeText, gkBoldFont);
                tradeLabel.SetJustification(EJustification.Left);
                totalTable.SetCell(totalsRow, totalsTableRowIndex, tradeLabel);
                DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, tradeTotal, gkSubTotalDisplayColWidth);
                totalsTableRowIndex += 1;

                if (CF_ShowProfit)
                {
                    // Profit is the retail total minus the trade total. For example, 18000 - 12000
                    // gives 6000. A negative result appears in the same profit or loss row.
                    int profitLoss = retailTotal - tradeTotal;
                    string profitText = kProfitLossTotal;
                    LTextField profitLabel = new LTextField(theSection, profitText, gkBoldFont);
                    profitLabel.SetJustification(EJustification.Left);
                    totalTable.SetCell(totalsRow, totalsTableRowIndex, profitLabel);
                    DisplayPricesInTable(_object, theSection, ref totalTable, numberOfTableCols, totalsTableRowIndex, profitLoss, gkSubTotalDisplayColWidth);
                    totalsTableRowIndex += 1;
                }
            }

            // Centres the totals table's top edge under the last field added, with a vertical
            // offset of 5.
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                                        LSection.EPosition.RelBL, totalTable, LSection.EPosition.RelTM, true, new Distance(0),
                                        new Distance(5));

            // success is never set false, so this always returns true.
            return success;
        }

        /// <summary>
        /// Function to do screen processor block functionality based on the condition
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <param name="roomCatRefs">cat refs for the room</param>
        /// <param name="VARtotalsTable">Totals table for the room, will be modified during the function, hence passing it by ref</param>
        /// <param name="VARrowCounter">Current row in the totals table, will be modified during the function, hence passing it by ref</param>
        /// <param name="manfPrefLists">String pref lists for the manufacturer</param>
        /// <param name="manfCategoryDisplayNames">String pref for distinct manufacturers</param>
        /// <param name="categoryPrices">Array of integers having category prices</param>
        /// <param name="totalDiscount">Total discount calculated for the room till now</param>
        /// <param name="numberOfTableColumns">Number of columns present in the currrent totals table</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool ScreenProcessDiscounts(Room _object, LSection theSection, LegacyArray<CatRef> roomCatRefs,
                                           ref LTableField VARtotalsTable, ref int VARrowCounter, LegacyArray<PrefList> manfPrefLists,
                                           PrefList manfCategoryDisplayNames, LegacyArray<int> categoryPrices,
                                           ref int totalDiscount, int numberOfTableColumns)
        {
            bool success = false;
            // These fixed values fill the index parameters of DisplayDiscounts. 1 is the name row
            // for manufacturer discounts, and the zeros stand where a discount type has no name or
            // column.
            int gkTotalDiscountText = 1;
            int gkManfCategoryColIndex = 0;
            int gkDiscountTypeIndex = 0;
            int gkNoName = 0;
            LegacyArray<double> discounts = new LegacyArray<double>();
            LegacyArray<CatRef> manfCategories = new LegacyArray<CatRef>();
            // Manufacturer discounts come as two parallel arrays: manufacturer catrefs and their
            // percentages. Each room catref's LocalCatId is looked up in the catrefs. A result
            // above 0 is then used as a 1-based index into discounts.
            _object.GetManfDiscounts(ref manfCategories, ref discounts);
            if (discounts.Count() > 0)
            {
                int numberOfManfCateg = roomCatRefs.Count();
                for (int catArrayIndex = 1; catArrayIndex <= numberOfManfCateg; catArrayIndex++)
                {
                    CatRef currentCategory = null;
                    currentCategory = roomCatRefs[catArrayIndex];
                    if (currentCategory != null)
                    {
                        int manfRef = currentCategory.LocalCatId;
                        int itemIsInManf = TSystem.IsItemInCatRefArray(manfCategories, manfRef);
                        if (itemIsInManf > 0)
                        {
                            Double discount = discounts[itemIsInManf];
                            if (discount != 0.0)
                            {
                                int discountAmount = 0;
                                // For manufacturer discounts, the name is taken from row 1 of
                                // manfCategoryDisplayNames at column catArrayIndex, and the
                                // manufacturer prices are read at that same index. When the row is
                                // shown, the amount is subtracted from categoryPrices at the
                                // matched position and added to totalDiscount.
                                success = DisplayDiscounts(_object, theSection, ref VARtotalsTable, ref VARrowCounter, discount, gkTotalDiscountText, catArrayIndex, manfCategoryDisplayNames, catArrayIndex, EDiscountType.ByManufacturer, ref discountAmount, numberOfTableColumns);
                                if (success)
                                {
                                    categoryPrices[itemIsInManf] = categoryPrices[itemIsInManf] - discountAmount;
                                    totalDiscount = totalDiscount + discountAmount;
                                }
                            }
                        }
                    }
                }
            }

            // Category discounts
            LegacyArray<int> roomCategories = new LegacyArray<int>();
            // Passing discounts by ref replaces the manufacturer percentages with category
            // percentages, paired with roomCategories. Categories are then tried by their 1-based
            // report index, from 1 up to the length of categoryPrices.
            _object.GetCategoryDiscounts(ref roomCategories, ref discounts);
            if (discounts.Count() > 0)
            {
                int numberOfCategories = categoryPrices.Count();
                for (int catArrayIndex = 1; catArrayIndex <= numberOfCategories; catArrayIndex++)
                {
                    string reportCatStr = TranslationLibrary.GetTranslatedString(kBaseReportCategoryLabel + catArrayIndex);
                    int itemIsInCatArray = TSystem.IsItemInReportCatArray(roomCategories, catArrayIndex);
                    if (itemIsInCatArray > 0)
                    {
                        Double discount = discounts[itemIsInCatArray];
                        if (discount != 0.0)
                        {
                            int discountAmount = 0;
                            // A category discount passes its index as both the label row and the
                            // price index. Its column is 0 because no manufacturer name is used.
                            // When shown, the amount comes off categoryPrices at that same index.
                            success = DisplayDiscounts(_object, theSection, ref VARtotalsTable, ref VARrowCounter, discount, catArrayIndex, gkNoName, manfCategoryDisplayNames, catArrayIndex, EDiscountType.ByCategory, ref discountAmount, numberOfTableColumns);
                            if (success)
                            {
                                categoryPrices[catArrayIndex] = categoryPrices[catArrayIndex] - discountAmount;
                                totalDiscount = totalDiscount + discountAmount;
                            }
                        }
                    }
                }
            }

            // Global discounts
            Double globalDiscount = _object.GlobalDiscount;
            // The room's global discount is applied once, and its amount is taken from the first
            // entry of categoryPrices.
            if (globalDiscount != 0.0)
            {
                int globalDiscountAmount = 0;
                Double currentDiscount = globalDiscount;
                if (currentDiscount != 0.0)
                {
                    success = DisplayDiscounts(_object, theSection, ref VARtotalsTable, ref VARrowCounter, currentDiscount, gkDiscountTypeIndex, gkNoName, manfCategoryDisplayNames, gkManfCategoryColIndex, EDiscountType.Global, ref globalDiscountAmount, numberOfTableColumns);
                    if (success)
                    {
                        categoryPrices[1] = categoryPrices[1] - globalDiscountAmount;
                        totalDiscount = globalDiscountAmount;
                    }
                }
            }

            // success holds only the result of the last DisplayDiscounts call. It is false when no
            // discount was displayed.
            return success;
        }

        /// <summary>
        /// Function to display all the discount details
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <param name="VARtotalTable">Totals table for the object</param>
        /// <param name="VARrow">Current row in the totals table</param>
        /// <param name="discountPercentage">Discount percentage</param>
        /// <param name="manfCategoryRowIndex">Manufacturer up to which all totals calculation needs to be done</param>
        /// <param name="manfCategoryColIndex">Manufacturer category up to which all totals calculation needs to be done</param>
        /// <param name="manfCategories">Manufacturer category prefs up to which all totals calculation needs to be done</param>
        /// <param name="categoryPriceIndex">Category up to which all totals calculation needs to be done</param>
        /// <param name="discountType">Which type of discount ( room, manfacturer or category)</param>
        ///  <param name="VARdiscountedValue"> Out parameter having the discounted values</param>
        /// <param name="numberOfTableColumns">Number of columns present in the currrent totals table</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool DisplayDiscounts(Room _object, LSection theSection, ref LTableField VARtotalTable, ref int VARrow, double discountPercentage, int manfCategoryRowIndex, int manfCategoryColIndex, PrefList manfCategories, int categoryPriceIndex, EDiscountType discountType, ref int VARdiscountedValue, int numberOfTableColumns)
        {
            bool success = false;
            int nativePrice = 0;
            int nativeIncVatPrice = 0;
            int tradePrice = 0;
            // Chooses the base prices by discount type: whole-report totals for a global discount,
            // the manufacturer's totals at manfCategoryColIndex, or the category's totals at
            // categoryPriceIndex. Any other type leaves all three at 0.
            if (discountType == EDiscountType.Global)
            {
                Categories.GetObjReportPricesFromArrays(_object, ref nativePrice, ref nativeIncVatPrice, ref tradePrice);
            }
            else if (discountType == EDiscountType.ByManufacturer)
            {
                Categories.GetObjManfPricesFromArrays(_object, manfCategoryColIndex, ref nativePrice, ref nativeIncVatPrice, ref tradePrice);
            }
            else if (discountType == EDiscountType.ByCategory)
            {
                Categories.GetTotalObjCategoryPrice(_object, categoryPriceIndex, ref nativePrice, ref nativeIncVatPrice, ref tradePrice);
            }

            // GetDiscountedPrices adjusts all three prices in place by the percentage. If it
            // returns false, nothing is displayed or stored and the method returns false.
            if (Categories.GetDiscountedPrices(_object, ref nativePrice, ref nativeIncVatPrice, ref tradePrice, discountPercentage))
            {
                string labelPrefixString = String.Empty;
                string categoryLabel = String.Empty;
                if (EDiscountType.ByCategory == discountType && gkShowCategoryNameWithSubTotals)
                {
                    categoryLabel = TranslationLibrary.GetTranslatedString(kBaseReportCategoryLabel + categoryPriceIndex);
                }

                if (EDiscountType.ByManufacturer == discountType && gkShowManfNameWithSubTotals)
                {
                    labelPrefixString = T2DArray.GetStringItem(manfCategories, manfCategoryRowIndex, manfCategoryColIndex);
                }

                // Picks the value to display and hand back. It starts with the plain price, takes
                // the VAT-inclusive one if CF_IncVat is set, then the trade price if
                // CF_TradePrices is set. Profit mode is checked last and forces the plain price
                // back. For example, trade and profit both on give the plain price.
                VARdiscountedValue = nativePrice;
                if (CF_IncVat)
                {
                    VARdiscountedValue = nativeIncVatPrice;
                }

                if (CF_TradePrices)
                {
                    VARdiscountedValue = tradePrice;
                }

                if (CF_ShowProfit)
                {
                    VARdiscountedValue = nativePrice;
                }

                int currentNativePrice = 0;
                int currentNativeIncVatPrice = 0;
                int currentTradePrice = 0;
                // Reads the report totals before writing anything, so the manufacturer and
                // category cases can store those totals minus the adjusted values. For example, a
                // report total of 50000 and an adjusted manufacturer price of 5000 store 45000. A
                // global discount stores the adjusted values directly.
                Categories.GetObjReportPricesFromArrays(_object, ref currentNativePrice, ref currentNativeIncVatPrice, ref currentTradePrice);
                if (discountType == EDiscountType.Global)
                {
                    Categories.SetObjReportPricesToArrays(_object, nativePrice, nativeIncVatPrice, tradePrice);
                }
                else if (discountType == EDiscountType.ByManufacturer)
                {
                    Categories.SetObjManfPricesToArrays(_object, manfCategoryColIndex, nativePrice, nativeIncVatPrice, tradePrice);
                    Categories.SetObjReportPricesToArrays(_object, (currentNativePrice - nativePrice),
                                                          (currentNativeIncVatPrice - nativeIncVatPrice), (currentTradePrice - tradePrice));
                }
                else if (discountType == EDiscountType.ByCategory)
                {
                    Categories.SetObjCategoryPricesToArrays(_object, categoryPriceIndex, nativePrice, nativeIncVatPrice, tradePrice);
                    Categories.SetObjReportPricesToArrays(_object, (currentNativePrice - nativePrice),
                                                          (currentNativeIncVatPrice - nativeIncVatPrice), (currentTradePrice - tradePrice));
                }

                // The label is the manufacturer name and the category name, each only when its
                // option is on, then kDiscountText, kAtSymbol and the percentage. Missing parts
                // still leave their spacers in place.
                string discountString = labelPrefixString + kSpacer + categoryLabel + kSpacer + kDiscountText + kAtSymbol +
                        kSpacer + GetAsPercentage(discountPercentage);
                LTextField discountTotal = new LTextField(theSection, discountString, gkBoldFont);
                discountTotal.SetJustification(EJustification.Left);
                // Writes the label into column 1 of the current row, then moves the caller's row
                // counter on so the next row goes below.
                VARtotalTable.SetCell(1, VARrow, discountTotal);
                DisplayPricesInTable(_object, theSection, ref VARtotalTable, numberOfTableColumns, VARrow, VARdiscountedValue,
                                     gkSubTotalDisplayColWidth);
                VARrow = VARrow + 1;
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Fin=unction to add vat display message for the non vat reports
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>
        /// <returns>Returns true after executing the function</returns>

        public static bool DisplayVatMessage(Room _object, LSection theSection)
        {
            // Shows kNonVatMessage with no check of the VAT flags. It is placed under the
            // bottom-left of the last field added, with a vertical offset of 2.
            LTextField vatMessage = new LTextField(theSection, kNonVatMessage);
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                                            LSection.EPosition.RelBL, vatMessage, LSection.EPosition.RelTL, true, new Distance(0),
                                            new Distance(2));
            return true;
        }

        /// <summary>
        /// Function to to add all the totals details in the current totals table
        /// </summary>
        /// <param name="_object">Takes the current object(this) as a parameter</param>
        /// <param name="theSection">Takes the current section(report container to where the data needs to be added) as a parameter</param>     
        /// <param name="VARpriceTable">Totals table for the object</param>      
        /// <param name="numberOfColumns">Number of columns present in the currrent totals table</param>
        /// <param name="rowIndex">Current row in the totals table</param>
        /// <param name="nativePrice">Current value that needs to be added to the table</param>
        /// <param name="priceColWidth">Current values width that needs to be added to the table</param>
        /// <returns>Returns true after executing the function</returns>
        public static bool DisplayPricesInTable(Room _object, LSection theSection, ref LTableField VARpriceTable,
                                         int numberOfColumns, int rowIndex, int nativePrice,
                                         Distance priceColWidth)
        {
            Distance totalWidth = new Distance(0);
            // Sets columns from the last down to 2 to priceColWidth, and gives column 1 whatever
            // page width remains. For example, 3 columns of width w leave gPageWidth - 2w for the
            // label.
            for (int colIndex = numberOfColumns; colIndex > 1; colIndex--)
            {
                VARpriceTable.SetColumnWidth(colIndex, priceColWidth);
                totalWidth = totalWidth + priceColWidth;
            }

            VARpriceTable.SetColumnWidth(1, gPageWidth - totalWidth);
            // Price cells are written only when there are at least two columns. With one column,
            // column 1 takes the full page and nothing else is written.
            if (numberOfColumns > 1)
            {
                // The alternate price is converted from the native amount. Both prices are
                // formatted with the currency-symbol setting.
                int nativeAlternatePrice = nativePrice.CurrencyConvert((EPriceType)gkAlternatePricing);
                string nativeText = nativePrice.GetAsCurrency((EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                string alternateText = nativeAlternatePrice.GetAsCurrency((EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);
                LTextField nativeCurrency = new LTextField(theSection, nativeText);
                LTextField alternateCurrency = new LTextField(theSection, alternateText);
                nativeCurrency.SetJustification(EJustification.Left);
                alternateCurrency.SetJustification(EJustification.Left);
                // With dual currency, gkShowAlternatAfterDefaultPrice puts the native price in the
                // second-last column and the alternate price in the last, and false swaps them.
                // Without dual currency, only the native price is written, into the last column.
                if (gkShowDualCurrencyPrices)
                {
                    if (gkShowAlternatAfterDefaultPrice)
                    {
                        VARpriceTable.SetCell(numberOfColumns, rowIndex, alternateCurrency);
                        VARpriceTable.SetCell(numberOfColumns - 1, rowIndex, nativeCurrency);
                    }
                    else
                    {
                        VARpriceTable.SetCell(numberOfColumns - 1, rowIndex, alternateCurrency);
                        VARpriceTable.SetCell(numberOfColumns, rowIndex, nativeCurrency);
                    }
                }
                else
                {
                    VARpriceTable.SetCell(numberOfColumns, rowIndex, nativeCurrency);
                }
            }

            // Always returns true. Callers rely on the cells and column widths it sets, not on
            // this value.
            return true;
        }
    }
}
// EOF
