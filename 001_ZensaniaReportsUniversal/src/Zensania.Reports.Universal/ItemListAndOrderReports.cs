/*
 * Defines seven report entry points, each a static class whose ReportSection method sets up the
 * shared UniversalReport for one variant of an item list or an order, then passes the room and
 * section to UniversalReport.ReportSection and returns its result. The settings travel through
 * static CF_ fields and gkPromptForExportFile on UniversalReport, so each entry point assigns them
 * before the delegated call. Each entry point assigns the same full set of fields, so nothing set
 * by an earlier report carries over into the next one. The item-list variants build a quotation
 * report with prices and subtotals. The order variants build an order report without prices but
 * with customer and range details. Variants also differ in VAT inclusion, whether output is
 * exported, and in what format.
 */
namespace Zensania.Reports.Universal
{
    using Fusion.Scripting;

    /// <summary>
    /// Item-list quotation exported as TXT with prices shown excluding VAT; it is the only
    /// item-list variant with CF_IncVat false.
    /// </summary>
    public static class ItemListExVat_TXT
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            // The item lists run as quotation reports, unlike the Order classes below, which use
            // kOrderReport.
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            // A TXT export type takes effect here together with CF_DoExport true; the non-export
            // variants keep the RTF type but set CF_DoExport false.
            UniversalReport.CF_ExportType = _Globals.kTXTExport;
            UniversalReport.CF_DoExport = true;

