/*
 * Defines report kinds numbered 1 to 5, three export extension strings and address kinds numbered
 * 1 to 5, all as public static fields with no behaviour.
 */
namespace Zensania.Reports.Universal
{
    public static class _Globals
    {
        #region CONSTANTS
        public static int kQuotationReport = 1;
        public static int kDeliveryNote = 2;
        public static int kOrderReport = 3;
        public static int kMultiPriceReport = 4;
        public static int kTaggedReport = 5;
        public static string kTXTExport = "txt";
        public static string kRTFExport = "rtf";
        public static string kXMLExport = "xml";

        public static int kReportUseHomeAddress = 1;
        public static int kReportUseDeliveryAddress = 2;
        public static int kReportUseInstallationAddress = 3;
        public static int kReportUseInvoiceAddress = 4;
        public static int kReportUseOtherAddress = 5;

        /// <summary>
        /// Reads kReportUseHomeAddress and gets 1 because that field is declared above; if this
        /// initializer came first, it would read 0.
        /// </summary>
        public static int gkDefaultAddressTypeToUse = kReportUseHomeAddress;
        #endregion
    }

}
