/*
 * Sets the shared UniversalReport CF_ settings to the same values SummaryExVat uses, except that
 * CF_DoExport is true. It also sets the export-file prompt flag, then returns the result of
 * UniversalReport.ReportSection for the given room and section. Because the settings live in
 * static fields of UniversalReport, every value is reassigned here so nothing from the report that
 * ran before leaks into this one.
 */
using Fusion.Scripting;

using static Zensania.Reports.Universal._Globals;

namespace Zensania
{
    namespace Reports
    {
        namespace Universal
        {
            /// <summary>
            /// SummaryExVat_RTF
            /// This is a universal Report, all-singing-all-dancing.
            /// </summary>
            public static class SummaryExVat_RTF
            {
                /// <summary>
                /// The order matters: the settings must all be written before the last line,
                /// because UniversalReport.ReportSection can only read what is already assigned.
                /// </summary>
                [ReportSection]
                public static bool ReportSection(Room _object, LSection theSection)
                {

                    UniversalReport.CF_ReportType = kQuotationReport;
                    UniversalReport.CF_IncDecWithUnits = false;
                    UniversalReport.CF_ExportType = kRTFExport;
                    // Export is turned on, with kRTFExport as the type assigned just above.
                    UniversalReport.CF_DoExport = true;
                    UniversalReport.CF_ShowCustomerDetails = true;
                    UniversalReport.CF_ShowDealerDetails = true;
                    UniversalReport.CF_ShowRangeDetails = true;
                    UniversalReport.CF_ShowItemLists = false;
                    UniversalReport.CF_ShowTotals = true;
                    UniversalReport.CF_ShowProposedPayments = false;
                    UniversalReport.CF_ShowFreeText = true;
                    UniversalReport.CF_ShowClientSignature = false;
                    UniversalReport.CF_IncludePrices = true;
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
                    UniversalReport.CF_ReportFirstAddress = kReportUseHomeAddress;
                    UniversalReport.CF_ReportSecondAddress = kReportUseDeliveryAddress;
                    UniversalReport.CF_UseReportSelectDialogue = false;


                    UniversalReport.gkPromptForExportFile = true;

                    // nameof yields the class name as a compile-time string, so renaming the class
                    // changes the value passed here.
                    return UniversalReport.ReportSection(_object, theSection, nameof(SummaryExVat_RTF));
                }
            }
        }
    }
}
