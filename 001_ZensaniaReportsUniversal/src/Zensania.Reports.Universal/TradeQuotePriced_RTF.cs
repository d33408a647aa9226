/*
 * Configures a trade-priced quotation report for RTF export, then hands off to the shared report
 * routine. It does this by assigning static CF_ option fields on UniversalReport, the state that
 * the shared ReportSection reads. Because those fields are shared and static, every assignment
 * here must happen before the final call, and it replaces whatever values an earlier report left
 * behind.
 */
using Fusion.Scripting;
using static Zensania.Reports.Universal._Globals;

namespace Zensania.Reports.Universal
{
    public static class TradeQuotePriced_RTF
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            // The export type and CF_DoExport are set together so that this report is written out
            // as an RTF export.
            UniversalReport.CF_ExportType = kRTFExport;
            UniversalReport.CF_DoExport = true;
            // Show
            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = true;
            UniversalReport.CF_ShowRangeDetails = true;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = true;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;            
            // Effect the display
            UniversalReport.CF_IncludePrices = true;
            // Prices are shown at trade level with VAT excluded from them, while CF_ShowVAT below
            // stays true.
            UniversalReport.CF_IncVat = false;
            UniversalReport.CF_TradePrices = true;
            // Filter
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            // Addresses to print
            UniversalReport.CF_ReportFirstAddress = kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = kReportUseDeliveryAddress;
            // Use the report selection dialogue prior to activation or not.
            UniversalReport.CF_UseReportSelectDialogue = false;
            // Prompt the user to choose a file name for the export report.
            UniversalReport.gkPromptForExportFile = true;
            // nameof passes the literal "TradeQuotePriced_RTF" as the report name to the shared
            // routine, which returns this method's result.
            return UniversalReport.ReportSection(_object, theSection, nameof(TradeQuotePriced_RTF));
        }
    }
}
