/*
 * Holds the shared state of the UniversalReport partial class as public static fields. These are
 * option flags with the CF_ prefix, integer IDs paired with text fields that start empty, page and
 * margin sizes, and three preset font groups beside the active font settings. Column and free-text
 * position numbers, alignment strings and lists created empty complete the set. Every field is
 * static and nearly all are public and writable, so a value set during one report stays in place
 * for the next report in the same process until something assigns it again. Static initializers
 * run in textual order within this file, and at least one field depends on that order.
 */
using System;
using Fusion.Scripting;
using System.Windows.Forms;
namespace Zensania.Reports.Universal
{
    public static partial class UniversalReport
    {
        #region AS VARIABLES
        /// <summary>
        /// Created once, when the class's static fields are initialized, and private, so it is the
        /// single FusionSystem instance this partial class shares.
        /// </summary>
        private static Fusion.Scripting.FusionSystem kSystem = new Fusion.Scripting.FusionSystem();
        /// <summary>
        /// Of the CF_ fields only CF_ExportType has an initializer, so the flags start false and
        /// the integers start at 0 until assigned.
        /// </summary>
        public static int CF_ReportType;
        public static bool CF_IncDecWithUnits;
        public static string CF_ExportType = String.Empty;
        public static bool CF_DoExport;
        public static bool CF_ShowCustomerDetails;
        public static bool CF_ShowDealerDetails;
        public static bool CF_ShowRangeDetails;
        public static bool CF_ShowItemLists;
        public static bool CF_ShowTotals;
        public static bool CF_ShowProposedPayments;
        public static bool CF_ShowFreeText;
        public static bool CF_ShowClientSignature;
        public static bool CF_IncludePrices;
        public static bool CF_IncVat;
        public static bool CF_TradePrices;
        public static bool CF_ShowProfit;
        public static bool CF_ShowBalance;
        public static bool CF_ShowVAT;
        public static bool CF_ShowCategorySubTotals;
        public static bool CF_ShowManufacturerSubTotals;
        public static bool CF_ShowRoomGraphic;
        public static bool CF_ShowConciseRangeDetails;
        public static bool CF_CollateComponentUnits;
        /// <summary>
        /// Starts at 0, which is none of the address constants in _Globals, whose values run from 1
        /// to 5.
        /// </summary>
        public static int CF_ReportFirstAddress;
        public static int CF_ReportSecondAddress;
        public static bool CF_UseReportSelectDialogue;
        public static bool gkPromptForExportFile;
        public static bool CF_CubicCapacity;
        #endregion

        #region local variables

        /// <summary>
        /// Both export flags start false, so neither text nor RTF export is marked until one of
        /// them is set.
        /// </summary>
        public static bool gExportTypeTXT;
        public static bool gExportTypeRTF;
        public static string gReportName = String.Empty;
        public static bool gOrder = false;
        public static bool gHasNonVatItems;

         public static int gkUniqueAppId = 9999;
         public static int gkScriptID = 69;
         public static FileSpec gkStringTransFileSpec = new FileSpec("UniversalReportStrings.txt");
         public static int gGlobalDiscountValue = 0;

		public static string kEmptyString = String.Empty;
        public static string kSpacer = " ";

         public static string kAtSymbol = "@";
         public static string kPercentChar = "%";
        /// <summary>
        /// Starts empty and is not built from kTabCharAscii below; 9 is the ASCII code for
        /// horizontal tab, so the two fields hold different things until kTabChar is assigned.
        /// </summary>
        public static string kTabChar = string.Empty;
        public static int kTabCharAscii = 9;

