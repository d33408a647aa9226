/*
 * Writes the opening section of a report to an export file as RTF or plain text: font setup, the
 * report title, a four-column block of manufacturer, customer, address, phone and general-text
 * rows, dealer details and catalogue DLT information. Each row is built as a LegacyArray<string>
 * of label/value cells taken from the Room. It is then written either through RTFLibrary.CreateRow
 * after gDefaultFont is applied, or through TXTLibrary.TXTCreateRow with gkExportDelimChar. The
 * static flags gExportTypeRTF and gExportTypeTXT choose the writer in every method, and the RTF
 * paths read the font globals that InitialiseExportObjects assigns.
 */
using Fusion.Scripting;
using System;
using System.Linq;

namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        #region Methods

        /// <summary>
        /// Creates the six report fonts for the current report style and stores them in the static
        /// globals gDefaultFont, gBoldFont, gItalicFont, gUnderlineFont, gHeaderFont and
        /// gSmallFont, which the RTF paths of the export methods below read. The branch depends
        /// only on gkCurrentReportStyle, not on the export type, so fonts are created against
        /// exportFile for TXT output too. If the style matches none of Classic, Modern or Formal,
        /// no font is assigned and the globals keep what they held before. The method returns true
        /// in every case.
        /// </summary>
        public static bool InitialiseExportObjects(Room _object, LegacyFile exportFile)
        {
            // Wrapper function to initialise all the export objects, i.e. Fonts boldfont, etc.
            // As well as the styles for the document, depending on the output type

            if (gkCurrentReportStyle == gkClassicReportStyle)
            {
                // Initialise Fonts
                // If you have changed any colours through the screen, or either of the output fonts, use those instead
                // else use the ones from the global variables
                if (gReportDefaultFontType != kEmptyString)
                {
                    // A non-empty gReportDefaultFontType overrides the style's own default
                    // typeface. The three flags follow the pattern these four calls show: the
                    // first is set for the bold font, the second for italic and the third for
                    // underline.
                    gDefaultFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkClassicStandardFontSize, false, false, false);
                    // The plain font is registered as the document default straight after it is
                    // created, before the variants are built from the same typeface and size.
                    RTFLibrary.RTFSetDefaultFont(exportFile, gDefaultFont);
                    gBoldFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkClassicStandardFontSize, true, false, false);
                    gItalicFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkClassicStandardFontSize, false, true, false);
                    gUnderlineFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkClassicStandardFontSize, false, false, true);
                }
                else
                {
                    gDefaultFont = RTFLibrary.RTFNewFont(exportFile, gkClassicDefaultFontType, gkClassicStandardFontSize, false, false, false);
                    RTFLibrary.RTFSetDefaultFont(exportFile, gDefaultFont);
                    gBoldFont = RTFLibrary.RTFNewFont(exportFile, gkClassicDefaultFontType, gkClassicStandardFontSize, true, false, false);
                    gItalicFont = RTFLibrary.RTFNewFont(exportFile, gkClassicDefaultFontType, gkClassicStandardFontSize, false, true, false);
                    gUnderlineFont = RTFLibrary.RTFNewFont(exportFile, gkClassicDefaultFontType, gkClassicStandardFontSize, false, false, true);
                }

                if (gReportHeaderFontType != kEmptyString)
                {
                    // A custom header typeface is sized with gkClassicStandardFontSize, while the
                    // fallback below uses gkClassicHeaderFontSize; both are created bold and
                    // underlined in this style.
                    gHeaderFont = RTFLibrary.RTFNewFont(exportFile, gReportHeaderFontType, gkClassicStandardFontSize, true, false, true);
                }
                else
                {
                    gHeaderFont = RTFLibrary.RTFNewFont(exportFile, gkClassicHeaderFontType, gkClassicHeaderFontSize, true, false, true);
                }

                if (gReportSmallFontType != kEmptyString)
                {
                    // The small font takes no style flags and uses gkClassicSmallFontSize
                    // whichever typeface is chosen.
                    gSmallFont = RTFLibrary.RTFNewFont(exportFile, gReportSmallFontType, gkClassicSmallFontSize, false, false, false);
                }
                else
                {
                    gSmallFont = RTFLibrary.RTFNewFont(exportFile, gkClassicSmallFontType, gkClassicSmallFontSize, false, false, false);
                }
            }
            else if (gkCurrentReportStyle == gkModernReportStyle)  // Modern
            {
                // Initialise Fonts
                // If you have changed any colours through the screen, or either of the output fonts, use those instead
                // else use the ones from the global variables
                if (gReportDefaultFontType != kEmptyString)
                {
                    // In the Modern style the second flag is set on all four body fonts, so
                    // gDefaultFont and gItalicFont are created with identical arguments, and
                    // gBoldFont and gUnderlineFont each differ from them by one more flag.
                    gDefaultFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkModernStandardFontSize, false, true, false);
                    RTFLibrary.RTFSetDefaultFont(exportFile, gDefaultFont);
                    gBoldFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkModernStandardFontSize, true, true, false);
                    gItalicFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkModernStandardFontSize, false, true, false);
                    gUnderlineFont = RTFLibrary.RTFNewFont(exportFile, gReportDefaultFontType, gkModernStandardFontSize, false, true, true);
                }
                else
                {
                    gDefaultFont = RTFLibrary.RTFNewFont(exportFile, gkModernDefaultFontType, gkModernStandardFontSize, false, true, false);
                    RTFLibrary.RTFSetDefaultFont(exportFile, gDefaultFont);
                    gBoldFont = RTFLibrary.RTFNewFont(exportFile, gkModernDefaultFontType, gkModernStandardFontSize, true, true, false);
                    gItalicFont = RTFLibrary.RTFNewFont(exportFile, gkModernDefaultFontType, gkModernStandardFontSize, false, true, false);
                    gUnderlineFont = RTFLibrary.RTFNewFont(exportFile, gkModernDefaultFontType, gkModernStandardFontSize, false, true, true);
                }

                if (gReportHeaderFontType != kEmptyString)
                {
                    // Modern headers are bold only, without the underline flag the Classic header
                    // sets, and a custom header typeface keeps gkModernHeaderFontSize.
                    gHeaderFont = RTFLibrary.RTFNewFont(exportFile, gReportHeaderFontType, gkModernHeaderFontSize, true, false, false);
                }
                else
                {
                    gHeaderFont = RTFLibrary.RTFNewFont(exportFile, gkModernHeaderFontType, gkModernHeaderFontSize, true, false, false);
                }

                if (gReportSmallFontType != kEmptyString)
                {
                    gSmallFont = RTFLibrary.RTFNewFont(exportFile, gReportSmallFontType, gkModernSmallFontSize, false, false, false);
                }
                else
                {
                    gSmallFont = RTFLibrary.RTFNewFont(exportFile, gkModernSmallFontType, gkModernSmallFontSize, false, false, false);
                }
            }
            else if (gkCurrentReportStyle == gkFormalReportStyle)  // Formal, with its fonts as on screen
            {
                // The Formal branch makes the same override-or-fallback choice once per font role
                // and sizes every font from the gkFormal constants; its body fonts follow the
                // Classic flag pattern.
                string formalFontType = (gReportDefaultFontType != kEmptyString) ? gReportDefaultFontType : gkFormalDefaultFontType;
                gDefaultFont = RTFLibrary.RTFNewFont(exportFile, formalFontType, gkFormalStandardFontSize, false, false, false);
                RTFLibrary.RTFSetDefaultFont(exportFile, gDefaultFont);
                gBoldFont = RTFLibrary.RTFNewFont(exportFile, formalFontType, gkFormalStandardFontSize, true, false, false);
                gItalicFont = RTFLibrary.RTFNewFont(exportFile, formalFontType, gkFormalStandardFontSize, false, true, false);
                gUnderlineFont = RTFLibrary.RTFNewFont(exportFile, formalFontType, gkFormalStandardFontSize, false, false, true);
                // Header and small fonts choose their typeface independently, so a custom header
                // type has no effect on the small font.
                gHeaderFont = RTFLibrary.RTFNewFont(exportFile, (gReportHeaderFontType != kEmptyString) ? gReportHeaderFontType : gkFormalHeaderFontType, gkFormalHeaderFontSize, true, false, false);
                gSmallFont = RTFLibrary.RTFNewFont(exportFile, (gReportSmallFontType != kEmptyString) ? gReportSmallFontType : gkFormalSmallFontType, gkFormalSmallFontSize, false, false, false);
            }

            return true;
        }
        // -----------------------------------------------
        public static bool ExportHeaderSection(Room _object, LegacyFile exportFile)
        {
            // Puts the Report Name in the top of the export file

            bool _result = true;

            // Writes gReportName as the report title. When neither export flag is set nothing is
            // written and the method returns the initial true.
            if (gExportTypeRTF)
            {
                // The header font is applied to the text first, then the justification wraps it,
                // and the line is written followed by a new line.
                string HeaderString = RTFLibrary.RTFSetFontString(gReportName, gHeaderFont);
                var TitleJustification = EJustification.Left;
                // gkTitleAlign is compared against the three alignment constants; a value matching
                // none of them leaves the justification at Left, the same as an explicit left.
                if (TString.CompareStrings(gkTitleAlign, gkLeftAlign))
                {
                    TitleJustification = EJustification.Left;
                }
                else if (TString.CompareStrings(gkTitleAlign, gkRightAlign))
                {
                    TitleJustification = EJustification.Right;
                }
                else if (TString.CompareStrings(gkTitleAlign, gkCentreAlign))
                {
                    TitleJustification = EJustification.Centre;
                }
                HeaderString = RTFLibrary.SetRTFJustification(HeaderString, TitleJustification);
                _result = RTFLibrary.RTFWriteText(exportFile, HeaderString, false, true);
                RTFLibrary.RTFNewLine(exportFile);
            }
            else if (gExportTypeTXT)
            {
                string HeaderString = gReportName;
                // The text path writes the bare name with no font or alignment.
                _result = TXTLibrary.TXTWriteText(exportFile, HeaderString, true);
                TXTLibrary.TXTNewLine(exportFile);
            }

            return _result;
        }
        // -----------------------------------------------
        public static bool ExportCustomerDetails(Room _object, LegacyFile exportFile)
        {
            // Writes all the details on the estimate stored against the bid, in the Name, Addresses and Phone order. 
            // Uses several functions within this module.

            bool _result = true;
            // Four equal columns of gExportWidth / 4 are shared by every row of the customer
            // block. The integer division drops any remainder, so a width of 1003 gives four cells
            // of 250 and 3 units go unallocated.
            LegacyArray<int> ColWidths = new LegacyArray<int>();
            LegacyArray<EJustification> ColJusts = new LegacyArray<EJustification>();
            int CellWidth = gExportWidth / 4;
            ColWidths.AddItem(CellWidth);
            ColWidths.AddItem(CellWidth);
            ColWidths.AddItem(CellWidth);
            ColWidths.AddItem(CellWidth);
            // Every column is left-justified; the same two arrays are passed to each sub-export,
            // and each of them builds rows of at most four cells.
            ColJusts.AddItem(EJustification.Left);
            ColJusts.AddItem(EJustification.Left);
            ColJusts.AddItem(EJustification.Left);
            ColJusts.AddItem(EJustification.Left);

            // When gOrder is set, the manufacturer and dealer delivery block is written ahead of
            // the customer rows.
            if (gOrder)
            {
                // This needs to be up first
                _result = ExportManufacturerInformation(_object, exportFile, ColWidths, ColJusts) || _result;
            }

            // Each sub-export is called on the left of ||, so it still runs when _result is
            // already true; swapping the operands would let short-circuit evaluation skip the
            // call. Because _result starts true and is only ever ORed, the method returns true
            // whatever the sub-exports report.
            _result = ExportCustomerInformation(_object, exportFile, ColWidths, ColJusts) || _result;
            _result = ExportAddresses(_object, exportFile, ColWidths, ColJusts, false) || _result;
            _result = ExportPhoneDate(_object, exportFile, ColWidths, ColJusts) || _result;

            // General text rows come last, after the phone and date row.
            _result = ExportRoomGeneralText(_object, exportFile, ColWidths, ColJusts) || _result;

            return _result;
        }
        // -----------------------------------------------
        public static bool ExportManufacturerInformation(Room _object, LegacyFile exportFile, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts)
        {
            // Exports the manufacturer Information including company name, address and contact number
            bool _result = false;
            // These catalogue values stay empty when the catalogue lookup returns null; an empty
            // manufacturer name then leaves the opening row to depend on the dealer name alone.
            string kCatManfName = string.Empty;
            LegacyArray<string> kAddressLines = new LegacyArray<string>();
            int kAddressLine;
            // At most five catalogue address lines are read; blank ones are skipped, so the
            // collected lines are packed together without gaps.
            int kMaxAddressLines = 5;
            string kCatPhoneNum = string.Empty;
            string Temp = string.Empty;

            // The dealer name comes from the Room and sits beside the manufacturer name in the
            // first row.
            string kDealADName = _object.DealerName;
            string kDelAddressLine1 = string.Empty;
            string kDelAddressLine2 = string.Empty;
            string kDelAddressLine3 = string.Empty;
            string kDelAddressLine4 = string.Empty;
            string kDelAddressLine5 = string.Empty;
            string kDelAddressLine6 = string.Empty;
            string kDealerTel = string.Empty;
            string kDealerFax = string.Empty;

            Catalogue _catalogue = null;
            // The catalogue comes from the global gcurrentCatRef rather than a parameter, so the
            // output depends on which catalogue reference is current when this runs.
            _catalogue = gcurrentCatRef.GetCat();
            if (_catalogue != null)
            {
                kCatManfName = _catalogue.CatManfName;
                for (kAddressLine = 1; kAddressLine <= kMaxAddressLines; kAddressLine++)
                {
                    string kCatAdd = _catalogue.GetCatAddress(kAddressLine);
                    if (!string.IsNullOrEmpty(kCatAdd))
                    {
                        kAddressLines.AddItem(kCatAdd);
                    }
                }
                kCatPhoneNum = _catalogue.CatPhoneNum;
            }

            // Six dealer delivery lines are filled by reference; each later fills column 4 of one
            // row.
            _object.GetDealerDeliveryAddress(ref kDelAddressLine1, ref kDelAddressLine2, ref kDelAddressLine3,
                ref kDelAddressLine4, ref kDelAddressLine5, ref kDelAddressLine6);
            _object.GetDealerPhoneNums(ref kDealerTel, ref Temp, ref Temp);


            string kSupplierAccount = gcurrentCatRef.SupplierAccountNumber;

            LegacyArray<string> _array = new LegacyArray<string>();
            // The first row pairs a translated label with the manufacturer name in columns 1 and 2
            // and with the dealer name in columns 3 and 4. If the manufacturer name is empty, the
            // dealer pair moves into columns 1 and 2.
            if (kCatManfName != kEmptyString)
            {
                _array.AddItem(TranslationLibrary.GetTranslatedString(kToLabelID) + ":");
                _array.AddItem(kCatManfName);
                _result = true;
            }
            if (kDealADName != kEmptyString)
            {
                _array.AddItem(TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":");
                _array.AddItem(kDealADName);
                _result = true;
            }

            // _result is true only if at least one of the two names exists; otherwise the whole
            // block, including addresses and phones, is skipped and false is returned.
            if (_result)
            {
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, _array, colWidths, colJusts);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                }

                for (kAddressLine = 1; kAddressLine <= kMaxAddressLines + 1; kAddressLine++)
                {
                    LegacyArray<string> _addressArray = new LegacyArray<string>();
                    string thisAddress = string.Empty; ;
                    // LegacyArray is read from index 1 here, so the bound check is
                    // less-than-or-equal against Count.
                    if (kAddressLine <= kAddressLines.Count())
                    {
                        thisAddress = kAddressLines[kAddressLine];
                    }
                    _addressArray.AddItem(kEmptyString);
                    _addressArray.AddItem(thisAddress);
                    _addressArray.AddItem(kEmptyString);
                    // Exactly one of these six tests matches on each pass, appending the fourth
                    // cell, so every address row has four cells.
                    if (kAddressLine == 1)
                    {
                        _addressArray.AddItem(kDelAddressLine1);
                    }
                    if (kAddressLine == 2)
                    {
                        _addressArray.AddItem(kDelAddressLine2);
                    }
                    if (kAddressLine == 3)
                    {
                        _addressArray.AddItem(kDelAddressLine3);
                    }
                    if (kAddressLine == 4)
                    {
                        _addressArray.AddItem(kDelAddressLine4);
                    }
                    if (kAddressLine == 5)
                    {
                        _addressArray.AddItem(kDelAddressLine5);
                    }
                    if (kAddressLine == 6)
                    {
                        _addressArray.AddItem(kDelAddressLine6);
                    }
                    // A row is written only when TSystem.SumStrArray over its four cells does not
                    // return kEmptyString; the same test guards the phone row below.
                    if (TSystem.SumStrArray(kSystem, _addressArray) != kEmptyString)
                    {
                        if (gExportTypeRTF)
                        {
                            RTFLibrary.RTFSetFontOnArray(exportFile, ref _addressArray, gDefaultFont);
                            RTFLibrary.CreateRow(exportFile, _addressArray, colWidths, colJusts);
                        }
                        else if (gExportTypeTXT)
                        {
                            TXTLibrary.TXTCreateRow(exportFile, _addressArray, gkExportDelimChar);
                        }
                    }
                }

                // The catalogue phone goes in column 2 and the dealer telephone in column 4, under
                // the address columns they belong to.
                LegacyArray<string> _teleArray = new LegacyArray<string>();
                _teleArray.AddItem(kEmptyString);
                _teleArray.AddItem(kCatPhoneNum);
                _teleArray.AddItem(kEmptyString);
                _teleArray.AddItem(kDealerTel);

                if (TSystem.SumStrArray(kSystem, _teleArray) != kEmptyString)
                {
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref _teleArray, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, _teleArray, colWidths, colJusts);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, _teleArray, gkExportDelimChar);
                    }
                }

                // A blank line closes the manufacturer block, and it is written only when the
                // block itself was.
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFNewLine(exportFile);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTNewLine(exportFile);
                }
            }

            return _result;
        }
        // -----------------------------------------------
        public static bool ExportCustomerInformation(Room _object, LegacyFile exportFile, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts)
        {
            // Exports the customer information, name and customer reference.
            bool _result = false;
            LegacyArray<string> _array = new LegacyArray<string>();
            string CustomerName = string.Empty;
            // A CMS name chosen by gReportCustomerName takes priority; when GetCMSNameByType
            // returns false, the Room's own CustomerName is used instead.
            if (!GetCMSNameByType(_object, gReportCustomerName, ref CustomerName))
            {
                CustomerName = _object.CustomerName;
            }
            if (CustomerName != string.Empty)
            {
                // The label depends on CF_CubicCapacity: kCustomerLabelID when it is set,
                // kClientLabelID otherwise.
                _array.AddItem((CF_CubicCapacity ? TranslationLibrary.GetTranslatedString(kCustomerLabelID) : TranslationLibrary.GetTranslatedString(kClientLabelID)) + ":");
                _array.AddItem(CustomerName);
                _result = true;
            }
            else
            {
                // Two empty cells keep the customer reference in columns 3 and 4 when there is no
                // name, in line with the delivery column of the address rows.
                _array.AddItem(string.Empty);
                _array.AddItem(string.Empty);
            }

            string kCustomerRef = _object.CustomerRef;
            if (kCustomerRef != string.Empty)
            {
                _array.AddItem(TranslationLibrary.GetTranslatedString(kCustomerRefLabelID) + ":");
                _array.AddItem(kCustomerRef);
                _result = true;
            }

            // The row is written only if the name or the reference is non-empty; with neither,
            // nothing is written and false is returned.
            if (_result)
            {
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, _array, colWidths, colJusts);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                }
            }

            return _result;
        }
        // -----------------------------------------------
        public static bool ExportAddresses(Room _object, LegacyFile exportFile, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts, bool deliveryAddressOnly)
        {
            // Exports the customer and delivery addresses used, by going through the lines one by one until establishing all the addresses are blank.
            bool _result = false;
            LegacyArray<string> customerAddress = new LegacyArray<string>();
            LegacyArray<string> deliveryAddress = new LegacyArray<string>();
            // Each address comes from the CMS when GetCMSAddressByType succeeds for its CF_Report
            // setting, otherwise from the Room's customer or delivery address; the two choices are
            // made independently.
            if (!GetCMSAddressByType(_object, CF_ReportFirstAddress, ref customerAddress))
            {
                customerAddress = _object.GetCustomerAddress();
            }
            if (!GetCMSAddressByType(_object, CF_ReportSecondAddress, ref deliveryAddress))
            {
                deliveryAddress = _object.GetDeliveryAddress();
            }

            int address1Count = customerAddress.Count();
            int address2Count = deliveryAddress.Count();
            // Rows run to the longer of the two addresses; a 3-line customer address and a 5-line
            // delivery address give five rows, the last two with only column 4 filled.
            int maxAddress = TInteger.Greatest(address1Count, address2Count);
            bool deliveryLine = false;
            for (int i = 1; i <= maxAddress; i++)
            {
                string Line1 = string.Empty;
                string Line2 = string.Empty;
                if (i <= customerAddress.Count())
                {
                    Line1 = customerAddress[i];
                }
                if (i <= deliveryAddress.Count())
                {
                    Line2 = deliveryAddress[i];
                }
                LegacyArray<string> addressRow = new LegacyArray<string>();
                int extra_cols = 4;
                // Each row is initialised with kEmptyString across four cells before the labels
                // and lines are placed by index.
                TSystem.InitialiseArray<string>(addressRow, kEmptyString, extra_cols);
                if (Line1 != kEmptyString || Line2 != kEmptyString)
                {
                    // deliveryLine records that the labels have been placed, so the Address and
                    // Delivery labels appear only on the first row that has any text.
                    if (!deliveryLine)
                    {
                        // With deliveryAddressOnly set, columns 1 and 2 stay empty on every row
                        // and only the delivery label and lines are filled; ExportCustomerDetails
                        // passes false.
                        if (!deliveryAddressOnly)
                        {
                            addressRow[1] = TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":";
                        }
                        addressRow[3] = TranslationLibrary.GetTranslatedString(kDeliveryLabelID) + ":";
                        deliveryLine = true;
                    }
                    if (!deliveryAddressOnly)
                    {
                        addressRow[2] = Line1;
                    }
                    addressRow[4] = Line2;
                    _result = true;
                }

                // _result stays false through leading rows where both lines are empty, so those
                // rows are not written. Once any line has had text, every later row is written,
                // including rows that are blank on both sides.
                if (_result)
                {  // if the first line gives us a heading, or will put something on row 1, start
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref addressRow, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, addressRow, colWidths, colJusts);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, addressRow, gkExportDelimChar);
                    }
                }
            }
            // Returns true when at least one address line had text.
            return _result;
        }
        // -----------------------------------------------
        public static bool ExportPhoneDate(Room _object, LegacyFile exportFile, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts)
        {
            // Exports the client telephone and deposit date.
            bool _result = false;

            // Load the Phone
            string Temp = _object.GetCustomerPhoneNumber(RoomBase.EPhoneType.Home);
            // Only the Home phone type is read, and the deposit date string is written as the Room
            // returns it.
            string DepDate = _object.DepositDate;

            LegacyArray<string> _array = new LegacyArray<string>();
            // No placeholder cells are added here, so an empty phone moves the date pair into
            // columns 1 and 2.
            if (Temp != kEmptyString)
            {
                _array.AddItem(TranslationLibrary.GetTranslatedString(kTelephoneLabelID) + ":");
                _array.AddItem(Temp);
                _result = true;
            }
            if (DepDate != kEmptyString)
            {
                _array.AddItem(TranslationLibrary.GetTranslatedString(kDateLabelID) + ":");
                _array.AddItem(DepDate);
                _result = true;
            }
            // Nothing is written when both the phone and the date are empty.
            if (_result)
            {
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                    RTFLibrary.CreateRow(exportFile, _array, colWidths, colJusts);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                }
            }

            return _result;
        }
        // -----------------------------------------------
        public static bool ExportRoomGeneralText(Room _object, LegacyFile exportFile, LegacyArray<int> colWidths, LegacyArray<EJustification> colJusts)
        {
            // Exports the room's general text items, two title/value pairs per row.
            bool _result = false;
            // _count is the next free cell, from 1 to 4; the value 5 means the row is full and
            // must be written before the next title/value pair.
            int _count = 1;
            int roomGenTextCnt = 0;
            roomGenTextCnt = _object.CountGeneralText();
            if (roomGenTextCnt > 0)
            {
                LegacyArray<string> _array = new LegacyArray<string>();
                int extra_cols = 4;
                TSystem.InitialiseArray<string>(_array, kEmptyString, extra_cols);
                // Items with an empty title or an empty value are skipped without taking any
                // cells.
                for (int genTextNo = 1; genTextNo <= roomGenTextCnt; genTextNo++)
                {
                    // check excluded Text items first, shall we export it? If not skip to the next item
                    string genTextItemTitle = _object.GetNthGeneralTextTitle(genTextNo);
                    bool exportTextItem = true;

                    string genTextItemValue = _object.GetNthGeneralTextValue(genTextNo);

                    if (genTextItemTitle != kEmptyString && genTextItemValue != kEmptyString)
                    {
                        // gkExcludeGenTextItemsStr lists titles to leave out, and each entry from
                        // index 1 is compared with the item title through TString.CompareStrings.
                        var exculdedItemsCnt = gkExcludeGenTextItemsStr.Count();
                        if (exculdedItemsCnt > 0)
                        {
                            for (int excTextItem = 1; excTextItem <= exculdedItemsCnt; excTextItem++)
                            {
                                if (TString.CompareStrings(gkExcludeGenTextItemsStr[excTextItem], genTextItemTitle))
                                {
                                    exportTextItem = false;
                                    // Setting the counter to the last index ends the loop after
                                    // its increment, once a match is found.
                                    excTextItem = exculdedItemsCnt;
                                }
                            }
                        }

                        if (exportTextItem)
                        {
                            // Worked example with three exported items: the first fills cells 1
                            // and 2 and the second cells 3 and 4, leaving _count at 5. The third
                            // then triggers this write of the first row, the array is
                            // re-initialised, and the third item fills cells 1 and 2 of a new row.
                            if (_count == 5)
                            {
                                _count = 1;
                                if (gExportTypeRTF)
                                {
                                    RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                                    RTFLibrary.CreateRow(exportFile, _array, colWidths, colJusts);
                                }
                                else if (gExportTypeTXT)
                                {
                                    TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                                }
                                // Re-initialising with kEmptyString clears the previous pairs, so
                                // a final half-filled row does not repeat them in cells 3 and 4.
                                TSystem.InitialiseArray<string>(_array, kEmptyString, extra_cols);
                            }

                            _array[_count] = genTextItemTitle + ":";
                            _count = _count + 1;
                            _array[_count] = genTextItemValue;
                            _count = _count + 1;

                            _result = true;
                        }
                    }
                }
                // Writes the last row when it holds at least one pair; when no item is exported,
                // _count stays 1, nothing is written and false is returned.
                if (_count > 1)
                {
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, _array, colWidths, colJusts);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                    }
                }
            }
            return _result;
        }
        // -----------------------------------------------
        public static bool ExportDealerDetails(Room _object, LegacyFile exportFile)
        {
            // Exports the dealer details when running embedded

            if (kSystem.RunningEmbedded())
            {
                // The dealer block is built only when kSystem.RunningEmbedded() is true; otherwise
                // nothing is written. The method returns true either way. It sets up its own four
                // equal columns of gExportWidth / 4, identical to those of ExportCustomerDetails.
                LegacyArray<int> ColWidths = new LegacyArray<int>();
                LegacyArray<EJustification> ColJusts = new LegacyArray<EJustification>();
                int CellWidth = gExportWidth / 4;
                ColWidths.AddItem(CellWidth);
                ColWidths.AddItem(CellWidth);
                ColWidths.AddItem(CellWidth);
                ColWidths.AddItem(CellWidth);
                ColJusts.AddItem(EJustification.Left);
                ColJusts.AddItem(EJustification.Left);
                ColJusts.AddItem(EJustification.Left);
                ColJusts.AddItem(EJustification.Left);

                LegacyArray<string> _array = new LegacyArray<string>();

                string kDealerName = _object.DealerName;
                // The dealer name row is preceded by a blank line; when there is no dealer name,
                // neither the row nor that blank line is written.
                if (kDealerName != kEmptyString)
                {
                    _array.AddItem(TranslationLibrary.GetTranslatedString(kDealerNameLabelID) + ":");
                    _array.AddItem(kDealerName);
                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFNewLine(exportFile);
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref _array, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, _array, ColWidths, ColJusts);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTNewLine(exportFile);
                        TXTLibrary.TXTCreateRow(exportFile, _array, gkExportDelimChar);
                    }
                }

                string Unused01 = string.Empty;
                string Unused02 = string.Empty;
                string Unused03 = string.Empty;
                string DealerADDLine1 = string.Empty;
                string DealerADDLine2 = string.Empty;
                string DealerADDLine3 = string.Empty;
                // The six main address outputs are filled by reference; the first three go into
                // variables named Unused01 to Unused03, which still supply column 2 of rows 1 to
                // 3.
                _object.GetDealerMainAddress(ref Unused01, ref Unused02, ref Unused03,
                    ref DealerADDLine1, ref DealerADDLine2, ref DealerADDLine3);

                string kDealerCentreNum = _object.DealerKitchenCentreNum;
                string kDealerVATNum = _object.DealerVatNum;

                int kMaxLines = 6;
                // Exactly six rows are written with no emptiness test, so blank address lines
                // still produce rows. Rows 1 and 2 carry the centre number and VAT number in
                // columns 3 and 4; rows 3 to 6 have only two cells.
                for (int i = 1; i <= kMaxLines; i++)
                {
                    LegacyArray<string> dealerRow = new LegacyArray<string>();

                    if (i == 1)
                    {
                        dealerRow.AddItem(TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":");
                        dealerRow.AddItem(Unused01);
                        dealerRow.AddItem(TranslationLibrary.GetTranslatedString(kDealerCentreNumLabelID) + ":");
                        dealerRow.AddItem(kDealerCentreNum);
                    }
                    else if (i == 2)
                    {
                        dealerRow.AddItem(string.Empty);
                        dealerRow.AddItem(Unused02);
                        dealerRow.AddItem(TranslationLibrary.GetTranslatedString(kDealerVATNumLabelID) + ":");
                        dealerRow.AddItem(kDealerVATNum);
                    }
                    else if (i == 3)
                    {
                        dealerRow.AddItem(string.Empty);
                        dealerRow.AddItem(Unused03);
                    }
                    else if (i == 4)
                    {
                        dealerRow.AddItem(string.Empty);
                        dealerRow.AddItem(DealerADDLine1);
                    }
                    else if (i == 5)
                    {
                        dealerRow.AddItem(string.Empty);
                        dealerRow.AddItem(DealerADDLine2);
                    }
                    else if (i == 6)
                    {
                        dealerRow.AddItem(string.Empty);
                        dealerRow.AddItem(DealerADDLine3);
                    }

                    if (gExportTypeRTF)
                    {
                        RTFLibrary.RTFSetFontOnArray(exportFile, ref dealerRow, gDefaultFont);
                        RTFLibrary.CreateRow(exportFile, dealerRow, ColWidths, ColJusts);
                    }
                    else if (gExportTypeTXT)
                    {
                        TXTLibrary.TXTCreateRow(exportFile, dealerRow, gkExportDelimChar);
                    }
                }

                // A closing blank line separates the dealer block from what follows.
                if (gExportTypeRTF)
                {
                    RTFLibrary.RTFNewLine(exportFile);
                }
                else if (gExportTypeTXT)
                {
                    TXTLibrary.TXTNewLine(exportFile);
                }
            }

            return true;
        }
        // -----------------------------------------------
        public static bool ExportDLTInformationRoom(Room _object, LegacyFile exportFile, CatRef currentCatRef)
        {
            // writes out the manufacturer name and, for non-appliance catalogues, the DLT information
            bool _result = false;

            // Load the Manufacturer 
            UniversalReport.ExportCatManfName(_object, exportFile, currentCatRef);

            // Load the DLT Detail
            if (!UniversalReport.IsApplianceCat(currentCatRef))
            {
                // Only the first DLT block of currentCatRef, at index 1, is examined, and only for
                // catalogues that IsApplianceCat does not accept.
                int blkIndex = 1;
                DLTBlock _dltBlock = null;
                _dltBlock = currentCatRef.GetNthDLTBlockObj(blkIndex);
                if (_dltBlock != null)
                {
                    // A block is exported only when TDLTBlock.DLT_HasValidEntries accepts it; a
                    // null or invalid block leaves _result false.
                    if (TDLTBlock.DLT_HasValidEntries(_dltBlock))
                    {
                        // we've got a DLT block with valid entries, so write it out now
                        _result = UniversalReport.ExportDLTInformationBlock(_dltBlock, exportFile);
                    }
                }
            }
            // The result reflects only the DLT export; the manufacturer name call above runs for
            // every catalogue, and its outcome is not part of the return value.
            return _result;
        }
        #endregion
    }
}
