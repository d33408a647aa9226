/*
 * Writes the closing money sections of a room report to an RTF or plain-text export: running
 * totals, discount lines, VAT lines, grand total, deposit and balance, or the trade and
 * profit/loss totals, along with a non-VAT message and a proposed payment schedule.
 * ExportTotalsSection picks a path from the CF_ flags, sums the per-category totals and builds
 * each output line the same way. It starts a row array holding one label cell, lets
 * ExportPricesInTable append the formatted price cells, then writes the row in whichever format
 * gExportTypeRTF or gExportTypeTXT selects. ExportProcessDiscounts and ExportDiscounts apply the
 * room's discount, write the discounted prices back through Categories, and lower the caller's
 * category totals before the later totals are summed. A block plugin script may replace the
 * balance used for VAT and add an extra itemised line.
 */
using System;

using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        #region Totals_Section_Export_Functions

        /// <summary>
        /// Writes the totals block for one room and always returns true. When neither
        /// CF_TradePrices nor CF_ShowProfit is set, it takes the retail path: subtotal, discounts,
        /// plugin line, an optional ex-VAT total with VAT rows, grand total, then deposit and
        /// balance. When CF_TradePrices is set, it takes the trade path: optional retail subtotal,
        /// discounts and total, then the trade total and optional profit/loss. When only
        /// CF_ShowProfit is set, neither branch runs and only the leading blank line is written.
        /// </summary>
        public static bool ExportTotalsSection
        (
            Room _object,
            LegacyFile exportFile,
            LegacyArray<CatRef> roomCatRefs,
            LegacyArray<PrefList> manfPrefLists,
            PrefList manfCategoryDisplayNames,
            LegacyArray<double> catVatRates,
            LegacyArray<int> catVatTotals
        )
        {
            //Set up General Variables Needed
            int numberOfTableColumns = 2;
            // One label column plus one price column, with a second price column for the alternate
            // currency, so every row here has two or three cells.
            if (gkShowDualCurrencyPrices)
            {
                numberOfTableColumns += 1;
            }

            // Both arrays start empty. The first ExportPricesInTable call fills them, and every
            // later row in this section reuses the same layout.
            LegacyArray<int> totalsTableColWidths = new LegacyArray<int>();
            LegacyArray<EJustification> totalsTableColJusts = new LegacyArray<EJustification>();

            // Blank line separating the totals from whatever was exported before.
            if (gExportTypeRTF)
            {
                //Add Extra Spacing Before Totals
                RTFLibrary.RTFNewLine(exportFile);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile);
            }
            
            
            //Get All Totals Values
            LegacyArray<int> totalsReportPrices = new LegacyArray<int>();
            LegacyArray<int> totalsVAT = new LegacyArray<int>();
            LegacyArray<int> totalsTrade = new LegacyArray<int>();
            // Fills three parallel arrays with one entry per category, one array for each price
            // kind. The rest of the method works only from these arrays and their sums.
            Categories.GetTotalsForAllCategories(_object, ref totalsReportPrices, ref totalsVAT, ref totalsTrade);

            //Work Out Any Label Which May Be Required
            string totalsLabel = string.Empty;
            // The suffix is the inc-VAT text when VAT is both shown and included, the ex-VAT text
            // when it is only shown, and empty otherwise. When it is empty, the subtotal label
            // ends with a bare spacer.
            if (CF_IncVat && CF_ShowVAT)
            {
                totalsLabel = kIncVatText;
            }
            else if (CF_ShowVAT)
            {
                totalsLabel = kExVatText;
            }

            //Select Required Totals Array
            LegacyArray<int> requiredTotalArray = new LegacyArray<int>();
            // The later assignments win. For example, with CF_IncVat and CF_TradePrices set and
            // CF_ShowProfit clear, the trade totals are used. With CF_ShowProfit set, trade is
            // never chosen, so the VAT or report totals stay selected.
            requiredTotalArray = totalsReportPrices;
            if (CF_IncVat)
                requiredTotalArray = totalsVAT;
            if (CF_TradePrices && !CF_ShowProfit)
                requiredTotalArray = totalsTrade;

            // The subtotal is taken before any discount is applied, so the first row shows the
            // undiscounted sum of the selected price kind.
            int subTotalPrice = TSystem.SumIntArray(requiredTotalArray);

            
            //Export Totals For Retail Prices
            if (!CF_TradePrices && !CF_ShowProfit)
            {
                //Export Discount Subtotal If Required
                LegacyArray<string> discountLabel = new LegacyArray<string>();
                // The label is built as the subtotal text, a spacer, then the VAT suffix. In RTF
                // it is wrapped in the bold font, and the price cells added next stay in the
                // default font.
                string subTotalString = kSubtotalText + kSpacer + totalsLabel;
                if (gExportTypeRTF)
                    subTotalString = RTFLibrary.RTFSetFontString(subTotalString, gBoldFont);

                // The row array holds only the label at this point. ExportPricesInTable appends
                // one or two currency strings to it.
                discountLabel.AddItem(subTotalString);

                //Export The Totalas As Required.
                ExportPricesInTable(_object, exportFile, ref discountLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, subTotalPrice, gkSubTotalExportColWidth);

                if (gExportTypeRTF)
                {
                    // Applies the default font to the finished row's cells after the prices are
                    // appended, then writes the row using the shared widths and justifications.
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref discountLabel, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, discountLabel, totalsTableColWidths, totalsTableColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, discountLabel, gkExportDelimChar);
                }
                

                //Export Discounts If Required
                int discountRowIndexPosition = 0;
                // Writes one row per applied discount and subtracts each discounted amount from
                // entries of requiredTotalArray. For that reason, the balance below is summed
                // again instead of reusing subTotalPrice.
                ExportProcessDiscounts(_object, exportFile, totalsTableColWidths, totalsTableColJusts, roomCatRefs, manfPrefLists, manfCategoryDisplayNames, requiredTotalArray, ref discountRowIndexPosition, numberOfTableColumns);
                
                
                //Setup Balance Variables As Required To Output VAT
                int balanceForVat = 0;
                int totalDueForVat = 0;
                // Worked example: totals of 1000 and 500 with a 10% global discount worth 150.
                // ExportProcessDiscounts takes the 150 off the first entry, leaving 850 and 500,
                // so the balance is 1350.
                balanceForVat = TSystem.SumIntArray(requiredTotalArray);
                PrefList processParams = new PrefList();

                //Now Call The Plugins Block FUnction If Required
                Plugin.SetProcessParamIntegerPref(processParams, balanceForVat, 1);
                Plugin.SetParamsParent(kSystem, ref processParams);
                if (Plugin.CallPluginScript(kSystem, _object, gkBlockFile) && Plugin.GetParamsParent(kSystem, ref processParams))
                {
                    string plugInLabel = Plugin.GetProcessDescriptionPref(processParams);
                    // The plugin's parameter 1 replaces the balance used for VAT and for the grand
                    // total. Parameter 2 is an extra amount, and the process description becomes
                    // its row label.
                    balanceForVat      = Plugin.GetProcessParamIntegerPref(processParams, 1);
                    int additionalAmountToGrandTotal = Plugin.GetProcessParamIntegerPref(processParams, 2);
                    // A zero extra amount writes no row, so the plugin line appears only when the
                    // script reports something to add.
                    if (additionalAmountToGrandTotal != 0)
                    {
                        LegacyArray<string> pluginItemisation = new LegacyArray<string>();
                        if (gExportTypeRTF)
                            plugInLabel = RTFLibrary.RTFSetFontString(plugInLabel, gBoldFont);
                        pluginItemisation.AddItem(plugInLabel);
                        ExportPricesInTable(_object, exportFile, ref pluginItemisation, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, additionalAmountToGrandTotal, gkSubTotalExportColWidth);
                        if (gExportTypeRTF)
                        {
                            RTFLibrary.RTFSetFontOnArray(exportFile, ref pluginItemisation, gDefaultFont);
                            RTFLibrary.CreateRow(exportFile, pluginItemisation, totalsTableColWidths, totalsTableColJusts, false);
                        }
                        else if (gExportTypeTXT)
                            TXTLibrary.TXTCreateRow(exportFile, pluginItemisation, gkExportDelimChar);
                    }
                }
                
                //Export Uptodate Subtotal If Required
                int prevVAT = 0;
                // The running total and the separate VAT rows appear only when VAT is shown but
                // not included in prices. prevVAT collects the VAT amounts written so they can be
                // added to the grand total.
                if (!CF_IncVat && CF_ShowVAT)
                {
                    LegacyArray<string> uptoDateLabel = new LegacyArray<string>();
                    string totalString = kTotalText + kSpacer + totalsLabel;
                    if (gExportTypeRTF)
                        totalString = RTFLibrary.RTFSetFontString(totalString, gBoldFont);

                    uptoDateLabel.AddItem(totalString);

                    //Export The Totalas As Required.
                    ExportPricesInTable(_object, exportFile, ref uptoDateLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, balanceForVat, gkSubTotalExportColWidth);
                    

                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref uptoDateLabel, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, uptoDateLabel, totalsTableColWidths, totalsTableColJusts, false);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, uptoDateLabel, gkExportDelimChar);
                    }

                    //Loop Through And Export The Required TAX Total
                    int totalVATCategories = gVatCategoryList.CountArrayItems();
                    // The VAT category list is walked from 1 to its count. The same 1-based access
                    // is used for the LegacyArray collections throughout this code.
                    for (int index = 1; index <= totalVATCategories; index++)
                    {
                        string vatCategoryLabel = gVatCategoryList[index];
                        
                        int vatParams = 0;
                        string vatLabel = string.Empty;
                        int vatTotalString = 0;
                        double vatRateToUse = 0.0;
                        //Check if Vat Totals Have Been Modified By Any Preceding Plugin
                        if (catVatTotals.Count() > 0)
                        {
                            int vatValueIndex = 1;
                            int vatValue = catVatTotals[vatValueIndex];
                            Plugin.SetProcessParamIntegerPref(processParams, vatValue, 1);
                            Plugin.SetParamsParent(kSystem, ref processParams);
                            if (Plugin.CallPluginScript(kSystem, _object, gkBlockFile) && Plugin.GetParamsParent(kSystem, ref processParams))
                            {
                                vatValue = Plugin.GetProcessParamIntegerPref(processParams, 1);
                            }
                        }
                        // GetVatCategory fills the label, amount and rate for this category. A row
                        // is written only when the lookup succeeds and the amount is nonzero, and
                        // only those amounts are added to prevVAT.
                        if (GetVatCategory(vatCategoryLabel, ref vatParams, ref vatLabel, ref vatTotalString, ref vatRateToUse) && vatTotalString != 0)
                        {
                            LegacyArray<string> vatItemisation = new LegacyArray<string>();

                            prevVAT += vatTotalString;
                            string vatTotalLabel;
                            // The label joins the category label, kVAT and kAtSymbol with kSpacer
                            // between them, followed by the rate formatted by GetAsPercentage.
                            vatTotalLabel = vatLabel + kSpacer + kVAT + kSpacer + kAtSymbol + GetAsPercentage(vatRateToUse);

                            if (gExportTypeRTF)
                                vatTotalLabel = RTFLibrary.RTFSetFontString(vatTotalLabel, gBoldFont);
                            vatItemisation.AddItem(vatTotalLabel);

                            //Export The Totalas As Required.
                            ExportPricesInTable(_object, exportFile, ref vatItemisation, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, vatTotalString, gkSubTotalExportColWidth);

                            if (gExportTypeRTF)
                            {
                                RTFLibrary.RTFSetFontOnArray(exportFile, ref vatItemisation, gDefaultFont);
                                RTFLibrary.CreateRow(exportFile, vatItemisation, totalsTableColWidths, totalsTableColJusts, false);
                            }
                            else if (gExportTypeTXT)
                            {
                                TXTLibrary.TXTCreateRow(exportFile, vatItemisation, gkExportDelimChar);
                            }
                        }
                    }
                }

                //Export Grand Total If Required
                totalDueForVat = balanceForVat;
                if (!CF_IncVat)
                    totalDueForVat += prevVAT;

                string grandTotalLabel;
                grandTotalLabel = kGrandTotal;
                // The grand total is labelled as including VAT whenever VAT is shown, because on
                // the ex-VAT path the VAT rows have just been added into it.
                if (CF_ShowVAT)
                    grandTotalLabel += kSpacer + kIncVatText;

                LegacyArray<string> grandTotalItemisation = new LegacyArray<string>();
                if (gExportTypeRTF)
                    grandTotalLabel = RTFLibrary.RTFSetFontString(grandTotalLabel, gBoldFont);
                grandTotalItemisation.AddItem(grandTotalLabel);

                //Export The Totalas As Required.
                ExportPricesInTable(_object, exportFile, ref grandTotalItemisation, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, totalDueForVat, gkSubTotalExportColWidth);

                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref grandTotalItemisation, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, grandTotalItemisation, totalsTableColWidths, totalsTableColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, grandTotalItemisation, gkExportDelimChar);
                }

                //Export Balance If Required
                if (CF_ShowBalance)
                {
                    LegacyArray<string> depositLabel = new LegacyArray<string>();
                    LegacyArray<string> balanceLabel = new LegacyArray<string>();

                    // The balance is the grand total minus the room's deposit. For example, 1620 -
                    // 500 = 1120. A deposit larger than the total gives a negative balance, which
                    // is formatted like any other amount.
                    int totalDeposit = _object.Deposit;
                    int totalBalance = totalDueForVat - totalDeposit;

                    string depositLabelText = kDepositLabel;
                    string balanceLabelText = kBalanceLabel;

                    // Both rows are labelled and priced first, then written deposit before balance
                    // in both RTF and text output.
                    if (gExportTypeRTF)
                    {
                        depositLabelText = RTFLibrary.RTFSetFontString(depositLabelText, gBoldFont);
                        balanceLabelText = RTFLibrary.RTFSetFontString(balanceLabelText, gBoldFont);
                    }

                    depositLabel.AddItem(depositLabelText);
                    balanceLabel.AddItem(balanceLabelText);

                    //Export The Totalas As Required.
                    ExportPricesInTable(_object, exportFile, ref depositLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, totalDeposit, gkSubTotalExportColWidth);
                    ExportPricesInTable(_object, exportFile, ref balanceLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, totalBalance, gkSubTotalExportColWidth);
                    
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref depositLabel, gDefaultFont);
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref balanceLabel, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, depositLabel, totalsTableColWidths, totalsTableColJusts, false);
                        RTFLibrary.CreateRow(exportFile, balanceLabel, totalsTableColWidths, totalsTableColJusts, false);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, depositLabel, gkExportDelimChar);
                        TXTLibrary.TXTCreateRow(exportFile, balanceLabel, gkExportDelimChar);
                    }
                }
            }
            else if (CF_TradePrices)
            {
                // grandtotalToUse stays 0 unless CF_ShowProfit fills it. In that case, profit is
                // computed against the retail total after discounts.
                int grandtotalToUse = 0;
                //Export Trade Totals
                //Firstly deal with Discounts
                LegacyArray<double> percentagesToUse = new LegacyArray<double>();

                // Collects the room's discount percentages only so that HasValidPercentage can
                // decide whether the retail subtotal and discount rows are written. The discounts
                // themselves are applied again inside ExportProcessDiscounts.
                int discountType = Convert.ToInt32(_object.DiscountType);
                if (discountType == Convert.ToInt32(EDiscountType.Global))
                {
                    double globalDiscount = _object.GlobalDiscount;
                    // A zero global discount adds no percentage, so the list stays empty for that
                    // room.
                    if (globalDiscount != 0.0)
                        percentagesToUse.AddItem(globalDiscount);
                }
                else if (discountType == Convert.ToInt32(EDiscountType.ByManufacturer))
                {
                    LegacyArray<CatRef> manfCatRefs = new LegacyArray<CatRef>();
                    _object.GetManfDiscounts(ref manfCatRefs, ref percentagesToUse);
                }
                else if (discountType == Convert.ToInt32(EDiscountType.ByCategory))
                {
                    LegacyArray<int> reportCatArray = new LegacyArray<int>();
                    _object.GetCategoryDiscounts(ref reportCatArray, ref percentagesToUse);
                }


                //Export Discount Subtotal If Required
                if (CF_ShowProfit)
                {
                    // The retail total always comes from the report prices, whatever
                    // requiredTotalArray selected. bufferDiscount collects the total discount
                    // written by ExportProcessDiscounts.
                    int bufferTotalPrice = TSystem.SumIntArray(totalsReportPrices);
                    int bufferDiscount = 0;
                    // Without a valid percentage, no subtotal or discount rows appear and
                    // bufferDiscount stays 0. The retail total row below then shows the
                    // undiscounted sum.
                    if (HasValidPercentage(_object, percentagesToUse))
                    {
                        string subTotalString = kRetailPriceText + kSpacer + kSubtotalText;
                        if (gExportTypeRTF)
                            subTotalString = RTFLibrary.RTFSetFontString(subTotalString, gBoldFont);
                        LegacyArray<string> bufferDiscountLabel = new LegacyArray<string>(0);
                        bufferDiscountLabel.AddItem(subTotalString);

                        //Export The Totalas As Required.
                        ExportPricesInTable(_object, exportFile, ref bufferDiscountLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, bufferTotalPrice, gkSubTotalExportColWidth);
                        
                        if (gExportTypeRTF)
                        {
                            RTFLibrary.RTFSetFontOnArray(exportFile, ref bufferDiscountLabel, gDefaultFont);
                            RTFLibrary.CreateRow(exportFile, bufferDiscountLabel, totalsTableColWidths, totalsTableColJusts, false);
                        }
                        else if (gExportTypeTXT)
                        {
                            TXTLibrary.TXTCreateRow(exportFile, bufferDiscountLabel, gkExportDelimChar);
                        }

                        //Export Discounts If Required
                        ExportProcessDiscounts(_object, exportFile, totalsTableColWidths, totalsTableColJusts, roomCatRefs, manfPrefLists, manfCategoryDisplayNames, requiredTotalArray, ref bufferDiscount, numberOfTableColumns);
                    }

                    //Export GrandTotal If Required
                    LegacyArray<string> totalLabel = new LegacyArray<string>();
                    // Worked example: a retail sum of 2000 with a discount total of 200 gives a
                    // retail total of 1800. This figure is also the base for the profit/loss row.
                    grandtotalToUse = bufferTotalPrice - bufferDiscount;
                    string totalString = kRetailPriceText + kSpacer + kTotalText;
                    if (gExportTypeRTF)
                        totalString = RTFLibrary.RTFSetFontString(totalString, gBoldFont);

                    totalLabel.AddItem(totalString);

                    //Export The Totalas As Required.
                    ExportPricesInTable(_object, exportFile, ref totalLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, grandtotalToUse, gkSubTotalExportColWidth);

                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref totalLabel, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, totalLabel, totalsTableColWidths, totalsTableColJusts, false);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, totalLabel, gkExportDelimChar);
                    }

                }
               
                //Export Trade Totals
                LegacyArray<string> tradeLabel = new LegacyArray<string>();
                int totalTradeValue = 0;
                // The trade total is the plain sum of the per-category trade prices. No discount
                // is taken off it here.
                totalTradeValue = TSystem.SumIntArray(totalsTrade);

                string tradeString = kTradePriceText + kSpacer + kTotalText;
                if (gExportTypeRTF)
                    tradeString = RTFLibrary.RTFSetFontString(tradeString, gBoldFont);

                tradeLabel.AddItem(tradeString);

                //Export The Totalas As Required.
                ExportPricesInTable(_object, exportFile, ref tradeLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, totalTradeValue, gkSubTotalExportColWidth);
              
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref tradeLabel, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, tradeLabel, totalsTableColWidths, totalsTableColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, tradeLabel, gkExportDelimChar);
                }
                

                if (CF_ShowProfit)
                {
                    //Export Profit Loss
                    LegacyArray<string> profitLabel = new LegacyArray<string>();
                    // Profit is the discounted retail total minus the trade total. For example,
                    // 1800 - 1200 = 600, and a negative result is printed as the loss.
                    int profitOrLoss = grandtotalToUse - totalTradeValue;
                    string profLosTString = kProfitLossTotal;
                    if (gExportTypeRTF)
                        profLosTString = RTFLibrary.RTFSetFontString(profLosTString, gBoldFont);
                    profitLabel.AddItem(profLosTString);

                    //Export The Totalas As Required.
                    ExportPricesInTable(_object, exportFile, ref profitLabel, ref totalsTableColWidths, ref totalsTableColJusts, numberOfTableColumns, profitOrLoss, gkSubTotalExportColWidth);
                    
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref profitLabel, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, profitLabel, totalsTableColWidths, totalsTableColJusts, false);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, profitLabel, gkExportDelimChar);
                    }
                }
            }
            // The method has no failure path. Every branch ends here with true.
            return true;
        }

        /// <summary>
        /// Applies the room's discount type (global, by manufacturer or by category).
        /// ExportDiscounts writes one row for each applied discount, and the amount it returns is
        /// subtracted from the matching categoryPrices entry and counted into totalDiscount. The
        /// returned flag is the result of the last ExportDiscounts call made, or false when none
        /// was made. Any other discount type writes nothing.
        /// </summary>
        public static bool ExportProcessDiscounts
        (
            Room _object,
            LegacyFile exportFile,
            LegacyArray<int> colWidths,
            LegacyArray<EJustification> colJusts,
            LegacyArray<CatRef> roomCatRefs,
            LegacyArray<PrefList> manfPrefLists,
            PrefList manfCategoryDisplayNames,
            LegacyArray<int> categoryPrices,
            ref int totalDiscount,
            int numberOfTableColumns
        )
        {
            //Setup General Vars
            bool discountAdded = false;
            int addtotalReportPrices = 0;
            int vatToDiscountValue = 0;
            int addtotalTradePrices = 0;
            int discountType = 0;

            //Deal with Discounts
            LegacyArray<double> percentagesToUse = new LegacyArray<double>();

            discountType = Convert.ToInt32(_object.DiscountType);
            if (discountType == Convert.ToInt32(EDiscountType.Global))
            {
                double globalDiscount = _object.GlobalDiscount;
                if (globalDiscount != 0.0)
                {
                    // The global path passes zeros for the manufacturer row, column and category
                    // indexes, because ExportDiscounts uses none of them for a global discount.
                    discountAdded = ExportDiscounts(_object, exportFile, colWidths, colJusts, globalDiscount, addtotalReportPrices, addtotalTradePrices, manfCategoryDisplayNames, vatToDiscountValue, Convert.ToInt32(EDiscountType.Global), ref vatToDiscountValue, numberOfTableColumns);
                    //Remove Discounted Amount From Category Values
                    if (discountAdded)
                    {
                        // The whole global discount is charged to the first entry, so the array's
                        // sum falls by the discount. For example, 1000 and 500 with a 150 discount
                        // become 850 and 500. totalDiscount is assigned here rather than added to.
                        categoryPrices[1] = categoryPrices[1] - vatToDiscountValue;
                        totalDiscount = vatToDiscountValue;
                    }
                }
            }
            else if (discountType == Convert.ToInt32(EDiscountType.ByManufacturer))
            {
                // the discounts in a list of their own; the report's catalogues keep their places (as on screen)
                LegacyArray<CatRef> manfCatRefs = new LegacyArray<CatRef>();
                // Fills manfCatRefs and percentagesToUse as parallel arrays, so a catalogue's
                // position in manfCatRefs is also the position of its percentage.
                _object.GetManfDiscounts(ref manfCatRefs, ref percentagesToUse);
                // Walks the room's catalogue refs in report order and skips null entries. A
                // catalogue whose LocalCatId is not found in manfCatRefs gets no discount.
                for (int index = 1; index <= roomCatRefs.Count(); index++)
                {
                    CatRef discountCatRef = null;
                    discountCatRef = roomCatRefs[index];
                    if (discountCatRef != null)
                    {
                        int manfCategoryRowIndex = discountCatRef.LocalCatId;
                        int manfCategoryColIndex = TSystem.IsItemInCatRefArray(manfCatRefs, manfCategoryRowIndex);
                        //If A Manf-Category Combination Has Been Detected Then Carry On
                        if (manfCategoryColIndex > 0)
                        {
                            double discPerc = percentagesToUse[manfCategoryColIndex];
                            if (discPerc != 0.0)
                            {                                
                                // Reset before each call so the amount subtracted below comes only
                                // from this catalogue's discount.
                                vatToDiscountValue = 0;
                                // Passes 1 as the manufacturer row and the catalogue's loop index
                                // as both the manufacturer column and the category price index.
                                discountAdded = ExportDiscounts(_object, exportFile, colWidths, colJusts, discPerc, 1, index, manfCategoryDisplayNames, index, discountType, ref vatToDiscountValue, numberOfTableColumns);
                                //Remove Discounted Amount From Category Values
                                if (discountAdded)
                                {
                                    // The discount is taken from the categoryPrices entry at the
                                    // manfCatRefs position, while the prices fetched inside
                                    // ExportDiscounts come from the loop index.
                                    categoryPrices[manfCategoryColIndex] = categoryPrices[manfCategoryColIndex] - vatToDiscountValue;
                                    totalDiscount += vatToDiscountValue;
                                }
                            }
                        }
                    }
                }
            }
            else if (discountType == Convert.ToInt32(EDiscountType.ByCategory))
            {
                LegacyArray<int> reportCatArray = new LegacyArray<int>();
                _object.GetCategoryDiscounts(ref reportCatArray, ref percentagesToUse);
                // Walks every category in categoryPrices and looks up its 1-based number in
                // reportCatArray. A match above zero selects that category's percentage.
                for (int index = 1; index <= categoryPrices.Count(); index++)
                {
                    int currentCat = kBaseReportCategoryLabel + index;
                    TranslationLibrary.GetTranslatedString(currentCat);
                    int catIndex = TSystem.IsItemInReportCatArray(reportCatArray, index);
                    if (catIndex > 0)
                    {
                        double discPerc = percentagesToUse[catIndex];
                        if (discPerc != 0.0)
                        {                            
                            vatToDiscountValue = 0;
                            // Passes the category number as both the row index and the category
                            // price index. The column is addtotalTradePrices, which is still 0.
                            discountAdded = ExportDiscounts(_object, exportFile, colWidths, colJusts, discPerc, index, addtotalTradePrices, manfCategoryDisplayNames, index, discountType, ref vatToDiscountValue, numberOfTableColumns);
                            //Remove Discounted Amount From Category Values
                            if (discountAdded)
                            {
                                // Each category's own entry is lowered by its discount, and the
                                // amounts accumulate into totalDiscount.
                                categoryPrices[index] = categoryPrices[index] - vatToDiscountValue;
                                totalDiscount += vatToDiscountValue;
                            }
                        }
                    }
                }
            }
            return discountAdded;
        }

        /// <summary>
        /// Loads the prices for the discount's scope (whole room, one manufacturer column or one
        /// category), applies the percentage through GetDiscountedPrices, and writes the results
        /// back. It then writes one discount row and reports, through VARdiscountedValue, the
        /// amount the caller subtracts. It returns false and writes nothing when
        /// GetDiscountedPrices fails, and it reads no prices for any other discount type.
        /// </summary>
        public static bool ExportDiscounts
        (
            Room _object,
            LegacyFile exportFile,
            LegacyArray<int> colWidths,
            LegacyArray<EJustification> colJusts,
            double discountPercentage,
            int manfCategoryRowIndex,
            int manfCategoryColIndex,
            PrefList manfCategories,
            int categoryPriceIndex,
            int discountType,
            ref int VARdiscountedValue,
            int numberOfTableColumns
        )
        {
            bool discountAdded = false;
            int varTotalPrice = 0;
            int varTotalVat = 0;
            int varTotalTrade = 0;
            if (discountType == Convert.ToInt32(EDiscountType.Global))
            {
                Categories.GetObjReportPricesFromArrays(_object, ref varTotalPrice, ref varTotalVat, ref varTotalTrade);
            }
            else if (discountType == Convert.ToInt32(EDiscountType.ByManufacturer))
            {
                Categories.GetObjManfPricesFromArrays(_object, manfCategoryColIndex, ref varTotalPrice, ref varTotalVat, ref varTotalTrade);
            }
            else if (discountType == Convert.ToInt32(EDiscountType.ByCategory))
            {
                Categories.GetTotalObjCategoryPrice(_object, categoryPriceIndex, ref varTotalPrice, ref varTotalVat, ref varTotalTrade);
            }


            // GetDiscountedPrices works on the three values in place. Nothing below runs unless it
            // returns true.
            if (Categories.GetDiscountedPrices(_object, ref varTotalPrice, ref varTotalVat, ref varTotalTrade, discountPercentage))
            {
                string mString = string.Empty;
                string cString = string.Empty;
                // The category name is used only for discount type 2 and the manufacturer name
                // only for type 1, each behind its display flag. Otherwise the names are empty and
                // the label begins with bare spacers.
                if (2 == discountType && gkShowCategoryNameWithSubTotals)
                {
                    cString = TranslationLibrary.GetTranslatedString(kBaseReportCategoryLabel + categoryPriceIndex);
                }
                if (1 == discountType && gkShowManfNameWithSubTotals)
                {
                    mString = T2DArray.GetStringItem(manfCategories, manfCategoryRowIndex, manfCategoryColIndex);
                }
                // The later assignments win. CF_ShowProfit overrides the other choices, so with
                // CF_IncVat and CF_ShowProfit both set, the report price is used.
                VARdiscountedValue = varTotalPrice;
                if (CF_IncVat)
                {
                    VARdiscountedValue = varTotalVat;
                }
                if (CF_TradePrices)
                {
                    VARdiscountedValue = varTotalTrade;
                }
                if (CF_ShowProfit)
                {
                    VARdiscountedValue = varTotalPrice;
                }

                // Stores the values GetDiscountedPrices left back into the same scope they were
                // read from, before the row is written.
                if (discountType == Convert.ToInt32(EDiscountType.Global))
                {
                    Categories.SetObjReportPricesToArrays(_object, varTotalPrice, varTotalVat, varTotalTrade);
                }
                else if (discountType == Convert.ToInt32(EDiscountType.ByManufacturer))
                {
                    Categories.SetObjManfPricesToArrays(_object, manfCategoryColIndex, varTotalPrice, varTotalVat, varTotalTrade);
                }
                else if (discountType == Convert.ToInt32(EDiscountType.ByCategory))
                {
                    Categories.SetObjCategoryPricesToArrays(_object, categoryPriceIndex, varTotalPrice, varTotalVat, varTotalTrade);
                }

                // The label is built as the manufacturer name, spacer, category name, spacer,
                // discount text, kAtSymbol, spacer, then the percentage.
                string discoutLabel = mString + kSpacer + cString + kSpacer + kDiscountText + kAtSymbol + kSpacer + GetAsPercentage(discountPercentage);

                LegacyArray<string> discountItemisation = new LegacyArray<string>();
                if (gExportTypeRTF)
                    discoutLabel = RTFLibrary.RTFSetFontString(discoutLabel, gBoldFont);
                discountItemisation.AddItem(discoutLabel);

                //Export The Totalas As Required.
                ExportPricesInTable(_object, exportFile, ref discountItemisation, ref colWidths, ref colJusts, numberOfTableColumns, VARdiscountedValue, gkSubTotalExportColWidth);
                
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref discountItemisation, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, discountItemisation, colWidths, colJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, discountItemisation, gkExportDelimChar);
                }
                
                // The flag is set only after the row has been written, so true means a row exists
                // in the export.
                discountAdded = true;
            }
            return discountAdded;
        }
        #endregion

        #region Vat_Message_Section_Export_Functions
        /// <summary>
        /// Writes the non-VAT message between two blank lines in the active export format and
        /// always returns true.
        /// </summary>
        public static bool ExportVatMessage(Room _object, LegacyFile exportFile)
        {
            if (gExportTypeRTF)
            {
                RTFLibrary.RTFNewLine(exportFile);
                RTFLibrary.RTFWriteText(exportFile, kNonVatMessage, false, true);
                RTFLibrary.RTFNewLine(exportFile);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile); 
                TXTLibrary.TXTWriteText(exportFile, kNonVatMessage, true);
                TXTLibrary.TXTNewLine(exportFile); 
            }			
            return true;
        }
        #endregion

        #region Universal_shared_Functions

        /// <summary>
        /// Appends the formatted price cells for nativePrice to the row. On the first call, it also
        /// builds the column layout in the caller's width and justification arrays. It always
        /// returns true.
        /// </summary>
        public static bool ExportPricesInTable
        (
            Room _object,
            LegacyFile exportFile,
            ref LegacyArray<string> VARtableRowStrings,
            ref LegacyArray<int> VARtableRowWidths,
            ref LegacyArray<EJustification> VARtableRowJusts,
            int numberOfColumns,
            int nativePrice,
            int priceColWidth
            )
        {
            int widthToNot = 0;
            int numberOfColumnToUse = numberOfColumns;
            // The layout is built only when there are fewer widths than columns. All rows sharing
            // the arrays after the first call keep the same layout.
            if (VARtableRowWidths.Count() < numberOfColumns)
            {
                // Adds numberOfColumns - 1 right-justified price columns of priceColWidth each and
                // keeps their total width.
                for (; numberOfColumnToUse > 1; numberOfColumnToUse--)
                {
                    VARtableRowWidths.AddItem(priceColWidth);
                    VARtableRowJusts.AddItem(EJustification.Right);
                    widthToNot += priceColWidth;
                }

                // The label column goes in front at position 1 and takes the width left over. For
                // example, with 3 columns, a price width of 20 and an export width of 100, the
                // widths become 60, 20 and 20. The label column is right-justified too.
                VARtableRowWidths.InsertItem(gExportWidth - widthToNot, 1);
                VARtableRowJusts.InsertItem(EJustification.Right, 1);
            }

            // With a single column, no price cell is added and the row keeps only what the caller
            // put in it.
            if (numberOfColumns > 1)
            {               
                // The alternate amount is converted from the native price with the alternate
                // pricing type. Both strings are built every time, even when only the native one
                // is added.
                int alternativePriceValue = StringExtensions.CurrencyConvert(nativePrice, (EPriceType)gkAlternatePricing);
                string nativePriceValueString = StringExtensions.GetAsCurrency(nativePrice, (EPriceType)gkPrimaryPricing, gkShowCurrencySymbolInUnitList, true);
                string alternativePriceValueString = StringExtensions.GetAsCurrency(alternativePriceValue, (EPriceType)gkAlternatePricing, gkShowCurrencySymbolInUnitList, true);

                // In dual mode, gkShowAlternatAfterDefaultPrice decides whether the native or the
                // alternate price comes first. Otherwise only the native price is added.
                if (gkShowDualCurrencyPrices)
                {
                    if (gkShowAlternatAfterDefaultPrice)
                    {
                        VARtableRowStrings.AddItem(nativePriceValueString);
                        VARtableRowStrings.AddItem(alternativePriceValueString);
                    }
                    else
                    {
                        VARtableRowStrings.AddItem(alternativePriceValueString);
                        VARtableRowStrings.AddItem(nativePriceValueString);
                    }
                }
                else
                {
                    VARtableRowStrings.AddItem(nativePriceValueString);
                }
            }

            return true;
        }
        #endregion

        #region Universal Proposed Payment Schedule Function

        /// <summary>
        /// Exports the proposed payment schedule and always returns true. It first calls
        /// GetProposedPaymentsInfo to fill the PropPaymentsFunc arrays. It then writes a bold
        /// header row, one row per event entry, and one full-width row per notes entry, all in the
        /// active export format.
        /// </summary>
        public static bool ExportProposedPaymentsInfo(
            Room _object,
            LegacyFile exportFile)
        {
            //look up the proposed payment dates/events from the data point and populate
            //the arrays
            PropPaymentsFunc.GetProposedPaymentsInfo(_object);

            //collect all the required strings
            string eventString = TranslationLibrary.GetTranslatedString(kEventLabelID);
            string percentString = TranslationLibrary.GetTranslatedString(kPercentLableID);
            string amountString = TranslationLibrary.GetTranslatedString(kAmountLabelID);
            string dateString = TranslationLibrary.GetTranslatedString(kDateLabelID);
            string methodString = TranslationLibrary.GetTranslatedString(kMethodLabelID);

            // Despite its name, this holds the number of notes entries, and it drives the notes
            // loop at the end.
            int numberOfTableColumns = PropPaymentsFunc.gNotesEntries.Count();
            int columnOne = PropPaymentsFunc.gEventEntries.Count();
            int columnTwo = PropPaymentsFunc.gDateEntries.Count();
            int columnThree = PropPaymentsFunc.gNativePaymentEntries.Count();
            int columnFour = PropPaymentsFunc.gPaymentTypeEntries.Count();
            int columnFive = PropPaymentsFunc.gPercentageEntries.Count();

            LegacyArray<int> VARpaymentScheduleColWidths = new LegacyArray<int>();
            LegacyArray<EJustification> VARpaymentScheduleColJusts = new LegacyArray<EJustification>();
            //set up the col widths and justifications    
            if (gkShowDualCurrencyPrices)
            {
                // The fractions add up to the whole export width: 3/10 + 1/10 + 1/10 + 1/10 + 1/5
                // + 1/5. Integer division can leave the sum short. For example, a width of 95
                // gives 28, 9, 9, 9, 19 and 19, which total 93.
                VARpaymentScheduleColWidths.AddItem(gExportWidth * 3 / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 5);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 5);

                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
            }
            else
            {
                // The single-currency layout splits the width as 2/5, 1/10, 1/10, 1/5 and 1/5,
                // with the same rounding down.
                VARpaymentScheduleColWidths.AddItem(gExportWidth * 2 / 5);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 10);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 5);
                VARpaymentScheduleColWidths.AddItem(gExportWidth / 5);

                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
                VARpaymentScheduleColJusts.AddItem(EJustification.Left);
            } 
            //create the header information
            LegacyArray<string> tableRowStrings = new LegacyArray<string>();
            tableRowStrings.AddItem(eventString);
            tableRowStrings.AddItem(percentString);
            tableRowStrings.AddItem(amountString);
            tableRowStrings.AddItem(dateString);
            tableRowStrings.AddItem(methodString);
            // In dual mode, the amount heading is inserted a second time at position 3 or 4.
            // Either way, positions 3 and 4 both read amount, while the data rows put the
            // alternate price before or after the native price.
            if (gkShowDualCurrencyPrices)
            {
                int alternatePosition = 3;
                if (gkShowAlternatAfterDefaultPrice)
                {
                    alternatePosition = 4;
                }
                tableRowStrings.InsertItem(amountString, alternatePosition);
            }

            //create a new row to export the header
            if (gExportTypeRTF)
            {

                // Two blank lines separate the schedule from the preceding section before the
                // header row.
                RTFLibrary.RTFNewLine(exportFile);
                RTFLibrary.RTFNewLine(exportFile);
                RTFLibrary.RTFSetFontOnArray(exportFile, ref tableRowStrings, gBoldFont);
                RTFLibrary.CreateRow(exportFile, tableRowStrings, VARpaymentScheduleColWidths, VARpaymentScheduleColJusts, false);

            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile);
                TXTLibrary.TXTNewLine(exportFile);
                TXTLibrary.TXTCreateRow(exportFile, tableRowStrings, gkExportDelimChar);
            }

            // Rows are driven by the event count. Each row clears the shared string array first,
            // so no cells carry over from the previous row.
            for (int n = 1; n <= columnOne; n++)
            {
                TSystem.EmptySuppliedArray(tableRowStrings);
                // An entry whose percentage converts to 0 gets no cells, but the write below still
                // runs for it, so an empty row is written.
                if (Convert.ToInt32(PropPaymentsFunc.gPercentageEntries[n]) != 0)
                {
                    //next build the new row
                    if (PropPaymentsFunc.gEventEntries.Count() >= n)
                    {
                        tableRowStrings.AddItem(PropPaymentsFunc.gEventEntries[n]);
                    }
                    if (PropPaymentsFunc.gPercentageEntries.Count() >= n)
                    {
                        tableRowStrings.AddItem(PropPaymentsFunc.gPercentageEntries[n]);
                    }
                    if (PropPaymentsFunc.gNativePaymentEntries.Count() >= n)
                    {
                        // The native payment is formatted with the primary pricing. The same
                        // stored value is formatted again below with the alternate pricing for the
                        // extra column.
                        tableRowStrings.AddItem(TString.GetFormattedPriceForPriceString(PropPaymentsFunc.gNativePaymentEntries[n], gkPrimaryPricing, false));
                    }
                    if (PropPaymentsFunc.gDateEntries.Count() >= n)
                    {
                        tableRowStrings.AddItem(StringExtensions.DateAsString(PropPaymentsFunc.gDateEntries[n], Constants.kiuShortDate));
                    }
                    if (PropPaymentsFunc.gPaymentTypeEntries.Count() >= n)
                    {
                        tableRowStrings.AddItem(PropPaymentsFunc.gPaymentTypeEntries[n]);
                    }
                    if (gkShowDualCurrencyPrices && PropPaymentsFunc.gNativePaymentEntries.Count() >= n)
                    {


                        int alternatePosition = 3;
                        if (gkShowAlternatAfterDefaultPrice)
                        {
                            alternatePosition = 4;
                        }
                        // Inserted at position 3 to come before the native amount or at 4 to come
                        // after it, matching the header.
                        tableRowStrings.InsertItem(TString.GetFormattedPriceForPriceString(PropPaymentsFunc.gNativePaymentEntries[n], gkAlternatePricing, true), alternatePosition);
                    }
                }


                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref tableRowStrings, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, tableRowStrings, VARpaymentScheduleColWidths, VARpaymentScheduleColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, tableRowStrings, gkExportDelimChar);
                }
            }

            LegacyArray<int> notesColWidths = new LegacyArray<int>();
            LegacyArray<EJustification> notesColJusts = new LegacyArray<EJustification>();
            LegacyArray<string> notesRowStrings = new LegacyArray<string>();
            // Notes use a single left-justified column spanning the full export width.
            notesColWidths.AddItem(gExportWidth);
            notesColJusts.AddItem(EJustification.Left);
            if (gExportTypeRTF)
            {
                RTFLibrary.RTFNewLine(exportFile);
            }
            else if (gExportTypeTXT)
            {
                TXTLibrary.TXTNewLine(exportFile);
            }
            //Go through it and output numberOfTableColumns lines of information with format determined by col widths and justifications array.
            for (int n = 1; n <= numberOfTableColumns; n++)
            {
                TSystem.EmptySuppliedArray(notesRowStrings);
                notesRowStrings.AddItem(PropPaymentsFunc.gNotesEntries[n]);
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref notesRowStrings, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, notesRowStrings, notesColWidths, notesColJusts, false);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, notesRowStrings, gkExportDelimChar);
                }
            }
            return true;
        }
        #endregion
    }
}
