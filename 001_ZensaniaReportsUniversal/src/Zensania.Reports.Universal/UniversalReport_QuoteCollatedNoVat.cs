/*
 * Configures a collated quotation with export off, in which prices exclude VAT and the VAT figure
 * is hidden. Proposed payments and the signature are included, and UniversalReport.ReportSection
 * is then called with an empty name.
 */
using System.Windows.Forms;
using Fusion.Scripting; 

namespace Zensania.Reports.Universal
{
    public static class QuoteCollatedNoVat
    {
        [ReportSectionAttribute()]
        public static bool ReportSection(Room _object, LSection theSection)
        {

            // All of these settings are static and shared across report sections, so each one must
            // be set before the final call.
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = false;

            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = true;
            UniversalReport.CF_ShowRangeDetails = true;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = true;
            UniversalReport.CF_ShowProposedPayments = true;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = true;
            UniversalReport.CF_IncludePrices = true;
            //////////////////////////////////////////////
            UniversalReport.CF_IncVat = false;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            // CF_ShowVAT being false is the only setting that differs from QuoteCollatedExVat.
            UniversalReport.CF_ShowVAT = false;
            ////////////////////////////////////////////////

            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = true;


            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;


            UniversalReport.CF_UseReportSelectDialogue = false;
            UniversalReport.gkPromptForExportFile = true;
            // The name is empty because export is off.
            return UniversalReport.ReportSection(_object, theSection, string.Empty);
        }
    }
}