            // Customer, dealer and range details are all hidden, so only the item lists and free
            // text among the section flags are switched on, plus VAT and the two subtotal levels
            // further down.
            UniversalReport.CF_ShowCustomerDetails = false;
            UniversalReport.CF_ShowDealerDetails = false;
            UniversalReport.CF_ShowRangeDetails = false;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = true;
            // Prices stay on through CF_IncludePrices, but CF_IncVat false makes them ex-VAT
            // figures. CF_ShowVAT is still true, so it is a separate switch from the inclusion of
            // VAT in the prices.
            UniversalReport.CF_IncVat = false;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            // Item-list variants list the home address first and the delivery address second; the
            // Order classes swap this pair.
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            // Set on every variant, including those with CF_DoExport false. No variant here sets
            // it false.
            UniversalReport.gkPromptForExportFile = true;
            // All configuration must already be in the static fields at this point. The third
            // argument is the class's own name via typeof, "ItemListExVat_TXT" here, so renaming
            // the class changes the value passed.
            return UniversalReport.ReportSection(_object, theSection, typeof(ItemListExVat_TXT).Name);
        }
    }

    /// <summary>
    /// On-screen item-list quotation with VAT-inclusive prices and no export.
    /// </summary>
    public static class ItemListIncVat
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            // The RTF type is assigned even though CF_DoExport is false, keeping the field at the
            // same value as in the other non-export variant, Order.
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = false;

            UniversalReport.CF_ShowCustomerDetails = false;
            UniversalReport.CF_ShowDealerDetails = false;
            UniversalReport.CF_ShowRangeDetails = false;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = true;
            UniversalReport.CF_IncVat = true;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            // The non-export variants pass string.Empty as the third argument, where the exporting
            // variants pass their class name.
            return UniversalReport.ReportSection(_object, theSection, string.Empty);
        }
    }

    /// <summary>
    /// Same settings as ItemListIncVat, except that CF_DoExport is true, so the VAT-inclusive item
    /// list is exported as RTF.
    /// </summary>
    public static class ItemListIncVat_RTF
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = true;

            UniversalReport.CF_ShowCustomerDetails = false;
            UniversalReport.CF_ShowDealerDetails = false;
            UniversalReport.CF_ShowRangeDetails = false;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = true;
            UniversalReport.CF_IncVat = true;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            // Passes "ItemListIncVat_RTF", the class name taken through typeof.
            return UniversalReport.ReportSection(_object, theSection, typeof(ItemListIncVat_RTF).Name);
        }
    }

    /// <summary>
    /// Matches ItemListIncVat_RTF in every flag except CF_ExportType, which is TXT here. It differs
    /// from ItemListExVat_TXT only in CF_IncVat.
    /// </summary>
    public static class ItemListIncVat_TXT
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kQuotationReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kTXTExport;
            UniversalReport.CF_DoExport = true;

            UniversalReport.CF_ShowCustomerDetails = false;
            UniversalReport.CF_ShowDealerDetails = false;
            UniversalReport.CF_ShowRangeDetails = false;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            UniversalReport.CF_IncludePrices = true;
            UniversalReport.CF_IncVat = true;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            UniversalReport.CF_ShowCategorySubTotals = true;
            UniversalReport.CF_ShowManufacturerSubTotals = true;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            return UniversalReport.ReportSection(_object, theSection, typeof(ItemListIncVat_TXT).Name);
        }
    }

    /// <summary>
    /// On-screen order report with no export. It shows customer and range details but no prices.
    /// </summary>
    public static class Order
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            // Order report type, in contrast to the quotation type used by all item-list variants
            // above.
            UniversalReport.CF_ReportType = _Globals.kOrderReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = false;

            // Customer details and range details are switched on here, while the item-list
            // variants hide both.
            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = false;
            UniversalReport.CF_ShowRangeDetails = true;
            UniversalReport.CF_ShowItemLists = true;
            UniversalReport.CF_ShowTotals = false;
            UniversalReport.CF_ShowProposedPayments = false;
            UniversalReport.CF_ShowFreeText = true;
            UniversalReport.CF_ShowClientSignature = false;
            // With CF_IncludePrices false, CF_IncVat false is set only to keep the full set of
            // fields assigned. CF_ShowVAT stays true as in every other variant.
            UniversalReport.CF_IncludePrices = false;
            UniversalReport.CF_IncVat = false;
            UniversalReport.CF_TradePrices = false;
            UniversalReport.CF_ShowProfit = false;
            UniversalReport.CF_ShowBalance = false;
            UniversalReport.CF_ShowVAT = true;
            // Category and manufacturer subtotals are off for orders, while all item-list variants
            // turn them on.
            UniversalReport.CF_ShowCategorySubTotals = false;
            UniversalReport.CF_ShowManufacturerSubTotals = false;
            UniversalReport.CF_ShowRoomGraphic = false;
            UniversalReport.CF_ShowConciseRangeDetails = false;
            UniversalReport.CF_CollateComponentUnits = false;
            // The delivery address comes first and the home address second, the reverse of the
            // item-list variants.
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            // Like ItemListIncVat, this non-export variant passes string.Empty rather than its
            // class name.
            return UniversalReport.ReportSection(_object, theSection, string.Empty);
        }
    }

    /// <summary>
    /// Order with CF_DoExport true and RTF type; every other flag matches Order.
    /// </summary>
    public static class Order_RTF
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kOrderReport;
            UniversalReport.CF_IncDecWithUnits = false;
            UniversalReport.CF_ExportType = _Globals.kRTFExport;
            UniversalReport.CF_DoExport = true;

            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = false;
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
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            // Passes "Order_RTF", taken from the class through typeof.
            return UniversalReport.ReportSection(_object, theSection, typeof(Order_RTF).Name);
        }
    }

    /// <summary>
    /// Order exported as TXT. It differs from Order_RTF only in CF_ExportType.
    /// </summary>
    public static class Order_TXT
    {
        [ReportSection]
        public static bool ReportSection(Room _object, LSection theSection)
        {
            UniversalReport.CF_ReportType = _Globals.kOrderReport;
            UniversalReport.CF_IncDecWithUnits = false;
            // The TXT type is used together with CF_DoExport true, as in the two TXT item-list
            // variants.
            UniversalReport.CF_ExportType = _Globals.kTXTExport;
            UniversalReport.CF_DoExport = true;

            UniversalReport.CF_ShowCustomerDetails = true;
            UniversalReport.CF_ShowDealerDetails = false;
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
            UniversalReport.CF_ReportFirstAddress = _Globals.kReportUseDeliveryAddress;
            UniversalReport.CF_ReportSecondAddress = _Globals.kReportUseHomeAddress;
            UniversalReport.CF_UseReportSelectDialogue = false;

            UniversalReport.gkPromptForExportFile = true;
            // Passes "Order_TXT". Like every entry point here, it returns whatever bool
            // UniversalReport.ReportSection gives back, without checking or changing it.
            return UniversalReport.ReportSection(_object, theSection, typeof(Order_TXT).Name);
        }
    }
}