         /// <summary>
         /// Starts empty, unlike the delimiter fields that follow, each of which has a
         /// one-character value.
         /// </summary>
         public static string gkExportDelimChar = string.Empty;
         public static string kScriptFileOptionDelimiter = "_";
         public static string kFileDelimiter = ".";
         public static string kDecimalDelimeter = ".";
         public static string kNonVatMarkChar = "*";
         public static string kDifferenceValueDelimiter = ":";
         public static string kDifferenceStringDelimiter = ",";
         public static string kInvalidPosChar = "0";
        /// <summary>
        /// This and the next two fields share ':' with kDifferenceValueDelimiter, yet each is a
        /// separate field, so changing one leaves the others as they are.
        /// </summary>
        public static string kCategoryInstanceDelimiter = ":";
         public static string kGeneralValueDelimiter = ":";
         public static string kNSUPrefixDelimiter = ":";
         /// <summary>
         /// Equals int.MinValue + 1, written out as a literal, so a comparison against it must use
         /// exactly this value rather than int.MinValue.
         /// </summary>
         public static int gkNAPrice = -2147483647;
        // ----------------------
        //  Report Title Values
        public static int kInvoiceHeadingID = 1;
        /// <summary>
        /// With kInvoiceHeadingID above, the heading IDs run 1 to 9, and kRangeID follows at 10. No
        /// number repeats across the heading and label IDs in this file, so a new ID needs a value
        /// not yet taken, such as one from 33 to 39.
        /// </summary>
        public static int kQuotationHeadingID = 2;
        public static int kTradeHeadingID = 3;
        public static int kProfitLossHeadingID = 4;
        public static int kItemListHeadingID = 5;
        public static int kDeliveryNoteHeadingID = 6;
        public static int kOrderHeadingID = 7;
        public static int kSummaryHeadingID = 8;
        public static int kSurveyHeadingID = 9;
        // ----------------------
        public static int kRangeID = 10;
        public static string kRange = string.Empty;

        public static int kClientLabelID = 11;
        public static int kAddressLabelID = 12;
        public static int kDeliveryLabelID = 13;
        public static int kTelephoneLabelID = 14;
        public static int kDateLabelID = 15;
        public static int kToLabelID = 16;
        public static int kCustomerRefLabelID = 17;
        public static int kSupplierAccountNumLabelID = 18;
        public static int kCustomerLabelID = 19;

        public static int kSaveID = 20;
        public static int kFileAsID = 21;
        public static int kSelectTaggedFileID = 22;
        public static int kNoPathMessageID = 23;
        public static int kNoLaunchMessageID = 24;
        public static int kInvalidReportTypeMessageID = 25;
        public static int kExportNotFoundTextID = 26;
        public static int kExportReadOnlyID = 27;

        public static int kIniNotFoundTextID = 28;
        public static int kIniReadOnlyID = 29;

        public static int kScriptNotFoundTextID = 30;
        public static int kScriptReadOnlyID = 31;

        public static int kProgressMessageID = 32;
        public static string gkSavePromptText = string.Empty;

        /// <summary>
        /// Each ID from 40 to 55 has a string field of matching name below, for example
        /// kTradePriceTextID with kTradePriceText and kVATID with kVAT. All sixteen of those
        /// strings hold empty text until assigned.
        /// </summary>
        public static int kTradePriceTextID = 40;
        public static int kRetailPriceTextID = 41;
        public static int kExVatTextID = 42;
        public static int kIncVatTextID = 43;
        public static int kSubtotalTextID = 44;
        public static int kDiscountTextID = 45;
        public static int kGlobalTextID = 46;
        public static int kVATID = 47;
        public static int kTotalTextID = 48;
        public static int kGrandTotalID = 49;
        public static int kProfitLossTotalID = 50;
        public static int kDepositLabelID = 51;
        public static int kBalanceLabelID = 52;
        public static int kNonVatMessageID = 53;
        public static int kNAPriceID = 54;
        public static int kManufacturerLabelID = 55;
        public static string kTradePriceText = string.Empty;
        public static string kRetailPriceText = string.Empty;
        public static string kExVatText = string.Empty;
        public static string kIncVatText = string.Empty;
        public static string kSubtotalText = string.Empty;
        public static string kDiscountText = string.Empty;
        public static string kGlobalText = string.Empty;
        public static string kVAT = string.Empty;
        public static string kTotalText = string.Empty;
        public static string kGrandTotal = string.Empty;
        public static string kProfitLossTotal = string.Empty;
        public static string kDepositLabel = string.Empty;
        public static string kBalanceLabel = string.Empty;
        public static string kNonVatMessage = string.Empty;
        public static string kNAPrice = string.Empty;
        public static string kManufacturerLabel = string.Empty;
        public static int kNotesID = 58;
        public static int kGlobalDiscountID = 59;
        public static int kEventLabelID = 60;
        public static int kPercentLableID = 61;
        public static int kAmountLabelID = 62;
        public static int kMethodLabelID = 63;
        public static int kClientSignatureStringID = 65;
        public static int kDateOfSignatureStringID = 66;
        public static int kCompanySignatureStringID = 67;
        public static int kLengthLabelID = 70;
        public static int kDepthLabelID = 71;
        public static int kHeightLabelID = 72;
        public static int kGraphicViewTitleID = 75;
        public static int kPerspectiveLabelID = 76;
        public static int kPlanLabelID = 77;
        public static int kElevationLabelID = 78;
        public static int kDealerNameLabelID = 80;
        public static int kDealerCentreNumLabelID = 81;
        public static int kDealerVATNumLabelID = 82;
		/// <summary>
		/// These three IDs sit at 997 to 999, far apart from the other IDs in this file, which stay
		/// at 89 or below.
		/// </summary>
		public static int kCurrenyHeaderMidLabelID = 997;
		public static int kExTaxPriceColPostFixLabelID = 998;
		public static int kIncTaxPriceColPostFixLabelID = 999;
		/// <summary>
		/// The length, depth and height text fields match kLengthLabelID to kHeightLabelID (70 to
		/// 72) and also start empty.
		/// </summary>
		public static string kLengthLabel = string.Empty;
        public static string kDepthLabel = string.Empty;
        public static string kHeightLabel = string.Empty;
        public static int kBaseReportCategoryLabel = 89;

