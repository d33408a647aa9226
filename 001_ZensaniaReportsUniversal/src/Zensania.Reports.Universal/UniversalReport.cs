/*
 * Runs one report for a room against a layout section. It loads translated strings, picks the
 * heading and export format from the content flags, reads UniversalReport.ini into shared report
 * settings, builds the section's fonts and margins, and then, if the dialogues agree, sends the
 * report to screen and possibly to export. The stages pass data through static globals of the
 * partial class rather than through parameters, so their order matters. InitialiseScreenObjects
 * reads the report style, font overrides and property counts that InitialiseReportObjects stores,
 * and SetUpMargins applies the margins read from the ini file.
 */
using Fusion.Scripting;
using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Zensania.Reports.Universal;
namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        /// <summary>
        /// Both branches run the same stages in the same order. The only difference is that the
        /// interactive branch shows a progress dialog and advances it after each stage. Nothing
        /// runs unless the translation strings load. A false result from SetReportFlags ends the
        /// run with a translated message instead.
        /// </summary>
        public static bool ReportSection(Room _object, LSection theSection, string reportName)
        {
            // Read once, so the branch choice and the export check below see the same value.
            bool isInteractive = theSection.IsInteractive;
          

            if (isInteractive)
            {
                // If the strings fail to load, the run ends with no message and control falls
                // through to the final return.
                if (TranslationLibrary.LoadTranslationStrings(gkScriptID, gkUniqueAppId, gkStringTransFileSpec))
                {
                    // The dialog is created for seven steps, and each Next below marks the end of
                    // one stage. A new stage needs its own Next call, with the step count kept in
                    // line.
                    var progress = new ProgressDialog(7);
                    progress.ChangeMessage(TranslationLibrary.GetTranslatedString(kProgressMessageID));
                    progress.Next();
                    // SetReportFlags fills gReportName, gOrder and the two export-type flags. It
                    // returns false when either the report type or the export type matches none of
                    // the known constants, which leads to the else branch below.
                    if (SetReportFlags(_object))
                    {
                        progress.Next();
                        // InitialiseScreenObjects depends on the report style and font overrides
                        // stored here, so these two calls cannot be swapped.
                        InitialiseReportObjects(_object);
                        progress.Next();
                        InitialiseScreenObjects(_object, theSection);
                        progress.Next();
                        // The dialogues receive the interactive flag. Only a true result lets the
                        // screen and export stages run.
                        var displayDialogues = DialogueInterfaces.DisplayDialogues(_object, theSection, isInteractive);
                        if (displayDialogues)
                        {
                            // The screen pass always comes before any export.
                            progress.Next();
                            // call the main report processor and send it to screen
                            ScreenMain(_object, theSection);
                            progress.Next();
                            // call the main report processor and send it to export
                            if (CF_DoExport && isInteractive)
                            {
                                // Export uses the report name passed in by the caller, not the
                                // heading held in gReportName.
                                ExportMain(_object, reportName);
                            }
                            progress.Next();
                        }


                    }
                    else
                    {
                        // This message also appears for an unrecognised export type, because
                        // SetReportFlags folds both checks into one result.
                        _object.OK(TranslationLibrary.GetTranslatedString(kInvalidReportTypeMessageID));
                    }
                }
            }
            else
            {
                // These are the same stages as the interactive branch, with no progress reporting.
                if (TranslationLibrary.LoadTranslationStrings(gkScriptID, gkUniqueAppId, gkStringTransFileSpec))
                {
                    if (SetReportFlags(_object))
                    {

                        InitialiseReportObjects(_object);
                        InitialiseScreenObjects(_object, theSection);
                        // Here the dialogues receive false, since this branch only runs when the
                        // section is not interactive.
                        var displayDialogues = DialogueInterfaces.DisplayDialogues(_object, theSection, isInteractive);

                        if (displayDialogues)
                        {

                            // call the main report processor and send it to screen
                            ScreenMain(_object, theSection);
                            // call the main report processor and send it to export
                            if (CF_DoExport && isInteractive)
                            {
                                ExportMain(_object, reportName);
                            }

                        }


                    }
                    else
                    {
                        _object.OK(TranslationLibrary.GetTranslatedString(kInvalidReportTypeMessageID));
                    }
                }
            }

            // Every path reaches this return, so the result is false whichever stages ran.
            return false;
        }

        // set the report flags from the content fields
        public static bool SetReportFlags(Room _object)
        {
            // set flag for non VAT items, used to put heading onto
            // certain report styles 
            gHasNonVatItems = false;
            // Sets the heading and gOrder from CF_ReportType, then the export flags from
            // CF_ExportType. Both checks always run. If either value is unrecognised the result is
            // false, but whatever the other check assigned stays assigned. gHasNonVatItems is
            // cleared at the start of every call.
            var ReportTypeOk = true;

            // what type of report to do
            if (CF_ReportType == _Globals.kQuotationReport)
            {
                // Quotation headings are assigned one after another, and the last assignment wins.
                // For example, with CF_ShowBalance and CF_TradePrices true and CF_ShowProfit
                // false, the name goes quotation, then invoice, then trade. It ends as the trade
                // heading unless the item-list or summary test below replaces it.
                gReportName = TranslationLibrary.GetTranslatedString(kQuotationHeadingID);

                gOrder = false;
                // A balance turns the quotation heading into the invoice heading. Trade prices, if
                // set, replace that in turn.
                if (CF_ShowBalance)
                {
                    gReportName = TranslationLibrary.GetTranslatedString(kInvoiceHeadingID);
                }

                if (CF_TradePrices)
                {
                    gReportName = TranslationLibrary.GetTranslatedString(kTradeHeadingID);
                    // The profit and loss heading is only reachable when trade prices are also on.
                    if (CF_ShowProfit)
                    {
                        gReportName = TranslationLibrary.GetTranslatedString(kProfitLossHeadingID);
                    }
                }
                // The item-list heading needs item lists to be the only content. Customer details,
                // range details and totals must all be off.
                if (CF_ShowCustomerDetails == false && CF_ShowRangeDetails == false && CF_ShowTotals == false && CF_ShowItemLists == true)
                {
                    gReportName = TranslationLibrary.GetTranslatedString(kItemListHeadingID);
                }
                else if (CF_ShowCustomerDetails && CF_ShowRangeDetails && CF_ShowItemLists == false && CF_ShowTotals || CF_ShowRoomGraphic)
                {
                    // Because && binds tighter than ||, the test above reads as (customer details,
                    // range details and totals on with item lists off) or CF_ShowRoomGraphic. So a
                    // room graphic alone picks the summary heading whenever the item-list test did
                    // not match.
                    gReportName = TranslationLibrary.GetTranslatedString(kSummaryHeadingID);
                }
            }
            else if (CF_ReportType == _Globals.kDeliveryNote)
            {
                // Delivery notes get a fixed heading and are not orders.
                gReportName = TranslationLibrary.GetTranslatedString(kDeliveryNoteHeadingID);
                gOrder = false;
            }
            else if (CF_ReportType == _Globals.kOrderReport)
            {
                // For orders, CF_CubicCapacity swaps the order heading for the survey heading.
                // gOrder is true either way.
                if (CF_CubicCapacity)
                {
                    gReportName = TranslationLibrary.GetTranslatedString(kSurveyHeadingID);
                }
                else
                {
                    gReportName = TranslationLibrary.GetTranslatedString(kOrderHeadingID);
                }

                gOrder = true;
            }
            else
            {
                // No heading is set here, so gReportName and gOrder keep whatever values they held
                // before.
                ReportTypeOk = false;
            }

            // what type of export to perform
            if (CF_ExportType == _Globals.kTXTExport)
            {
                // The two export flags are set as a pair, so a recognised type leaves exactly one
                // of them true.
                gExportTypeTXT = true;
                gExportTypeRTF = false;
            }
            else if (CF_ExportType == _Globals.kRTFExport)
            {
                gExportTypeRTF = true;
                gExportTypeTXT = false;
            }
            else
            {
                // An unrecognised export type leaves both flags as they were and fails the whole
                // check, even when the report type was valid.
                ReportTypeOk = false;
            }

            return ReportTypeOk;
        }

        // Initialise the universal report object
        public static bool InitialiseReportObjects(Room _object)
        {
            // set up preference file constants
            var kUnitListsSection = "UnitLists";
            // Sets up translated labels, reads UniversalReport.ini into the report's globals,
            // caches the room's general text and works out the alternate pricing. The strings
            // declared here are ini section and key names. Most keys are read only when
            // CountPrefEntries finds them, so a missing key keeps the global's existing value. If
            // the file cannot be loaded, the user is told, the style becomes the modern style, and
            // no other preference is read. The method returns true in every case.
            var kGroupByLinksValue = "GroupByLinks";
            var kShowSubFromOtherManfsValue = "ShowSubFromOtherManfs";
            var kDimensionUnitsValue = "DimensionUnits";
            var kUseCurrencySymbolValue = "UseCurrencySymbol";
            var kMarkNonVatUnitsValue = "MarkNonVatUnits";
            var kShowDualCurrencyPricesValue = "ShowDualCurrencyPrices";
            var kShowEuroAfterNativeValue = "ShowEuroAfterNative";
            var kShowCurrencyInColumnHeaderValue = "ShowCurrencyInColumnHeader";
            var kSubTotalsSection = "SubTotals";
            var kShowCategoryNameValue = "ShowCategoryName";
            var kShowManfNameValue = "ShowManfName";
            var kReportOutputStyleSection = "ReportStyle";
            var kStyleValue = "Style";
            var kHeaderLogoValue = "HeaderLogo";
            var kHeaderLogoWidthValue = "HeaderLogoWidth";
            var kHeaderLogoHeightValue = "HeaderLogoHeight";
            var kTitleAlign = "TitleAlign";
            var kLogoAlign = "LogoAlign";
            var kWatermarkValue = "Watermark";
            var kReportMarginsValue = "ReportMargins";
            var kReportPaperHeaderOffsetValue = "ReportPaperHeaderOffset";
            var kFreeTextSection = "FreeText";
            var kFreeTextInfoValue = "FreeTextInfo";
            var kReportSectionOverride = "ReportSectionOverride";
            var kClientSignatureValue = "ShowClientSignature";
            var kFontPrefs = "Fonts";
            var kDefaultFont = "DefaultFontName";
            var kReportHeaderFont = "HeaderFontName";
            var kReportSmallFont = "SmallFontName";
            var kDltExcludeSection = "HideDLT";
            var kDltItemsExcludedValue = "HideDLT";
            var kDltDisplayValue = "DisplayHiddenDLTs";
            var kGenTextExcludeSection = "HideCustomerGenText";
            var kGenTextItemsExcludedValue = "HideGenText";
            var kDltOverrideSection = "OverrideDLT";
            var kDltOverrideItemsValue = "OverrideDLT";
            var kTxtExportSection = "ExportStyle";
            var kTxtDelimiterCharValue = "TextExportDelimiter";
            var kTxtControlDelimiterCharValue = "ExportOptionDelimitChar";

            // Despite the Section suffix, these two names are used as keys inside the ReportStyle
            // section, as the reads near the end show.
            var kCustomerNameToDisplaySection = "CustomerNameToDisplay";
            var kCustomerNameFormatSection = "CustomerNameFormat";
            // This key is looked up in the UnitLists section.
            var kHandlingStringUsageValue = "LongHandingString";


            // generate translated prompt for out to file save dialog
            gkSavePromptText = TranslationLibrary.GetTranslatedString(kSaveID) + CF_ExportType + TranslationLibrary.GetTranslatedString(kFileAsID);

            // generate translated non-vat message string
            kNonVatMessage = TranslationLibrary.GetTranslatedString(kNonVatMessageID) + kNonVatMarkChar;

            // generate translated range text for robust heading construction
            kRange = TranslationLibrary.GetTranslatedString(kRangeID);

            // Generate translated strings for various textual constructs 
            kTradePriceText = TranslationLibrary.GetTranslatedString(kTradePriceTextID);
            kRetailPriceText = TranslationLibrary.GetTranslatedString(kRetailPriceTextID);
            kExVatText = TranslationLibrary.GetTranslatedString(kExVatTextID);
            kIncVatText = TranslationLibrary.GetTranslatedString(kIncVatTextID);
            kSubtotalText = TranslationLibrary.GetTranslatedString(kSubtotalTextID);
            kDiscountText = TranslationLibrary.GetTranslatedString(kDiscountTextID);
            kGlobalText = TranslationLibrary.GetTranslatedString(kGlobalTextID);
            kVAT = TranslationLibrary.GetTranslatedString(kVATID);
            kTotalText = TranslationLibrary.GetTranslatedString(kTotalTextID);
            kGrandTotal = TranslationLibrary.GetTranslatedString(kGrandTotalID);
            kProfitLossTotal = TranslationLibrary.GetTranslatedString(kProfitLossTotalID);
            kDepositLabel = TranslationLibrary.GetTranslatedString(kDepositLabelID);
            kBalanceLabel = TranslationLibrary.GetTranslatedString(kBalanceLabelID);
            kNAPrice = TranslationLibrary.GetTranslatedString(kNAPriceID);
            kManufacturerLabel = TranslationLibrary.GetTranslatedString(kManufacturerLabelID);

            // Translatable dimension display text
            kLengthLabel = TranslationLibrary.GetTranslatedString(kLengthLabelID);
            kDepthLabel = TranslationLibrary.GetTranslatedString(kDepthLabelID);
            kHeightLabel = TranslationLibrary.GetTranslatedString(kHeightLabelID);


            // determine the current decimal deliminter for general text to numeric conversions
            kDecimalDelimeter = kSystem.DecimalDelimiter;

            // initialise string variables which use mid string commands with special characters
            kTabChar = ((char)kTabCharAscii).ToString();

            // initialise the TXT Library
            TXTLibrary.TXTInitialiseCharacters(kSystem);

            //{ INITIALISE PREFERENCES FOR THE REPORT }

            // check for preference setting for sub totals and group by links

            // load in the pref file
            FileSpec fileSpec = new FileSpec("UniversalReport.ini");

            // PrefLoader fills gReportPreferences through the ref parameter and reports whether it
            // loaded. The loops below show how the Get calls index values: the third argument
            // walks the values within one entry (bounded by CountPrefValues), and the fourth walks
            // the entries for a key (bounded by CountPrefEntries). Both count from 1.
            if (FileLoader.PrefLoader(fileSpec, ref gReportPreferences))
            {
                // create local string variables to hold font types
                var strDefault = gReportPreferences.GetPrefString(kFontPrefs,kDefaultFont,1,1);
                // Each font key holds a name at value 1, a size at 2 and bold, italic and
                // underline at 3 to 5.
                var strHeader = gReportPreferences.GetPrefString(kFontPrefs, kReportHeaderFont, 1, 1);
                var strSmall = gReportPreferences.GetPrefString(kFontPrefs, kReportSmallFont, 1, 1);

                // use contents of preference as new font type if size greater than 0
                if (strDefault.StringLength() > 0)
                {
                    // An empty name leaves the global font type unchanged. InitialiseScreenObjects
                    // treats an empty type as no override.
                    gReportDefaultFontType = strDefault;
                }
                if (strHeader.StringLength() > 0)
                {
                    gReportHeaderFontType = strHeader;
                }
                if (strSmall.StringLength() > 0)
                {
                    gReportSmallFontType = strSmall;
                }

                // create local integer variables to hold new font sizes
                var iDefault = gReportPreferences.GetPrefInteger(kFontPrefs, kDefaultFont, 2, 1);
                var iHeader = gReportPreferences.GetPrefInteger(kFontPrefs, kReportHeaderFont, 2, 1);
                var iSmall = gReportPreferences.GetPrefInteger(kFontPrefs, kReportSmallFont, 2, 1);

                // use contents as preference if input value is valid
                if (iDefault > 0)
                {
                    // Only positive sizes are stored. InitialiseScreenObjects applies a size only
                    // when it is not zero.
                    gReportStandardFontSize = iDefault;
                }
                if (iHeader > 0)
                {
                    gReportHeaderFontSize = iHeader;
                }
                if (iSmall > 0)
                {
                    gReportSmallFontSize = iSmall;
                }

                // check to see if font properties are defined and act accordingly
                int iDefaultFontProps = gReportPreferences.CountPrefValues(kFontPrefs, kDefaultFont, 1);
                // The raw value count is kept because InitialiseScreenObjects uses the same
                // thresholds to decide which properties to override. For example, an entry with
                // three values (name, size, bold) gives a count of 3. Bold is read here but italic
                // and underline are not, and later only bold is forced onto the standard fonts.
                standardFontPropertiesSet = iDefaultFontProps;
                if (iDefaultFontProps > 2)
                {
                    gReportStandardFontBold = gReportPreferences.GetPrefBoolean(kFontPrefs, kDefaultFont, 3, 1);
                }
                if (iDefaultFontProps > 3)
                {
                    gReportStandardFontItalic = gReportPreferences.GetPrefBoolean(kFontPrefs, kDefaultFont, 4, 1);
                }
                if (iDefaultFontProps > 4)
                {
                    gReportStandardFontUnderline = gReportPreferences.GetPrefBoolean(kFontPrefs, kDefaultFont, 5, 1);
                }

                int iHeaderFontProps = gReportPreferences.CountPrefValues(kFontPrefs, kReportHeaderFont, 1);
                // Header fonts follow the same count rule as the standard font, using their own
                // globals.
                headerFontPropertiesSet = iHeaderFontProps;
                if (iHeaderFontProps> 2)
                {
                    gReportHeaderFontBold = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportHeaderFont, 3, 1);
                }
                if (iHeaderFontProps > 3)
                {
                    gReportHeaderFontItalic = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportHeaderFont, 4, 1);
                }
                if (iHeaderFontProps > 4)
                {
                    gReportHeaderFontUnderline = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportHeaderFont, 5, 1);
                }

                int iSmallFontProps = gReportPreferences.CountPrefValues(kFontPrefs, kReportSmallFont, 1);
                // Small fonts follow the same count rule as well.
                smallFontPropertiesSet = iSmallFontProps;
                if (iSmallFontProps> 2)
                {
                    gReportSmallFontBold = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportSmallFont, 3, 1);
                }
                if (iSmallFontProps > 3)
                {
                    gReportSmallFontItalic = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportSmallFont, 4, 1);
                }
                if (iSmallFontProps > 4)
                {
                    gReportSmallFontUnderline = gReportPreferences.GetPrefBoolean(kFontPrefs, kReportSmallFont, 5, 1);

                }
                // added V9809_0160
                gReportHandStrLong = gReportPreferences.GetPrefBoolean(kUnitListsSection, kHandlingStringUsageValue,1,1);

                // added V9503_1568
                int iGenTextStrTitles = 0;
                int iExcludeCount = 0;

                // Every HideGenText entry is read, and each non-empty value is appended to
                // gkExcludeGenTextItemsStr. Titles may therefore be spread over several lines or
                // listed on one. For example, two entries holding two values and one value add
                // three titles. Values are appended as found, with no duplicate check.
                iGenTextStrTitles = gReportPreferences.CountPrefEntries(kGenTextExcludeSection, kGenTextItemsExcludedValue);
                if (iGenTextStrTitles > 0)
                {
                    for (int i = 1; i <= iGenTextStrTitles; i++)
                    {
                        int iTitleCount = gReportPreferences.CountPrefValues(kGenTextExcludeSection, kGenTextItemsExcludedValue, i);
                        if (iTitleCount > 0)
                        {
                            for (int j = 1; j <= iTitleCount; j++)
                            {
                                string genText = gReportPreferences.GetPrefString(kGenTextExcludeSection, kGenTextItemsExcludedValue, j, i);
                                if (genText != kEmptyString)
                                {
                                    gkExcludeGenTextItemsStr.AddItem(genText);
                                }
                            }
                        }
                    }
                }

                // Each HideDLT entry is read as a pair: an integer code at value 1 and a text at
                // value 2. A positive code and a non-empty text are stored in two separate lists.
                // One entry can therefore add to either list, both or neither, and the two lists
                // need not line up by index.
                iExcludeCount = gReportPreferences.CountPrefEntries(kDltExcludeSection, kDltItemsExcludedValue);
                if (iExcludeCount > 0)
                {
                    for (int i = 1; i <= iExcludeCount; i++)
                    {
                        int dltCode = gReportPreferences.GetPrefInteger(kDltExcludeSection, kDltItemsExcludedValue, 1, i);
                        string dltText = gReportPreferences.GetPrefString(kDltExcludeSection, kDltItemsExcludedValue, 2, i);

                        if (dltCode > 0)
                        {
                            gkExcludeDLTItemsInt.AddItem(dltCode);
                        }
                        if (dltText != kEmptyString)
                        {
                            gkExcludeDLTItemsStr.AddItem(dltText);
                        }
                    }
                }

                // added V9903_3459
                if (gReportPreferences.GetPrefInteger(kDltExcludeSection, kDltDisplayValue, 1, 1) > 0)
                {
                    // Any positive first value turns this flag on. Nothing here ever sets it to
                    // false.
                    gDisplayHiddenDlts = true;
                }

                // added V9606_3401
                int iDltOverrideCount = gReportPreferences.CountPrefEntries(kDltOverrideSection, kDltOverrideItemsValue);
                // Override entries are gathered the same way as the general text exclusions. Every
                // non-empty value of every OverrideDLT entry goes into gkOverrideDLTItemsStr.
                if (iDltOverrideCount > 0)
                {
                    for (int i = 1; i <= iDltOverrideCount; i++)
                    {
                        int iOverrideCount = gReportPreferences.CountPrefValues(kDltOverrideSection, kDltOverrideItemsValue, i);
                        if (iOverrideCount > 0)
                        {
                            for (int j = 1; j <= iOverrideCount; j++)
                            {
                                string dltText = gReportPreferences.GetPrefString(kDltOverrideSection, kDltOverrideItemsValue, j, i);
                                if (dltText != kEmptyString)
                                {
                                    gkOverrideDLTItemsStr.AddItem(dltText);
                                }
                            }
                        }
                    }
                }


                // check unit list preference section for user defined overrides
                // show subcomponent from other manufacturers if preferences
                // have been previously set true (default false)

                // check kGroupByLinksValue

                bool groupByLinks = gReportPreferences.CountPrefEntries(kUnitListsSection, kGroupByLinksValue) > 0;

                // added V9603_2589 for a slight speed increase
                bool subsFromOtherManfs = gReportPreferences.CountPrefEntries(kUnitListsSection, kShowSubFromOtherManfsValue) > 0;

                // ShowSubFromOtherManfs is consulted only when GroupByLinks is present and reads
                // true. Otherwise gkUnitListShowSubsFromManfs keeps its earlier value.
                if (groupByLinks)
                {
                    gkUnitListGroupByLinks = gReportPreferences.GetPrefBoolean(kUnitListsSection, kGroupByLinksValue, 1, 1);

                    if (gkUnitListGroupByLinks)
                    {
                        if (subsFromOtherManfs)
                        {
                            gkUnitListShowSubsFromManfs = gReportPreferences.GetPrefBoolean(kUnitListsSection, kShowSubFromOtherManfsValue, 1, 1);
                        }
                    }
                }

                // dimension multiplier
                if (gReportPreferences.CountPrefEntries(kUnitListsSection, kDimensionUnitsValue) > 0)
                {
                    // The units string is turned into a multiplier by GetDimensionMultiplier, and
                    // only when the key is present.
                    gkDimensionMultiplier = GetDimensionMultiplier(gReportPreferences.GetPrefString(kUnitListsSection, kDimensionUnitsValue, 1, 1));
                }

                // show currency symbol for trade/cost prices
                if (gReportPreferences.CountPrefEntries(kUnitListsSection, kUseCurrencySymbolValue) > 0)
                {
                    gkShowCurrencySymbolInUnitList = gReportPreferences.GetPrefBoolean(kUnitListsSection, kUseCurrencySymbolValue, 1, 1);

                }

                // check preferences for page margins
                if (gReportPreferences.CountPrefEntries(kReportOutputStyleSection, kReportMarginsValue) > 0)
                {
                    // Margin values are taken in the order top, left, bottom, right and built as
                    // point distances. A shorter list sets only the leading margins. For example,
                    // an entry with the two values 36 and 18 sets top to 36 points and left to 18,
                    // leaving bottom and right unchanged. SetUpMargins later passes all four to
                    // the section.
                    var marginCount = gReportPreferences.CountPrefValues(kReportOutputStyleSection, kReportMarginsValue, 1);
                    if (marginCount >= 1)
                    {
                        var top = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kReportMarginsValue, 1, 1);
                        gPageTopMargin = new Distance(Distance.EUnit.Points, top);
                    }
                    if (marginCount >= 2)
                    {
                        var left = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kReportMarginsValue, 2, 1);
                        gPageLeftMargin = new Distance(Distance.EUnit.Points, left);
                    }
                    if (marginCount >= 3)
                    {
                        var bottom = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kReportMarginsValue, 3, 1);
                        gPageBottomMargin = new Distance(Distance.EUnit.Points, bottom);
                    }
                    if (marginCount >= 4)
                    {
                        var right = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kReportMarginsValue, 4, 1);
                        gPageRightMargin = new Distance(Distance.EUnit.Points, right);
                    }
                }

                // check preference for paper header offset
                if (gReportPreferences.CountPrefEntries(kReportOutputStyleSection, kReportPaperHeaderOffsetValue) > 0)
                {
                    // This value is read with GetPrefDistance, so its unit comes from the
                    // preference reader rather than being fixed to points as the margins are.
                    gHeadedPaperOffset = gReportPreferences.GetPrefDistance(kReportOutputStyleSection, kReportPaperHeaderOffsetValue, 1, 1);
                }

                // check the unit lists section to see if
                // units not using VAT should be marked 
                if (gReportPreferences.CountPrefEntries(kUnitListsSection, kMarkNonVatUnitsValue) > 0)
                {
                    gkMarkNonVatUnitsInUnitList = gReportPreferences.GetPrefBoolean(kUnitListsSection, kMarkNonVatUnitsValue, 1, 1);
                }

                // check sub totals section to see if category should
                // be included at end of sub total component descriptions
                if (gReportPreferences.CountPrefEntries(kSubTotalsSection, kShowCategoryNameValue) > 0)
                {
                    gkShowCategoryNameWithSubTotals = gReportPreferences.GetPrefBoolean(kSubTotalsSection, kShowCategoryNameValue, 1, 1);
                }

                // check sub totals section to see if manfuacturers name
                // should be included at end of sub total component descriptions
                if (gReportPreferences.CountPrefEntries(kSubTotalsSection, kShowManfNameValue) > 0)
                {
                    gkShowManfNameWithSubTotals = gReportPreferences.GetPrefBoolean(kSubTotalsSection, kShowManfNameValue, 1, 1);
                }

                // check report output style to see what extra features
                // should be added to reports for example logo, watermark etc
                gkCurrentReportStyle = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kStyleValue, 1, 1);
                // A style value of 0 selects the classic style.
                if (gkCurrentReportStyle == 0)
                {
                    gkCurrentReportStyle = gkClassicReportStyle;
                }
                // check for logo file specification
                gkLogoFileSpec = (FileSpec)gReportPreferences.GetPrefFileSpec(kReportOutputStyleSection, kHeaderLogoValue, 1, 1);
                // Unlike most keys, the logo, watermark and alignment values are read without a
                // presence check. Whatever the reader returns for a missing key is stored.
                gkLogoWidth = gReportPreferences.GetPrefDistance(kReportOutputStyleSection, kHeaderLogoWidthValue, 1, 1);
                gkLogoHeight = gReportPreferences.GetPrefDistance(kReportOutputStyleSection, kHeaderLogoHeightValue, 1, 1);
                gkTitleAlign = gReportPreferences.GetPrefString(kReportOutputStyleSection, kTitleAlign, 1, 1);
                gkLogoAlign = gReportPreferences.GetPrefString(kReportOutputStyleSection, kLogoAlign, 1, 1);
                gkWatermarkFileSpec = (FileSpec)gReportPreferences.GetPrefFileSpec(kReportOutputStyleSection, kWatermarkValue, 1, 1);



                // check for the free text specifications
                if (gReportPreferences.CountPrefEntries(kFreeTextSection, kFreeTextInfoValue) > 0)
                {
                    // Only the first FreeTextInfo entry is used. Each of its values is cast to a
                    // FileSpec and appended to gFreeTextFileSpecs in order.
                    int freeTextCount = gReportPreferences.CountPrefValues(kFreeTextSection, kFreeTextInfoValue, 1);
                    for (int loop = 1; loop <= freeTextCount; loop++)
                    {
                        gFreeTextFileSpecs.AddItem((FileSpec)gReportPreferences.GetPrefFileSpec(kFreeTextSection, kFreeTextInfoValue, loop, 1));
                    }
                }

                // check for client signature setting
                if (gReportPreferences.CountPrefEntries(kReportSectionOverride, kClientSignatureValue) > 0)
                {
                    // The client signature override changes only when its key is present.
                    gkShowClientSignatureOverride = gReportPreferences.GetPrefBoolean(kReportSectionOverride, kClientSignatureValue, 1, 1);
                }

                // check for dual currency options
                if (gReportPreferences.CountPrefEntries(kUnitListsSection, kShowDualCurrencyPricesValue) > 0)
                {
                    // The two follow-up currency keys are read whenever ShowDualCurrencyPrices
                    // exists, whatever its value.
                    gkShowDualCurrencyPrices = gReportPreferences.GetPrefBoolean(kUnitListsSection, kShowDualCurrencyPricesValue, 1, 1);
                    if (gReportPreferences.CountPrefEntries(kUnitListsSection, kShowEuroAfterNativeValue) > 0)
                    {
                        gkShowAlternatAfterDefaultPrice = gReportPreferences.GetPrefBoolean(kUnitListsSection, kShowEuroAfterNativeValue, 1, 1);
                    }
                    if (gReportPreferences.CountPrefEntries(kUnitListsSection, kShowCurrencyInColumnHeaderValue) > 0)
                    {
                        gkShowCurrencyInColHeader = gReportPreferences.GetPrefBoolean(kUnitListsSection, kShowCurrencyInColumnHeaderValue, 1, 1);
                    }
                }

                // check for export text delimiter option
                if (gReportPreferences.CountPrefEntries(kTxtExportSection, kTxtDelimiterCharValue) > 0)
                {
                    string delimChar = gReportPreferences.GetPrefString(kTxtExportSection, kTxtDelimiterCharValue, 1, 1);
                    // An empty delimiter in the file is skipped, so it cannot replace one already
                    // set.
                    if (delimChar != string.Empty)
                    {
                        gkExportDelimChar = delimChar;
                    }
                }
                if (gkExportDelimChar == string.Empty)
                {
                    // If no delimiter has been set, export text falls back to the tab character
                    // built above. This fallback sits inside the loaded-file branch, so it only
                    // happens when the ini file loads.
                    gkExportDelimChar = kTabChar;
                }

                // check for export text control character delimiter option
                if (gReportPreferences.CountPrefEntries(kTxtExportSection, kTxtControlDelimiterCharValue) > 0)
                {
                    // The control delimiter replaces kScriptFileOptionDelimiter only when its key
                    // is present.
                    kScriptFileOptionDelimiter = gReportPreferences.GetPrefString(kTxtExportSection, kTxtControlDelimiterCharValue, 1, 1);
                }

                // check for customer name style option
                if (gReportPreferences.CountPrefEntries(kReportOutputStyleSection, kCustomerNameToDisplaySection) > 0)
                {
                    // CustomerNameToDisplay is read as an integer selector, and CustomerNameFormat
                    // below as a free format string.
                    gReportCustomerName = gReportPreferences.GetPrefInteger(kReportOutputStyleSection, kCustomerNameToDisplaySection, 1, 1);
                }
                if (gReportPreferences.CountPrefEntries(kReportOutputStyleSection, kCustomerNameFormatSection) > 0)
                {
                    gUserDefinedFormatString = gReportPreferences.GetPrefString(kReportOutputStyleSection, kCustomerNameFormatSection, 1, 1);
                }
                // read export text control character delimiter option
                if (gReportPreferences.CountPrefEntries(kTxtExportSection, kTxtControlDelimiterCharValue) > 0)
                {
                    kScriptFileOptionDelimiter = gReportPreferences.GetPrefString(kTxtExportSection, kTxtControlDelimiterCharValue, 1, 1);
                }
                

            }
            else
            {
                // The message joins the full file name and a translated not-found text. The modern
                // style then replaces whatever style was set before.
                _object.OK(fileSpec.FullFileName + " " + TranslationLibrary.GetTranslatedString(kIniNotFoundTextID));
                gkCurrentReportStyle = gkModernReportStyle;
            }


            // generate a delimited string of General Text titles for filtering before display
            int count = _object.CountGeneralText();
            // Titles and values are added in step, so the same position in gkRoomGenTextTitles and
            // gkRoomGenTextValues refers to one general text item. A room with no general text
            // adds nothing.
            for (int i = 1; i <= count; i++)
            {
                string title = _object.GetNthGeneralTextTitle(i);
                string value = _object.GetNthGeneralTextValue(i);

                gkRoomGenTextTitles.AddItem(title);
                gkRoomGenTextValues.AddItem(value);
            }

            // get seed data for paid and outstanding values
            var propPaySeedBlock = new GenDataBlock();
            // The new block created above is replaced by the room's own block. When that is null,
            // gPropPaymentsHaveBeenRun is left unchanged.
            propPaySeedBlock = _object.GetGeneralDataBlock();
            if (propPaySeedBlock != null)
            {
                gPropPaymentsHaveBeenRun = PropPaymentsFunc.PropPay_HasPropPayBeenRun(propPaySeedBlock);
            }



            // establish the primary pricing convention
            gkPrimaryPricing = kSystem.PrimaryPricing;

            // if the primary currency is 0, then set the alternate 
            // as 1, otherwise set the alternative as 0
            if (gkPrimaryPricing == Convert.ToInt32(Fusion.Scripting.EPriceType.epPrice1))
            {
                // The alternate pricing is always the other of the two price types. For example, a
                // primary of epPrice2, or any value other than epPrice1, gives epPrice1 as the
                // alternate.
                gkAlternatePricing = Convert.ToInt32(Fusion.Scripting.EPriceType.epPrice2);
            }
            else
            {
                gkAlternatePricing = Convert.ToInt32(Fusion.Scripting.EPriceType.epPrice1);
            }

            // The result is true even when the ini file was missing.
            return true;
        }

        // Initialise the screen objects
        public static bool InitialiseScreenObjects(Room _object, LSection theSection)
        {
            // obtain the default fonts of the room to which this report relates
            // should use these rather than set new fonts, to ensure Architect brand compatibility

            gkDefaultFont = new LFont(theSection);
            // Builds five fonts from the section and styles them for the current report style,
            // then lets the ini overrides stored by InitialiseReportObjects replace family, size,
            // bold, italic and underline. The default, bold and underline fonts share the standard
            // settings and receive the same overrides, while the header and small fonts have their
            // own. If the style matches none of classic, modern or formal, no style block runs and
            // the fonts keep what their constructor gave before the overrides apply. The method
            // ends by setting the margins.
            gkBoldFont = new LFont(theSection);
            gkUnderlineFont = new LFont(theSection);
            gkHeaderFont = new LFont(theSection);
            gkSmallFont = new LFont(theSection);

            // The section's default font is gkDefaultFont itself, and that same object is styled
            // below.
            theSection.SetDefaultFont(gkDefaultFont);

            // set screen section properties
            if (gkCurrentReportStyle == gkClassicReportStyle)
            {
                // Classic settings. The bold variant differs from the default only by forcing bold
                // on, and the underline variant only by forcing underline on.
                gkDefaultFont.SetFamily(gkClassicDefaultFontType);
                gkDefaultFont.SetSize(gkClassicStandardFontSize);
                gkDefaultFont.SetBold(gkClassicStandardFontBold);
                gkDefaultFont.SetItalic(gkClassicStandardFontItalic);
                gkDefaultFont.SetUnderlined(gkClassicStandardFontUnderline);

                gkBoldFont.SetFamily(gkClassicDefaultFontType);
                gkBoldFont.SetSize(gkClassicStandardFontSize);
                gkBoldFont.SetBold(true);
                gkBoldFont.SetItalic(gkClassicStandardFontItalic);
                gkBoldFont.SetUnderlined(gkClassicStandardFontUnderline);

                gkUnderlineFont.SetFamily(gkClassicDefaultFontType);
                gkUnderlineFont.SetSize(gkClassicStandardFontSize);
                gkUnderlineFont.SetBold(gkClassicStandardFontBold);
                gkUnderlineFont.SetItalic(gkClassicStandardFontItalic);
                gkUnderlineFont.SetUnderlined(true);

                gkHeaderFont.SetFamily(gkClassicHeaderFontType);
                gkHeaderFont.SetBold(gkClassicHeaderFontBold);
                gkHeaderFont.SetItalic(gkClassicHeaderFontItalic);
                gkHeaderFont.SetUnderlined(gkClassicHeaderFontUnderline);
                gkHeaderFont.SetSize(gkClassicHeaderFontSize);

                gkSmallFont.SetFamily(gkClassicSmallFontType);
                gkSmallFont.SetSize(gkClassicSmallFontSize);
                gkSmallFont.SetBold(gkClassicSmallFontBold);
                gkSmallFont.SetItalic(gkClassicSmallFontItalic);
                gkSmallFont.SetUnderlined(gkClassicSmallFontUnderline);
            }
            else if (gkCurrentReportStyle == gkModernReportStyle)
            {
                // The modern style uses the same layout as the classic block, drawing on the
                // modern constants.
                gkDefaultFont.SetFamily(gkModernDefaultFontType);
                gkDefaultFont.SetSize(gkModernStandardFontSize);
                gkDefaultFont.SetBold(gkModernStandardFontBold);
                gkDefaultFont.SetItalic(gkModernStandardFontItalic);
                gkDefaultFont.SetUnderlined(gkModernStandardFontUnderline);

                gkBoldFont.SetFamily(gkModernDefaultFontType);
                gkBoldFont.SetSize(gkModernStandardFontSize);
                gkBoldFont.SetBold(true);
                gkBoldFont.SetItalic(gkModernStandardFontItalic);
                gkBoldFont.SetUnderlined(gkModernStandardFontUnderline);

                gkUnderlineFont.SetFamily(gkModernDefaultFontType);
                gkUnderlineFont.SetSize(gkModernStandardFontSize);
                gkUnderlineFont.SetBold(gkModernStandardFontBold);
                gkUnderlineFont.SetItalic(gkModernStandardFontItalic);
                gkUnderlineFont.SetUnderlined(true);

                gkHeaderFont.SetFamily(gkModernHeaderFontType);
                gkHeaderFont.SetSize(gkModernHeaderFontSize);
                gkHeaderFont.SetBold(gkModernHeaderFontBold);
                gkHeaderFont.SetItalic(gkModernHeaderFontItalic);
                gkHeaderFont.SetUnderlined(gkModernHeaderFontUnderline);

                gkSmallFont.SetFamily(gkModernSmallFontType);
                gkSmallFont.SetSize(gkModernSmallFontSize);
                gkSmallFont.SetBold(gkModernSmallFontBold);
                gkSmallFont.SetItalic(gkModernSmallFontItalic);
                gkSmallFont.SetUnderlined(gkModernSmallFontUnderline);

            }
            else if (gkCurrentReportStyle == gkFormalReportStyle)
            {
                // The formal style uses the same layout again, drawing on the formal constants.
                gkDefaultFont.SetFamily(gkFormalDefaultFontType);
                gkDefaultFont.SetSize(gkFormalStandardFontSize);
                gkDefaultFont.SetBold(gkFormalStandardFontBold);
                gkDefaultFont.SetItalic(gkFormalStandardFontItalic);
                gkDefaultFont.SetUnderlined(gkFormalStandardFontUnderline);

                gkBoldFont.SetFamily(gkFormalDefaultFontType);
                gkBoldFont.SetSize(gkFormalStandardFontSize);
                gkBoldFont.SetBold(true);
                gkBoldFont.SetItalic(gkFormalStandardFontItalic);
                gkBoldFont.SetUnderlined(gkFormalStandardFontUnderline);

                gkUnderlineFont.SetFamily(gkFormalDefaultFontType);
                gkUnderlineFont.SetSize(gkFormalStandardFontSize);
                gkUnderlineFont.SetBold(gkFormalStandardFontBold);
                gkUnderlineFont.SetItalic(gkFormalStandardFontItalic);
                gkUnderlineFont.SetUnderlined(true);

                gkHeaderFont.SetFamily(gkFormalHeaderFontType);
                gkHeaderFont.SetSize(gkFormalHeaderFontSize);
                gkHeaderFont.SetBold(gkFormalHeaderFontBold);
                gkHeaderFont.SetItalic(gkFormalHeaderFontItalic);
                gkHeaderFont.SetUnderlined(gkFormalHeaderFontUnderline);

                gkSmallFont.SetFamily(gkFormalSmallFontType);
                gkSmallFont.SetSize(gkFormalSmallFontSize);
                gkSmallFont.SetBold(gkFormalSmallFontBold);
                gkSmallFont.SetItalic(gkFormalSmallFontItalic);
                gkSmallFont.SetUnderlined(gkFormalSmallFontUnderline);
            }

            // check user preferences for font type overrides
            if (gReportDefaultFontType != kEmptyString)
            {
                // An empty type means no override. A standard family override is applied to all
                // three standard fonts so they share one face.
                gkDefaultFont.SetFamily(gReportDefaultFontType);
                gkBoldFont.SetFamily(gReportDefaultFontType);
                gkUnderlineFont.SetFamily(gReportDefaultFontType);
            }
            if (gReportHeaderFontType != kEmptyString)
            {
                gkHeaderFont.SetFamily(gReportHeaderFontType);
            }
            if (gReportSmallFontType != kEmptyString)
            {
                gkSmallFont.SetFamily(gReportSmallFontType);
            }


            // check user preferences for font size overrides
            if (gReportStandardFontSize != 0)
            {
                // Zero means no override. InitialiseReportObjects only stores positive sizes, so
                // any size set here is positive.
                gkDefaultFont.SetSize(gReportStandardFontSize);
                gkBoldFont.SetSize(gReportStandardFontSize);
                gkUnderlineFont.SetSize(gReportStandardFontSize);
            }
            if (gReportHeaderFontSize != 0)
            {
                gkHeaderFont.SetSize(gReportHeaderFontSize);
            }
            if (gReportSmallFontSize != 0)
            {
                gkSmallFont.SetSize(gReportSmallFontSize);
            }

            // check user preferences for font property overrides

            // standard fonts
            if (standardFontPropertiesSet > 2)
            {
                // These thresholds match the value counts stored by InitialiseReportObjects: more
                // than 2 values means bold was given, more than 3 means italic, and more than 4
                // means underline. Each override reaches all three standard fonts.
                gkDefaultFont.SetBold(gReportStandardFontBold);
                gkBoldFont.SetBold(gReportStandardFontBold);
                gkUnderlineFont.SetBold(gReportStandardFontBold);
            }
            if (standardFontPropertiesSet > 3)
            {
                gkDefaultFont.SetItalic(gReportStandardFontItalic);
                gkBoldFont.SetItalic(gReportStandardFontItalic);
                gkUnderlineFont.SetItalic(gReportStandardFontItalic);
            }
            if (standardFontPropertiesSet > 4)
            {
                gkDefaultFont.SetUnderlined(gReportStandardFontUnderline);
                gkBoldFont.SetUnderlined(gReportStandardFontUnderline);
                gkUnderlineFont.SetUnderlined(gReportStandardFontUnderline);
            }

            // header fonts
            if (headerFontPropertiesSet > 2)
            {
                // The header font uses the same thresholds with its own count.
                gkHeaderFont.SetBold(gReportHeaderFontBold);
            }
            if (headerFontPropertiesSet > 3)
            {
                gkHeaderFont.SetItalic(gReportHeaderFontItalic);
            }
            if (headerFontPropertiesSet > 4)
            {
                gkHeaderFont.SetUnderlined(gReportHeaderFontUnderline);
            }

            // small fonts
            if (smallFontPropertiesSet > 2)
            {
                // The small font uses the same thresholds with its own count.
                gkSmallFont.SetBold(gReportSmallFontBold);
            }
            if (smallFontPropertiesSet > 3)
            {
                gkSmallFont.SetItalic(gReportSmallFontItalic);
            }
            if (smallFontPropertiesSet > 4)
            {
                gkSmallFont.SetUnderlined(gReportSmallFontUnderline);
            }

            // call set up margins
            SetUpMargins(_object, theSection);

            // The result is true in every case.
            return true;
        }

        // set up page margins
        public static bool SetUpMargins(Room _object, LSection theSection)
        {
            // set page margins and page size
            theSection.SetPageMargins(gPageTopMargin, gPageLeftMargin, gPageBottomMargin, gPageRightMargin);
            // Applies the four margins first, then reads the page size left after them into
            // gPageWidth and gPageHeight through the ref parameters. Both are converted to points,
            // the unit used when margins are read from the ini file.
            theSection.GetAdjustedPageSize(ref gPageWidth, ref gPageHeight);
            gPageWidth.SetDistanceUnits(Distance.EUnit.Points);
            gPageHeight.SetDistanceUnits(Distance.EUnit.Points);

            // The result is true in every case.
            return true;
        }
    }
}
