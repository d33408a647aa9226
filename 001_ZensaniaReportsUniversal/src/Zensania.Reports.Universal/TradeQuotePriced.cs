/*
 * Assigns UniversalReport's shared CF_ settings for a quotation-type report, then returns
 * UniversalReport.ReportSection's result for the room and section. Item lists, trade prices, and
 * category and manufacturer subtotals are switched on, prices exclude VAT, and the remaining flags
 * match SummaryExVat. Because these are static fields, the whole list is written on every call, so
 * no value set by a previously run report remains.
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
            /// TradeQuotePriced
            /// This is a universal Report, all-singing-all-dancing.
            /// </summary>
            public static class TradeQuotePriced
            {
                /// <summary>
                /// All settings precede the final call, which sees only what has already been
                /// assigned.
                /// </summary>
                [ReportSection]
                public static bool ReportSection(Room _object, LSection theSection)
                {

                    UniversalReport.CF_ReportType = kQuotationReport;
                    UniversalReport.CF_IncDecWithUnits = false;
                    UniversalReport.CF_ExportType = kRTFExport;
                    UniversalReport.CF_DoExport = false;
                    UniversalReport.CF_ShowCustomerDetails = true;
                    UniversalReport.CF_ShowDealerDetails = true;
                    UniversalReport.CF_ShowRangeDetails = true;
                    // Item lists are enabled only in this report among the report classes here.
                    UniversalReport.CF_ShowItemLists = true;
                    UniversalReport.CF_ShowTotals = true;
                    UniversalReport.CF_ShowProposedPayments = false;
                    UniversalReport.CF_ShowFreeText = true;
                    UniversalReport.CF_ShowClientSignature = false;
                    UniversalReport.CF_IncludePrices = true;
                    UniversalReport.CF_IncVat = false;
                    // Trade prices are enabled here while CF_IncVat stays false.
                    UniversalReport.CF_TradePrices = true;
                    UniversalReport.CF_ShowProfit = false;
                    UniversalReport.CF_ShowBalance = false;
                    UniversalReport.CF_ShowVAT = true;
                    // Both subtotal flags are on here and off in every other report class shown.
                    UniversalReport.CF_ShowCategorySubTotals = true;
                    UniversalReport.CF_ShowManufacturerSubTotals = true;
                    UniversalReport.CF_ShowRoomGraphic = false;
                    UniversalReport.CF_ShowConciseRangeDetails = false;
                    UniversalReport.CF_CollateComponentUnits = false;
                    UniversalReport.CF_ReportFirstAddress = kReportUseHomeAddress;
                    UniversalReport.CF_ReportSecondAddress = kReportUseDeliveryAddress;
                    UniversalReport.CF_UseReportSelectDialogue = false;


                    UniversalReport.gkPromptForExportFile = true;

                    // The third argument is empty, as in SummaryExVat.
                    return UniversalReport.ReportSection(_object, theSection, string.Empty);
                }
            }
        }
    }
}