        /// <summary>
        /// Page width and height are both 200 mm, so the default page is square; the plain integer
        /// export sizes below repeat 200 without a unit.
        /// </summary>
        public static Distance gPageWidth = new Distance(Distance.EUnit.MetricMM, 200);
        public static Distance gPageHeight = new Distance(Distance.EUnit.MetricMM, 200);
        public static int gExportWidth = 200;
        public static int gExportHeight = 200;
        /// <summary>
        /// All four margins start at 5 mm, which leaves a 190 mm by 190 mm area inside the 200 mm
        /// page.
        /// </summary>
        public static Distance gPageTopMargin = new Distance(Distance.EUnit.MetricMM, 5);
        public static Distance gPageLeftMargin = new Distance(Distance.EUnit.MetricMM, 5);
        public static Distance gPageBottomMargin = new Distance(Distance.EUnit.MetricMM, 5);
        public static Distance gPageRightMargin = new Distance(Distance.EUnit.MetricMM, 5);
        public static Distance gHeadedPaperOffset = new Distance(0);

        //Font declarations...
        public static LFont gkDefaultFont = null;
        /// <summary>
        /// These fonts and gkDefaultFont above start null, so they hold no font until assigned.
        /// </summary>
        public static LFont gkHeaderFont = null;
        public static LFont gkBoldFont = null;
        public static LFont gkUnderlineFont = null;
        public static LFont gkSmallFont = null;

        public static string gReportDefaultFontType = String.Empty;
        public static string gReportHeaderFontType = String.Empty;
        public static string gReportSmallFontType = String.Empty;

        /// <summary>
        /// The active size and style fields have no initializer, so they start at 0 and false; the
        /// classic, modern and formal groups below carry preset values in the same layout.
        /// </summary>
        public static int gReportStandardFontSize;
        public static int gReportHeaderFontSize;
        public static int gReportSmallFontSize;

        public static bool gReportStandardFontBold;
        public static bool gReportStandardFontItalic;
        public static bool gReportStandardFontUnderline;

        public static bool gReportHeaderFontBold;
        public static bool gReportHeaderFontItalic;
        public static bool gReportHeaderFontUnderline;

        public static bool gReportSmallFontBold;
        public static bool gReportSmallFontItalic;
        public static bool gReportSmallFontUnderline;

        public static bool gReportHandStrLong;

        /// <summary>
        /// One counter per font group (standard, header, small), each starting at 0.
        /// </summary>
        public static int standardFontPropertiesSet = 0;
        public static int headerFontPropertiesSet = 0;
        public static int smallFontPropertiesSet = 0;

        /// <summary>
        /// The three preset groups differ as follows. Classic uses Arial and underlines the header.
        /// Modern uses Verdana and italicises the standard font. Formal uses Times New Roman at
        /// size 12 with a Tahoma small font. All three make the header bold at size 18 and set the
        /// small font to size 7.
        /// </summary>
        public static string gkClassicDefaultFontType = "Arial";
        public static string gkClassicHeaderFontType = "Arial";
        public static string gkClassicSmallFontType = "Arial";

        public static int gkClassicStandardFontSize = 9;
        public static int gkClassicHeaderFontSize = 18;
        public static int gkClassicSmallFontSize = 7;

        public static bool gkClassicStandardFontBold = false;
        public static bool gkClassicStandardFontItalic = false;
        public static bool gkClassicStandardFontUnderline = false;

