/*
 * Applies the same quotation settings as ProfitLoss, with VAT included, trade prices, profit shown
 * and no proposed payments or signature, but turns export on. It then hands the room and section
 * to UniversalReport.ReportSection.
 */
using System.Windows.Forms;
using Fusion.Scripting; 

namespace Zensania.Reports.Universal
{
    public static class ProfitLoss_RTF
    {
        [ReportSectionAttribute()]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            // Turning export on is the only setting that differs from ProfitLoss, and the
            // export-file prompt flag below stays true.
            UniversalReport.CF_DoExport = true;

            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = true;
            UniversalReport.CF_ShowRangeDetails = true;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = true;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = true;
            ////////////////////////////////////////////////
            UniversalReport.CF_IncVat = true;
            UniversalReport.CF_TradePrices = true;
            UniversalReport.CF_ShowProfit = true;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            /////////////////////////////////////////////
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;

            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;


            // All of these settings are static and shared between report sections. Each one is
            // written here because the ReportSection call at the end reads no other input.
            UniversalReport.CF_UseReportSelectDialogue = false;
            UniversalReport.gkPromptForExportFile = true;


            // The class name is passed because export is on. Across these report files, the name
            // is given only when CF_DoExport is true.
            return UniversalReport.ReportSection(_object, theSection, typeof(ProfitLoss_RTF).Name);
        }
    }
}
