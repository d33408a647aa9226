/*
 * Exports a delivery note in RTF with the same options as DeliveryNote_RTF, except that
 * gkPromptForExportFile is cleared. It writes every option into UniversalReport's static fields
 * first and then calls UniversalReport.ReportSection, passing its own class name.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class DeliveryNote_AutoOpen
    {
        [ReportSection]
        public static Boolean ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kDeliveryNote;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = true;
            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = true;
            UniversalReport.CF_ShowRangeDetails = true;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = false;
            UniversalReport.CF_IncVat = false;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = false;
            UniversalReport.CF_ShowManufacturerSubTotals = false;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            // This is the one setting that differs from DeliveryNote_RTF. Because the field is
            // static, false remains in effect for any later report that does not set it back to
            // true.
            UniversalReport.gkPromptForExportFile = false;

            // The name passed is "DeliveryNote_AutoOpen", taken from typeof(...).Name, so renaming
            // the class changes it.
            return UniversalReport.ReportSection(_object, theSection, typeof(DeliveryNote_AutoOpen).Name);
        }
    }
}
