/*
 * Builds the closing parts of a report, both as screen layout and as an exported file. The screen
 * methods fill `LTableField` grids and attach each grid to an `LSection` below the field added
 * just before it. Those parts are the proposed payments, free text blocks, the signature block and
 * the page headers and footers. `ExportMain` drives the export: `CreateExportFile` opens the file,
 * RTF header and footer setup is written first, then the report sections, then one pass per
 * catalogue reference. Results are accumulated in shared globals and local arrays, and the file is
 * closed before it is auto-opened. Every `LegacyArray` here is walked from index 1 to `Count()`
 * inclusive, so the arrays are treated as 1-based.
 */
namespace Zensania.Reports.Universal
{
    using System;
    using Fusion.Scripting;

    public static partial class UniversalReport
    {
        /// <summary>
        /// Builds a six-column payments table whose header labels are in row 1 and whose payment
        /// rows are in rows 2 onward, followed by a one-column table of free-text notes. All data
        /// comes from the `PropPaymentsFunc` global arrays. A payment entry at index c goes in row
        /// c+1, so an entry skipped for a zero percentage leaves its row index unused rather than
        /// moving later entries up. Always returns true.
        /// </summary>
        public static bool DisplayProposedPaymentsInfo(Room _object, LSection theSection)
        {
            // Must run before the counts below, because it fills the global arrays that the rest
            // of this method reads.
            PropPaymentsFunc.GetProposedPaymentsInfo(_object);
            int numProposedPaymentsFreeTextEntries =
                PropPaymentsFunc.gNotesEntries.Count();
            int numEventEntries = PropPaymentsFunc.gEventEntries.Count();
            int numDateEntries = PropPaymentsFunc.gDateEntries.Count();
            int numNativePaymentAmountEntries =
                PropPaymentsFunc.gNativePaymentEntries.Count();
            int numPaymentMethodEntries =
                PropPaymentsFunc.gPaymentTypeEntries.Count();
            int numPercentageEntries =
                PropPaymentsFunc.gPercentageEntries.Count();
            // Column numbers used as cell addresses. colD holds the amount formatted with primary
            // pricing and colC the amount formatted with alternate pricing.
            int colA = 1;
            int colB = 2;
            int colC = 3;
            int colD = 4;
            int colE = 5;
            int colF = 6;
            // Swaps the two amount columns. By default colC is 3 and colD is 4, so the alternate
            // amount sits before the primary one. With the flag set, colC becomes 4 and colD
            // becomes 3, so the primary amount comes first and the alternate follows it.
            if (gkShowAlternatAfterDefaultPrice)
            {
                colC++;
                colD--;
            }
            string eventColumnLabel = TranslationLibrary.GetTranslatedString(
                kEventLabelID);
            string pcentColumnLabel = TranslationLibrary.GetTranslatedString(
                kPercentLableID);
            string amountColumnLabel = TranslationLibrary.GetTranslatedString(
                kAmountLabelID);
            string dateColumnLabel = TranslationLibrary.GetTranslatedString(
                kDateLabelID);
            string metodColumnLabel = TranslationLibrary.GetTranslatedString(
                kMethodLabelID);
            // Six columns at full page width, marked not splittable.
            LTableField rightMostColumn = new LTableField(theSection, 6,
                gPageWidth);
            rightMostColumn.SetSplittable(false);
            // Widths sum to the page width in both branches. Dual currency uses 0.3 + 0.1 + 0.1 +
            // 0.1 + 0.2 + 0.2; for a page width of 600 that gives 180, 60, 60, 60, 120 and 120.
            // Single currency gives column A 0.4 of the page instead and zero width to colC.
            if (gkShowDualCurrencyPrices)
            {
                rightMostColumn.SetColumnWidth(colA,
                    new Distance(gPageWidth / 3.333333));
                rightMostColumn.SetColumnWidth(colB,
                    new Distance(gPageWidth / 10.0));
                rightMostColumn.SetColumnWidth(colD,
                    new Distance(gPageWidth / 10.0));
                rightMostColumn.SetColumnWidth(colC,
                    new Distance(gPageWidth / 10.0));
                rightMostColumn.SetColumnWidth(colE,
                    new Distance(gPageWidth / 5.0));
                rightMostColumn.SetColumnWidth(colF,
                    new Distance(gPageWidth / 5.0));
            }
            else
            {
                rightMostColumn.SetColumnWidth(colA,
                    new Distance(gPageWidth / 2.5));
                rightMostColumn.SetColumnWidth(colB,
                    new Distance(gPageWidth / 10.0));
                rightMostColumn.SetColumnWidth(colD,
                    new Distance(gPageWidth / 10.0));
                // A zero width hides the alternate-amount column, and no cells are written to it
                // in single-currency mode.
                rightMostColumn.SetColumnWidth(colC, new Distance(0.0));
                rightMostColumn.SetColumnWidth(colE,
                    new Distance(gPageWidth / 5.0));
                rightMostColumn.SetColumnWidth(colF,
                    new Distance(gPageWidth / 5.0));
            }
            // Header row. Both amount columns share the same translated label; the second one is
            // written only when dual currency is shown.
            rightMostColumn.SetCell(colA, 1, new LTextField(theSection,
                (string) eventColumnLabel, gkBoldFont));
            rightMostColumn.SetCell(colB, 1, new LTextField(theSection,
                (string) pcentColumnLabel, gkBoldFont));
            rightMostColumn.SetCell(colD, 1, new LTextField(theSection,
                (string) amountColumnLabel, gkBoldFont));
            rightMostColumn.SetCell(colE, 1, new LTextField(theSection,
                (string) dateColumnLabel, gkBoldFont));
            rightMostColumn.SetCell(colF, 1, new LTextField(theSection,
                (string) metodColumnLabel, gkBoldFont));
            if (gkShowDualCurrencyPrices)
            {
                rightMostColumn.SetCell(colC, 1, new LTextField(theSection,
                    (string) amountColumnLabel, gkBoldFont));
            }
            // The loop runs to the payment-method count. Each other array is guarded by its own
            // count, so a shorter array leaves its cells in that row empty.
            for (int c = 1; c <= numPaymentMethodEntries; c++)
            {
                // Entries whose percentage string converts to zero are left out of the table
                // entirely.
                if (Convert.ToInt32(PropPaymentsFunc.gPercentageEntries[c]) != 0)
                {
                    if (c <= numEventEntries)
                    {
                        rightMostColumn.SetCell(colA, c + 1,
                            new LTextField(theSection,
                            PropPaymentsFunc.gEventEntries[c]));
                    }
                    if (c <= numPercentageEntries)
                    {
                        rightMostColumn.SetCell(colB, c + 1,
                            new LTextField(theSection,
                            PropPaymentsFunc.gPercentageEntries[c]));
                    }
                    if (c <= numNativePaymentAmountEntries)
                    {
                        // The same native amount string is formatted here with primary pricing and
                        // a false flag, and below with alternate pricing and a true flag.
                        rightMostColumn.SetCell(colD, c + 1,
                            new LTextField(theSection,
                            TString.GetFormattedPriceForPriceString(
                            PropPaymentsFunc.gNativePaymentEntries[c],
                            gkPrimaryPricing, false)));
                    }
                    if (c <= numDateEntries)
                    {
                        rightMostColumn.SetCell(colE, c + 1,
                            new LTextField(theSection,
                            PropPaymentsFunc.gDateEntries[c].DateAsString(
                            Constants.kiuShortDate)));
                    }
                    if (c <= numPaymentMethodEntries)
                    {
                        rightMostColumn.SetCell(colF, c + 1,
                            new LTextField(theSection,
                            PropPaymentsFunc.gPaymentTypeEntries[c]));
                    }
                    if (gkShowDualCurrencyPrices && c <= numNativePaymentAmountEntries)
                    {
                        rightMostColumn.SetCell(colC, c + 1,
                            new LTextField(theSection,
                            TString.GetFormattedPriceForPriceString(
                            PropPaymentsFunc.gNativePaymentEntries[c],
                            gkAlternatePricing, true)));
                    }
                }
            }
            // One cell per free-text note in a single column. The table is created and added even
            // when there are no notes.
            LTableField notesTable = new LTableField(theSection, 1, gPageWidth);
            notesTable.SetSplittable(false);
            for (int nFTEntry = 1; nFTEntry <= numProposedPaymentsFreeTextEntries; nFTEntry++)
            {
                notesTable.SetCell(1, nFTEntry, new LTextField(theSection,
                    PropPaymentsFunc.gNotesEntries[nFTEntry]));
            }
            // Placed with its top-left at the bottom-left of the last field added, at offsets 0
            // and 5. The order matters: once the payments table is added it becomes the last
            // field, so the notes table is placed below it.
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                LSection.EPosition.RelTL, rightMostColumn,
                LSection.EPosition.RelBL, true, new Distance(0.0),
                new Distance(5.0));
            theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                LSection.EPosition.RelTL, notesTable, LSection.EPosition.RelBL,
                true, new Distance(0.0),
                new Distance(5.0));
            return true;
        }

        /// <summary>
        /// Renders one configured free-text file as a one-column table, one line per row, each with
        /// the given justification. The index selects an entry of `gFreeTextFileSpecs`. An index
        /// above the count, a null spec or a file with no lines adds nothing. Always returns true.
        /// </summary>
        public static bool DisplayFreeTextSection(Room _object, LSection theSection,
            int freeTextFileSpecIndex, EJustification lineJustification)
        {
            // Only an upper bound is checked: with three specs, index 3 is read and index 4 is
            // skipped silently.
            if (gFreeTextFileSpecs.Count() >= freeTextFileSpecIndex)
            {
                // The freshly created spec is replaced at once by the configured one.
                FileSpec txtFileSpec = new FileSpec();
                txtFileSpec = gFreeTextFileSpecs[freeTextFileSpecIndex];
                if (txtFileSpec != null)
                {
                    LegacyArray<string> txtArrLines = new LegacyArray<string>();
                    txtArrLines = GetLinesFromFile(txtFileSpec);
                    int txtLineCount = txtArrLines.Count();
                    // An empty file adds no table, so the next field is placed relative to
                    // whatever was last added before this call.
                    if (txtLineCount > 0)
                    {
                        LTableField txtTable = new LTableField(theSection, 1,
                            gPageWidth);
                        for (int txtLine = 1; txtLine <= txtLineCount; txtLine++)
                        {
                            LTextField txt = new LTextField(theSection,
                                txtArrLines[txtLine]);
                            txt.SetJustification(lineJustification);
                            txtTable.SetCell(1, txtLine, txt);
                        }
                        // Added below the previous field with the same 0 and 5 offsets used by the
                        // payments tables.
                        theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                            LSection.EPosition.RelTL, txtTable,
                            LSection.EPosition.RelBL, true,
                            new Distance(0.0),
                            new Distance(5.0));
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds a signature block whose layout depends on the current report style. Classic and
        /// formal styles get dotted text lines; the modern style gets three labelled empty boxes.
        /// Any other style adds nothing. Every label is translated first. Always returns true.
        /// </summary>
        public static bool DisplayClientSignature(Room _object, LSection theSection)
        {
            string clientSignature = TranslationLibrary.GetTranslatedString(
                kClientSignatureStringID);
            string dateOfSignature = TranslationLibrary.GetTranslatedString(
                kDateOfSignatureStringID);
            string companySignature = TranslationLibrary.GetTranslatedString(
                kCompanySignatureStringID);
            if (gkCurrentReportStyle == gkClassicReportStyle
                || gkCurrentReportStyle == gkFormalReportStyle)
            {
                // Two columns: client signature in column 1 and company signature in column 2,
                // both in row 1. The date goes in column 1 of row 40, and rows 2 to 39 are not
                // set.
                LTableField signatureTable = new LTableField(theSection, 2,
                    gPageWidth);
                signatureTable.SetSplittable(false);
                // Padding string built from "." with a count of 50. It is appended to each label
                // to give a line to write on.
                string dotPaddingStr = TString.CreateFromChar(".", 50);
                clientSignature = clientSignature + dotPaddingStr;
                dateOfSignature = dateOfSignature + dotPaddingStr;
                companySignature = companySignature + dotPaddingStr;
                LTextField clientSignField = new LTextField(theSection,
                    (string) clientSignature);
                LTextField dateSignField = new LTextField(theSection,
                    (string) dateOfSignature);
                LTextField companySignField = new LTextField(theSection,
                    (string) companySignature);
                clientSignField.SetJustification(EJustification.Left);
                dateSignField.SetJustification(EJustification.Left);
                companySignField.SetJustification(EJustification.Left);
                signatureTable.SetCell(1, 1, clientSignField);
                signatureTable.SetCell(2, 1, companySignField);
                signatureTable.SetCell(1, 40, dateSignField);
                // A vertical offset of 20 rather than 5 gives the signature block more space above
                // it.
                theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                    LSection.EPosition.RelTL, signatureTable,
                    LSection.EPosition.RelBL, true,
                    new Distance(0.0),
                    new Distance(20.0));
            }
            else if (gkCurrentReportStyle == gkModernReportStyle)
            {
                // Three columns, labels centred in row 1 and boxes in row 2, in the order client,
                // date, company.
                LTableField signatureTable = new LTableField(theSection, 3,
                    gPageWidth);
                signatureTable.SetSplittable(false);
                // Both box sizes are derived from the page width, not the page height. For a page
                // width of 600, each box is 150 wide and 100 high.
                Distance tableSigWidth = new Distance(gPageWidth / Convert.ToDouble(
                    4));
                Distance tableSigHeight = new Distance(gPageWidth / Convert.ToDouble(
                    6));
                LTextField clientSignField = new LTextField(theSection,
                    (string) clientSignature);
                LTextField dateSignField = new LTextField(theSection,
                    (string) dateOfSignature);
                LTextField companySignField = new LTextField(theSection,
                    (string) companySignature);
                clientSignField.SetJustification(EJustification.Centre);
                dateSignField.SetJustification(EJustification.Centre);
                companySignField.SetJustification(EJustification.Centre);
                LBoxField tableSigClientBox = new LBoxField(theSection, tableSigWidth,
                    tableSigHeight);
                LBoxField tableSigDateBox = new LBoxField(theSection, tableSigWidth,
                    tableSigHeight);
                LBoxField tableSigCompanyBox = new LBoxField(theSection,
                    tableSigWidth, tableSigHeight);
                signatureTable.SetCell(1, 1, clientSignField);
                signatureTable.SetCell(2, 1, dateSignField);
                signatureTable.SetCell(3, 1, companySignField);
                signatureTable.SetCell(1, 2, tableSigClientBox);
                signatureTable.SetCell(2, 2, tableSigDateBox);
                signatureTable.SetCell(3, 2, tableSigCompanyBox);
                theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded),
                    LSection.EPosition.RelTL, signatureTable,
                    LSection.EPosition.RelBL, true,
                    new Distance(0.0),
                    new Distance(20.0));
            }
            return true;
        }

        /// <summary>
        /// Builds page header and footer tables from the "ReportHeaderFooter" preference section.
        /// Each value of the header or footer entry becomes its own one-column table.
        /// `SetHeaderDataToSection` and `SetFooterDataToSection` then use the first table as the
        /// default and the second as the table for page 1. Header and footer are handled
        /// independently, and either is skipped when its entry is absent. Always returns true.
        /// </summary>
        public static bool DisplayPageHeaderFooters(Room _object, LSection theSection)
        {
            LegacyArray<LTableField> theHeaderTables =
                new LegacyArray<LTableField>();
            LegacyArray<LTableField> theFooterTables =
                new LegacyArray<LTableField>();
            // These literals are the preference lookup keys as written. Changing any spelling
            // changes which preference entries are read.
            string theHeaderFooterSection = "ReportHeaderFooter";
            string theHeaderSection = "ReportPageHeader";
            string theFooterSection = "ReportPageFooter";
            string theHeaderJustificationSection = "ReportPageHeaderJustifcation";
            string theFooterJustificationSection = "ReportPageFooterJustifcation";
            if (gReportPreferences.CountPrefEntries(theHeaderFooterSection,
                    theHeaderSection) > 0)
            {
                // A single justification applies to every header table. It falls back to left when
                // none is configured.
                EJustification theHeaderJust = GetReportHeaderFooterJust(
                    gReportPreferences, theHeaderFooterSection,
                    theHeaderJustificationSection);
                // Number of values on the first occurrence of the header entry. Each value index
                // is treated as one table.
                int numLinesInHeaderData = gReportPreferences.CountPrefValues(
                    theHeaderFooterSection, theHeaderSection, 1);
                for (int theHeaderDataIndex = 1; theHeaderDataIndex <=
                    numLinesInHeaderData; theHeaderDataIndex++)
                {
                    LTableField theHeaderTable = new LTableField(theSection, 1,
                        gPageWidth);
                    LegacyArray<string> theTempHeaderData = new LegacyArray<string>();
                    // Thanks to `&&`, a table is filled only when data was found, and it is kept
                    // only when it received at least one line. Kept tables are packed with no
                    // gaps: if value 1 yields nothing, value 2's table becomes the default header.
                    if (GetHeaderFooterData(gReportPreferences,
                            ref theTempHeaderData, theHeaderFooterSection, theHeaderSection,
                            theHeaderDataIndex) && SetHeaderFooterDataToTable(
                            theHeaderTable, theSection, theTempHeaderData, theHeaderJust))
                    {
                        theHeaderTables.AddItem(theHeaderTable);
                    }
                }
                // Called even when no tables were kept; in that case it leaves the section
                // untouched.
                SetHeaderDataToSection(theSection, theHeaderTables);
            }
            if (gReportPreferences.CountPrefEntries(theHeaderFooterSection,
                    theFooterSection) > 0)
            {
                EJustification theFooterJust = GetReportHeaderFooterJust(
                    gReportPreferences, theHeaderFooterSection,
                    theFooterJustificationSection);
                int numLinesInFooterData = gReportPreferences.CountPrefValues(
                    theHeaderFooterSection, theFooterSection, 1);
                for (int theFooterDataIndex = 1; theFooterDataIndex <=
                    numLinesInFooterData; theFooterDataIndex++)
                {
                    LTableField theFooterTable = new LTableField(theSection, 1,
                        gPageWidth);
                    LegacyArray<string> theTempFooterData = new LegacyArray<string>();
                    if (GetHeaderFooterData(gReportPreferences,
                            ref theTempFooterData, theHeaderFooterSection,
                            theFooterSection, theFooterDataIndex) &&
                        SetHeaderFooterDataToTable(theFooterTable, theSection,
                            theTempFooterData, theFooterJust))
                    {
                        theFooterTables.AddItem(theFooterTable);
                    }
                }
                SetFooterDataToSection(theSection, theFooterTables);
            }
            return true;
        }

        /// <summary>
        /// Reads the first value of the given entry and maps it to a justification by comparing it
        /// with the left, right and centre constants in that order. A missing entry, or a value
        /// matching none of them, gives `Left`.
        /// </summary>
        public static EJustification GetReportHeaderFooterJust(PrefList _object,
            string justificationSection, string justificationEntry)
        {
            EJustification theJust = EJustification.Left;
            if (_object.CountPrefEntries(justificationSection, justificationEntry) > 0)
            {
                string temp = _object.GetPrefString(justificationSection,
                    justificationEntry, 1, 1);
                if (TString.CompareStrings(temp, gkLeftAlign))
                {
                    theJust = EJustification.Left;
                }
                else if (TString.CompareStrings(temp, gkRightAlign))
                {
                    theJust = EJustification.Right;
                }
                else if (TString.CompareStrings(temp, gkCentreAlign))
                {
                    theJust = EJustification.Centre;
                }
            }
            return theJust;
        }

        /// <summary>
        /// A header or footer value may name a file or hold literal text. When the value resolves
        /// to a `FileSpec` that exists, the array is replaced by the file's lines. Otherwise the
        /// value as a string is appended as one line. Returns false, leaving the array unchanged,
        /// only when there is no usable file and the string is null or empty.
        /// </summary>
        public static bool GetHeaderFooterData(PrefList _object,
            ref LegacyArray<string> VARheaderFooterData, string headerFooterSection,
            string headerFooterEntry, int headerFooterDataIndex)
        {
            bool gotFooterData = false;
            FileSpec headerFooterFile = _object.GetPrefFileSpec(headerFooterSection,
                headerFooterEntry, headerFooterDataIndex, 1);
            if (headerFooterFile != null && headerFooterFile.FileExists())
            {
                // Assigning here replaces the caller's array. This branch returns true even if the
                // file has no lines.
                VARheaderFooterData = GetLinesFromFile(headerFooterFile);
                gotFooterData = true;
            }
            else
            {
                string headerFooterStr = _object.GetPrefString(headerFooterSection,
                    headerFooterEntry, headerFooterDataIndex, 1);
                if (!string.IsNullOrEmpty(headerFooterStr))
                {
                    // `AddItem` appends, so anything already in the caller's array stays ahead of
                    // this line.
                    VARheaderFooterData.AddItem((string) headerFooterStr);
                    gotFooterData = true;
                }
            }
            return gotFooterData;
        }

        /// <summary>
        /// Puts each line in its own row of column 1 as an `LPageDetailsField`, after passing it
        /// through `ProcessPageInformation`, and applies the given justification. Returns true only
        /// when at least one line was written. Empty data returns false, which makes
        /// `DisplayPageHeaderFooters` drop the table.
        /// </summary>
        public static bool SetHeaderFooterDataToTable(LTableField _object,
            LSection theSection, LegacyArray<string> headerFooterData,
            EJustification headerFooterJustification)
        {
            bool success = false;
            int noOfLinesOfTxt = headerFooterData.Count();
            for (int nLn = 1; nLn <= noOfLinesOfTxt; nLn++)
            {
                string currentLine = headerFooterData[nLn];
                currentLine = ProcessPageInformation(currentLine);
                LPageDetailsField headerFooterField = new LPageDetailsField(theSection,
                    currentLine);
                headerFooterField.SetJustification(headerFooterJustification);
                _object.SetCell(1, nLn, headerFooterField);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Rewrites every line in place through `RemovePageInformation`. The export path uses this
        /// where the screen path uses `ProcessPageInformation`. Returns true when there was at
        /// least one line.
        /// </summary>
        public static bool RemovePageDataFromHeaderFooter(LegacyFile _object,
            ref LegacyArray<string> VARheaderFooterData)
        {
            bool success = false;
            int numOfFooterLines = VARheaderFooterData.Count();
            for (int nLn = 1; nLn <= numOfFooterLines; nLn++)
            {
                VARheaderFooterData[nLn] = RemovePageInformation(VARheaderFooterData[
                    nLn]);
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Table 1 becomes the default header for every page, and table 2, if present, is set for
        /// page 1 only. Any further tables are ignored. Returns false, with the section unchanged,
        /// when the list is empty.
        /// </summary>
        public static bool SetHeaderDataToSection(LSection _object,
            LegacyArray<LTableField> headerTables)
        {
            bool success = false;
            if (headerTables.Count() > 0)
            {
                _object.SetDefaultHeaderTable(headerTables[1]);
                success = true;
                if (headerTables.Count() > 1)
                {
                    _object.SetHeaderTableForPage(1, headerTables[2]);
                }
            }
            return success;
        }

        /// <summary>
        /// Same rule for footers: table 1 is the default, table 2 is used for page 1, and the rest
        /// are ignored.
        /// </summary>
        public static bool SetFooterDataToSection(LSection _object,
            LegacyArray<LTableField> footerTables)
        {
            bool success = false;
            if (footerTables.Count() > 0)
            {
                _object.SetDefaultFooterTable(footerTables[1]);
                success = true;
                if (footerTables.Count() > 1)
                {
                    _object.SetFooterTableForPage(1, footerTables[2]);
                }
            }
            return success;
        }

        /// <summary>
        /// Writes the whole report to a new export file. The fixed order is header, customer and
        /// dealer details, one pass per catalogue reference, VAT note, totals, payments and
        /// signature. Free-text blocks sit between these sections. In order mode the header,
        /// customer and dealer parts are written again for each selected reference instead of once.
        /// If the file cannot be created or the save prompt is cancelled, nothing is written. The
        /// method returns true in every case.
        /// </summary>
        public static bool ExportMain(Room _object, string reportName)
        {
            LegacyFile theExportFile = new LegacyFile();
            string theFilename = "";
            string theDirectory = "";
            // The name and directory filled in here are reused for `AutoOpen` once the file is
            // closed.
            if (CreateExportFile(_object, ref theExportFile, ref theFilename,
                    ref theDirectory, reportName) && theExportFile != null)
            {
                // RTF setup must come before any content, so the header and footer definitions and
                // export objects are written at the start of the file.
                if (gExportTypeRTF)
                {
                    ExportPageHeaderFooters(_object, theExportFile);
                    InitialiseExportObjects(_object, theExportFile);
                }
                // Outside order mode the front matter is written once here; in order mode it is
                // written inside the catalogue loop.
                if (gOrder == false)
                {
                    ExportHeaderSection(_object, theExportFile);
                    if (CF_ShowFreeText)
                    {
                        ExportFreeTextSection(_object, theExportFile,
                            gkFreeTextHeaderToCustomer, EJustification.Left);
                    }
                    if (CF_ShowCustomerDetails)
                    {
                        ExportCustomerDetails(_object, theExportFile);
                    }
                    if (CF_ShowFreeText)
                    {
                        ExportFreeTextSection(_object, theExportFile,
                            gkFreeTextCustomerToStyle, EJustification.Left);
                    }
                    if (CF_ShowDealerDetails)
                    {
                        ExportDealerDetails(_object, theExportFile);
                    }
                }
                LegacyArray<CatRef> catRefsInRoom = new LegacyArray<CatRef>();
                // Everything below, including totals, payments and signature, is written only when
                // room references can be read. This holds even in order mode, where the loop uses
                // the dialog's selection instead.
                if (Categories.GetRoomCatRefs(_object, ref catRefsInRoom))
                {
                    int numCatRefs = catRefsInRoom.Count();
                    if (gOrder)
                    {
                        // In order mode the loop count comes from the selected references, and the
                        // room list supplies only the success check above.
                        numCatRefs = DialogueInterfaces.gDialog_SelectedCatRefs.Count();
                    }
                    if (numCatRefs > 0)
                    {
                        // These accumulators collect results from every reference for the totals
                        // section: the VAT rates, the matching VAT totals, one preference list per
                        // reference that had preferences, and manufacturer names.
                        LegacyArray<double> vatsOfCatRefs = new LegacyArray<double>();
                        LegacyArray<int> vatTotalsOfCatRefs = new LegacyArray<int>();
                        LegacyArray<PrefList> repCatsSummaryPrefList =
                            new LegacyArray<PrefList>();
                        PrefList itemPrefs = new PrefList();
                        // Manufacturer state is set up once for the whole loop, while category
                        // state is reset at the start of every reference.
                        Categories.InitialiseManufacturers(_object, numCatRefs,
                            gkNumberOfReportCategories);
                        for (int nCat = 1; nCat <= numCatRefs; nCat++)
                        {
                            Categories.InitialiseCategories(_object,
                                gkNumberOfReportCategories);
                            CatRef targetCatRef = default(CatRef);
                            if (gOrder)
                            {
                                targetCatRef = DialogueInterfaces.gDialog_SelectedCatRefs[
                                    nCat];
                                // The shared current reference is updated only in order mode.
                                gcurrentCatRef = targetCatRef;
                            }
                            else
                            {
                                targetCatRef = catRefsInRoom[nCat];
                            }
                            // A null reference is skipped completely, but later references keep
                            // their own `nCat` value, so the manufacturer slot for the skipped
                            // index is left unset.
                            if (targetCatRef != null)
                            {
                                T2DArray.AddStringItem(itemPrefs,
                                    Categories.GetManfNameWithOverride(_object,
                                        targetCatRef), 1, nCat);
                                // The shared VAT rates are replaced for this reference, and the
                                // totals are zeroed at the same length. The pair therefore
                                // describes only this reference when it is appended at the end of
                                // the pass.
                                Categories.gCatVatRates = GetVatValues(targetCatRef);
                                TSystem.InitialiseArray<int>(
                                    Categories.gCatVatTotals, 0,
                                    Categories.gCatVatRates.Count());
                                if (gOrder)
                                {
                                    // In RTF order mode each reference after index 1 starts on a
                                    // new page, followed by its own header block.
                                    if (nCat != 1 && gExportTypeRTF)
                                    {
                                        RTFLibrary.RTFPageBreak(theExportFile);
                                    }
                                    ExportHeaderSection(_object, theExportFile);
                                    if (CF_ShowFreeText)
                                    {
                                        ExportFreeTextSection(_object, theExportFile,
                                            gkFreeTextHeaderToCustomer,
                                            EJustification.Left);
                                    }
                                    if (CF_ShowCustomerDetails)
                                    {
                                        ExportCustomerDetails(_object, theExportFile);
                                    }
                                    if (CF_ShowFreeText)
                                    {
                                        ExportFreeTextSection(_object, theExportFile,
                                            gkFreeTextCustomerToStyle,
                                            EJustification.Left);
                                    }
                                    if (CF_ShowDealerDetails)
                                    {
                                        ExportDealerDetails(_object, theExportFile);
                                    }
                                }
                                if (CF_ShowRangeDetails)
                                {
                                    ExportDLTInformationRoom(_object, theExportFile,
                                        targetCatRef);
                                }
                                if (CF_ShowFreeText)
                                {
                                    ExportFreeTextSection(_object, theExportFile,
                                        gkFreeTextStyleToUnitList, EJustification.Left);
                                }
                                // Unit lists and the manufacturer subtotal are written only when
                                // this reference has preferences. The VAT arrays are appended
                                // either way.
                                PrefList allCatPrefs = new PrefList();
                                if (Categories.GetPrefsForCatRef(_object, targetCatRef,
                                        ref allCatPrefs))
                                {
                                    repCatsSummaryPrefList.AddItem(allCatPrefs);
                                    // Visits every report category slot. A slot is exported only
                                    // when the exclusion check passes and the slot is not the
                                    // global category section.
                                    for (int nCatVal = 1; nCatVal <= gkNumberOfReportCategories;
                                        nCatVal++)
                                    {
                                        string validName =
                                            Categories.GetSectionNameForIntEntryValue(
                                                allCatPrefs, Categories.gkReportCategoryEntry,
                                                1, nCatVal, 1);
                                        if (Categories.CheckReportCategoryExclusion(_object,
                                                validName, allCatPrefs, CF_ReportType) &&
                                            !(validName == Categories.gkCategoryGlobalSection))
                                        {
                                            LegacyArray<RoomObj> catRoomObjs =
                                                new LegacyArray<RoomObj>();
                                            // Columns are built and units exported only when this
                                            // call returns true for the category.
                                            if (Categories.GetRoomObjsOnReportCategory(
                                                    _object, ref catRoomObjs, nCatVal, targetCatRef,
                                                    nCat, gkUnitListGroupByLinks,
                                                    gkUnitListShowSubsFromManfs))
                                            {
                                                LegacyArray<string> typeTitlesOfCols =
                                                    new LegacyArray<string>();
                                                LegacyArray<string> catPropNamesOfCols =
                                                    new LegacyArray<string>();
                                                LegacyArray<Distance> widthsOfCols =
                                                    new LegacyArray<Distance>();
                                                // Fills three parallel arrays (column titles,
                                                // property names and widths) and returns the column
                                                // count used by the unit export.
                                                int numCols = Categories.GetColumnsBasedOnCategory(
                                                    _object, allCatPrefs, validName,
                                                    ref typeTitlesOfCols, ref catPropNamesOfCols,
                                                    ref widthsOfCols, CF_TradePrices, CF_ShowProfit,
                                                    gkShowDualCurrencyPrices,
                                                    gkShowAlternatAfterDefaultPrice);
                                                // Both price-column adjustments run on the title and
                                                // property arrays before the units are written, so
                                                // the export sees the adjusted columns.
                                                ShowTaxTypeOnPriceCol(_object,
                                                    typeTitlesOfCols, catPropNamesOfCols);
                                                ShowCurrencyTypeOnPriceCol(_object,
                                                    typeTitlesOfCols, catPropNamesOfCols);
                                                ExportUnitInformation(_object, theExportFile,
                                                    catRoomObjs, targetCatRef, numCols, validName,
                                                    nCatVal, typeTitlesOfCols, catPropNamesOfCols,
                                                    widthsOfCols);
                                            }
                                        }
                                    }
                                    if (Categories.GetDisplayManufacturerSubTotal(_object,
                                            targetCatRef, CF_ShowManufacturerSubTotals))
                                    {
                                        ExportManfSubTotalSection(_object, theExportFile, nCat,
                                            targetCatRef);
                                    }
                                }
                                // Appended per reference, so the totals section receives every
                                // reference's rates followed by its matching totals, in loop
                                // order.
                                TSystem.AppendArray<double>(vatsOfCatRefs,
                                    Categories.gCatVatRates);
                                TSystem.AppendArray<int>(vatTotalsOfCatRefs,
                                    Categories.gCatVatTotals);
                            }
                        }
                        // The non-VAT note needs both the marking constant and the shared flag
                        // recording that non-VAT items were found.
                        if (gkMarkNonVatUnitsInUnitList && gHasNonVatItems)
                        {
                            ExportVatMessage(_object, theExportFile);
                        }
                        if (CF_ShowFreeText)
                        {
                            ExportFreeTextSection(_object, theExportFile,
                                gkFreeTextUnitListToTotal, EJustification.Left);
                        }
                        if (CF_ShowTotals)
                        {
                            ExportTotalsSection(_object, theExportFile, catRefsInRoom,
                                repCatsSummaryPrefList, itemPrefs, vatsOfCatRefs,
                                vatTotalsOfCatRefs);
                        }
                    }
                    // From here on, sections are written whenever room references were read, even
                    // if the count was zero.
                    if (CF_ShowFreeText)
                    {
                        ExportFreeTextSection(_object, theExportFile,
                            gkFreeTextTotalToPayment, EJustification.Left);
                    }
                    // Proposed payments are written only if the payments calculation has already
                    // been run.
                    if (CF_ShowProposedPayments && gPropPaymentsHaveBeenRun)
                    {
                        ExportProposedPaymentsInfo(_object, theExportFile);
                    }
                    if (CF_ShowFreeText)
                    {
                        ExportFreeTextSection(_object, theExportFile,
                            gkFreeTextPaymentToSignature, EJustification.Centre);
                    }
                    // Both the override constant and the report flag must be set.
                    if (gkShowClientSignatureOverride && CF_ShowClientSignature)
                    {
                        ExportClientSignature(_object, theExportFile);
                    }
                }
                // The RTF closing commands must be written before the file is closed.
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFFooterCmds(theExportFile);
                }
                theExportFile.CloseFile();
                AutoOpen(_object, theFilename, theDirectory);
            }
            return true;
        }

        /// <summary>
        /// Builds the export file path from the report name and export type, puts it in the user
        /// documents folder, and opens it for writing. With prompting on, success requires OK from
        /// the save dialog, and the name and directory are re-read because the user may have
        /// changed them. Without prompting, an existing file is removed first. The final result is
        /// whatever `NewFile` returns.
        /// </summary>
        public static bool CreateExportFile(Room _object, ref LegacyFile VARtheFile,
            ref string VARfileName, ref string VARtheDirectory, string reportName)
        {
            bool success = false;
            FileSpec theFile = new FileSpec();
            // Also fills `VARfileName`, which the `GetDetails` calls below then overwrite from the
            // spec.
            theFile = TSystem.CreateFileSpecFromScriptName(ref VARfileName,
                CF_ExportType, reportName);
            TFilePath.SetFileSpecUserDocFolder(theFile);
            if (gkPromptForExportFile)
            {
                // Any prompt result other than OK leaves success false, so no file is opened.
                if (theFile.SaveFilePrompt(gkSavePromptText) == Convert.ToInt32(
                        Constants.kOk))
                {
                    success = true;
                    theFile.GetDetails(ref VARfileName, "",
                        ref VARtheDirectory);
                }
            }
            else
            {
                if (theFile.FileExists())
                {
                    theFile.Remove();
                }
                success = true;
                theFile.GetDetails(ref VARfileName, "",
                    ref VARtheDirectory);
            }
            if (success)
            {
                // Opened only when a path was settled. A failure here still makes `ExportMain`
                // skip the export.
                success = VARtheFile.NewFile(theFile.ToString());
            }
            return success;
        }

        /// <summary>
        /// Export counterpart of `DisplayPageHeaderFooters`, reading the same preference keys.
        /// Value 1 of each entry fills the default header or footer, and value 2 fills the
        /// first-page one, matching the screen mapping of table 1 to the default and table 2 to
        /// page 1. Arrays with no configured value stay empty and are still passed to the RTF
        /// writer. Always returns true.
        /// </summary>
        public static bool ExportPageHeaderFooters(Room _object, LegacyFile exportFile)
        {
            string theHeaderFooterSection = "ReportHeaderFooter";
            string theHeaderSection = "ReportPageHeader";
            string theFooterSection = "ReportPageFooter";
            string theHeaderJustificationSection = "ReportPageHeaderJustifcation";
            string theFooterJustificationSection = "ReportPageFooterJustifcation";
            LegacyArray<string> default_Header = new LegacyArray<string>();
            LegacyArray<string> first_Header = new LegacyArray<string>();
            LegacyArray<string> default_Footer = new LegacyArray<string>();
            LegacyArray<string> first_Footer = new LegacyArray<string>();
            if (gReportPreferences.CountPrefEntries(theHeaderFooterSection,
                    theHeaderSection) > 0)
            {
                // The justification is looked up, but its result is not kept.
                GetReportHeaderFooterJust(
                    gReportPreferences, theHeaderFooterSection,
                    theHeaderJustificationSection);
                int numLinesInHeaderData = gReportPreferences.CountPrefValues(
                    theHeaderFooterSection, theHeaderSection, 1);
                // Only values 1 and 2 are read; any further values are ignored.
                if (numLinesInHeaderData > 0)
                {
                    GetHeaderFooterData(gReportPreferences, ref default_Header,
                        theHeaderFooterSection, theHeaderSection, 1);
                    if (numLinesInHeaderData > 1)
                    {
                        GetHeaderFooterData(gReportPreferences, ref first_Header,
                            theHeaderFooterSection, theHeaderSection, 2);
                    }
                }
            }
            if (gReportPreferences.CountPrefEntries(theHeaderFooterSection,
                    theFooterSection) > 0)
            {
                GetReportHeaderFooterJust(
                    gReportPreferences, theHeaderFooterSection,
                    theFooterJustificationSection);
                int numLinesInFooterData = gReportPreferences.CountPrefValues(
                    theHeaderFooterSection, theFooterSection, 1);
                if (numLinesInFooterData > 0)
                {
                    GetHeaderFooterData(gReportPreferences, ref default_Footer,
                        theHeaderFooterSection, theFooterSection, 1);
                    if (numLinesInFooterData > 1)
                    {
                        GetHeaderFooterData(gReportPreferences, ref first_Footer,
                            theHeaderFooterSection, theFooterSection, 2);
                    }
                }
            }
            // Every array is rewritten in place before being handed to the RTF writer, empty ones
            // included.
            RemovePageDataFromHeaderFooter(exportFile, ref first_Header);
            RemovePageDataFromHeaderFooter(exportFile, ref first_Footer);
            RemovePageDataFromHeaderFooter(exportFile, ref default_Header);
            RemovePageDataFromHeaderFooter(exportFile, ref default_Footer);
            // The argument order is first-page header, first-page footer, default header, default
            // footer.
            RTFLibrary.DefaultRtfWithHeaderFooter(exportFile, first_Header,
                first_Footer, default_Header, default_Footer);
            return true;
        }
    }
}