        public static bool gkClassicHeaderFontBold = true;
        public static bool gkClassicHeaderFontItalic = false;
        public static bool gkClassicHeaderFontUnderline = true;

        public static bool gkClassicSmallFontBold = false;
        public static bool gkClassicSmallFontItalic = false;
        public static bool gkClassicSmallFontUnderline = false;

        public static string gkModernDefaultFontType = "Verdana";
        public static string gkModernHeaderFontType = "Verdana";
        public static string gkModernSmallFontType = "Verdana";

        public static int gkModernStandardFontSize = 9;
        public static int gkModernHeaderFontSize = 18;
        public static int gkModernSmallFontSize = 7;

        public static bool gkModernStandardFontBold = false;
        public static bool gkModernStandardFontItalic = true;
        public static bool gkModernStandardFontUnderline = false;

        public static bool gkModernHeaderFontBold = true;
        public static bool gkModernHeaderFontItalic = false;
        public static bool gkModernHeaderFontUnderline = false;

        public static bool gkModernSmallFontBold = false;
        public static bool gkModernSmallFontItalic = false;
        public static bool gkModernSmallFontUnderline = false;

        public static string gkFormalDefaultFontType = "Times New Roman";
        public static string gkFormalHeaderFontType = "Times New Roman";
        public static string gkFormalSmallFontType = "Tahoma";

        public static int gkFormalStandardFontSize = 12;
        public static int gkFormalHeaderFontSize = 18;
        public static int gkFormalSmallFontSize = 7;

        public static bool gkFormalStandardFontBold = false;
        public static bool gkFormalStandardFontItalic = false;
        public static bool gkFormalStandardFontUnderline = false;

        public static bool gkFormalHeaderFontBold = true;
        public static bool gkFormalHeaderFontItalic = false;
        public static bool gkFormalHeaderFontUnderline = false;

        public static bool gkFormalSmallFontBold = false;
        public static bool gkFormalSmallFontItalic = false;
        public static bool gkFormalSmallFontUnderline = false;

        public static int gDefaultFont = 0;
        public static int gBoldFont = 0;
        public static int gItalicFont = 0;
        public static int gUnderlineFont = 0;
        public static int gHeaderFont = 0;
        public static int gSmallFont = 0;

        public static CatRef gcurrentCatRef = null;


        ///* Col value correspond to the field... "C", "CL", "Q"  */  
        public static int gkPosColumnID = 1;
        /// <summary>
        /// With gkPosColumnID above as 1, the column IDs run without gaps from 1 to 20.
        /// </summary>
        public static int gkLstColumnID = 2;
        public static int gkQtyColumnID = 3;
        public static int gkHndColumnID = 4;
        public static int gkOrdColumnID = 5;
        public static int gkNamColumnID = 6;
        public static int gkDscColumnID = 7;
        public static int gkIncColumnID = 8;
        public static int gkExcColumnID = 9;
        public static int gkTrdColumnID = 10;
        public static int gkEurIncColumnID = 11;
        public static int gkEurExcColumnID = 12;
        public static int gkEurTrdColumnID = 13;
        public static int gkVATColumnID = 14;
        public static int gkDmXColumnID = 15;
        public static int gkDmYColumnID = 16;
        public static int gkDmZColumnID = 17;
        public static int gkCubicCapacityColumnID = 18;
        public static int gkGNuColumnID = 19;
        public static int gkGTxColumnID = 20;

        /// <summary>
        /// Both hold -1, one as a bare number and one with an mm suffix; they are strings, so code
        /// that needs a number must parse them.
        /// </summary>
        public static string gkVariableColumnWidth = "-1";
        public static string gkVariableColumnWidth2 = "-1mm";

        /// <summary>
        /// The display width is a Distance and the export width a plain int, both 30, so the two
        /// must be changed together to stay equal.
        /// </summary>
        public static Distance gkSubTotalDisplayColWidth = new Distance(30);
        public static int gkSubTotalExportColWidth = 30;
        public static Distance gkVariableWidthAdjustment = new Distance(5);

        public static FileSpec gkBlockFile = new FileSpec("BlockPriceAdjPlugin.rpt");

        public static PrefList gReportPreferences = new PrefList();

        public static bool   gkUnitListGroupByLinks = false;
        public static bool   gkUnitListShowSubsFromManfs = false;

