/*
 * Holds option values for a customer-details quotation report as public static fields with initial
 * values, using the same CF_ names that the other entry points assign on UniversalReport. It has
 * no methods. Its initializers run once, when the class is first accessed, and any later write is
 * seen by every reader.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    public static class CustomerDetails
    {
        /// <summary>
        /// A single FusionSystem instance, created during static initialization and private to this
        /// class.
        /// </summary>
        private static FusionSystem kSystem = new FusionSystem();
        public static String kScriptName = "CustomerDetails.rep";
        /// <summary>
        /// Starts as a quotation report that shows only customer details and free text. Range
        /// details, item lists, prices, totals and VAT display are all off.
        /// </summary>
        public static int CF_ReportType = _Globals.kQuotationReport;
        public static bool CF_IncDecWithUnits = false;
        public static String CF_ExportType = _Globals.kRTFExport;
        public static bool CF_DoExport = false;
        public static bool CF_ShowCustomerDetails = true;
        public static bool CF_ShowDealerDetails = false;
        public static bool CF_ShowRangeDetails = false;
        public static bool CF_ShowItemLists = false;
        public static bool CF_ShowTotals = false;
        public static bool CF_ShowProposedPayments = false;
        public static bool CF_ShowFreeText = true;
        public static bool CF_ShowClientSignature = false;
        public static bool CF_IncludePrices = false;
        public static bool CF_IncVat = false;
        public static bool CF_TradePrices = false;
        public static bool CF_ShowProfit = false;
        public static bool CF_ShowBalance = false;
        public static bool CF_ShowVAT = false;
        public static bool CF_ShowCategorySubTotals = false;
        public static bool CF_ShowManufacturerSubTotals = false;
        public static bool CF_ShowRoomGraphic = false;
        public static bool CF_ShowConciseRangeDetails = false;
        public static bool CF_CollateComponentUnits = false;
        /// <summary>
        /// Home address comes first and delivery address second, the same order as the delivery
        /// notes and the reverse of the cubic capacity reports.
        /// </summary>
        public static int CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
        public static int CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
        public static bool CF_UseReportSelectDialogue = false;
        public static bool gkPromptForExportFile = true;
    }
}