        /// <summary>
        /// Starts at 0, which none of the three style constants below uses, so it matches no style
        /// until assigned.
        /// </summary>
        public static int gkCurrentReportStyle = 0;
        public static int gkClassicReportStyle = 1;
        public static int gkModernReportStyle = 2;
        public static int gkFormalReportStyle = 3;

        public static FileSpec gkLogoFileSpec = new FileSpec();
        public static FileSpec gkWatermarkFileSpec = new FileSpec();

        public static Distance gkLogoWidth = new Distance(0);
        public static Distance gkLogoHeight = new Distance(0);

        //users can define where they want the title and logo aligned
        public static string gkTitleAlign = string.Empty;
        /// <summary>
        /// Both alignment fields start empty, which matches none of the strings Left, Right and
        /// Centre defined below; any comparison against those needs their exact spelling and case.
        /// </summary>
        public static string gkLogoAlign = string.Empty;

        public static LegacyArray<FileSpec> gFreeTextFileSpecs = new LegacyArray<FileSpec>();

        //Free text constants
        public static int gkFreeTextHeaderToCustomer = 1;
        /// <summary>
        /// With gkFreeTextHeaderToCustomer above, the free text positions are numbered 1 to 6 in
        /// order.
        /// </summary>
        public static int gkFreeTextCustomerToStyle = 2;
        public static int gkFreeTextStyleToUnitList = 3;
        public static int gkFreeTextUnitListToTotal = 4;
        public static int gkFreeTextTotalToPayment = 5;
        public static int gkFreeTextPaymentToSignature = 6;

        public static string gkLeftAlign = "Left";
        public static string gkRightAlign = "Right";
        public static string gkCentreAlign = "Centre";
        /// <summary>
        /// A multiplier of 1.0 leaves any dimension it scales unchanged; for example, 600 stays
        /// 600.
        /// </summary>
        public static double gkDimensionMultiplier = 1.0;

        public static bool gkShowCurrencySymbolInUnitList = true;
        public static bool gkMarkNonVatUnitsInUnitList = true;  //Should we mark non-vat units in the unit list?
        public static bool gkShowCurrencyInColHeader = false;
        public static bool gkShowDualCurrencyPrices = false;
        public static bool gkShowAlternatAfterDefaultPrice = false;

        /// <summary>
        /// Convert.ToInt32 on the enum value gives its underlying number, taken once at
        /// initialization, so these ints follow EPriceType's member values as compiled.
        /// </summary>
        public static int gkPrimaryPricing = Convert.ToInt32(EPriceType.epPrice1);
        public static int gkAlternatePricing = Convert.ToInt32(EPriceType.epPrice2);

        public static bool gkShowCategoryNameWithSubTotals = true;
        public static bool gkShowManfNameWithSubTotals = true;

        public static bool gkShowClientSignatureOverride = true;

        public static int gkFirstCustomerName = 1;
        public static int gkSecondCustomerName = 2;
        /// <summary>
        /// Copies gkFirstCustomerName, which is 1 only because that field is declared earlier in
        /// this file; static initializers run in textual order, so moving this line above it would
        /// give 0.
        /// </summary>
        public static int gReportCustomerName = gkFirstCustomerName;

        public static string gUserDefinedFormatString = string.Empty;

        public static LegacyArray<string> gkExcludeGenTextItemsStr = new LegacyArray<string>();
        public static LegacyArray<string> gkExcludeDLTItemsStr = new LegacyArray<string>();
        public static LegacyArray<int> gkExcludeDLTItemsInt = new LegacyArray<int>();
        public static LegacyArray<string> gkOverrideDLTItemsStr = new LegacyArray<string>();
        public static bool gDisplayHiddenDlts = false;
        public static LegacyArray<string> gkRoomGenTextTitles = new LegacyArray<string>();
        public static LegacyArray<string> gkRoomGenTextValues = new LegacyArray<string>();

        public static bool gPropPaymentsHaveBeenRun = false;

        public static int gkNumberOfReportCategories = 26;

        public static LegacyArray<string> gVatCategoryList = new LegacyArray<string>();
        /// <summary>
        /// Uses '|', a character that none of the other delimiter fields in this file holds.
        /// </summary>
        public static string gkVatCatDelimiter = "|";

        public static string gCatalogueManfName = string.Empty;

        /// <summary>
        /// Both totals are static ints starting at 0, so they keep their value across reports in
        /// the same process until reset.
        /// </summary>
        public static int gCubicCapacityTotal = 0;
        public static int gExportCapacityTotal = 0;
        #endregion
    }
}
