using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /**
     * The report scripts of 001 run as FusionHost runs them, one run to a process (their settings are static),
     * on tests/data/001/room.json: two catalogues with units (and one the room does not use), a base unit with a handle
     * (a component sub-item), a wall unit, an oven and a light kit (VAT 20 % and 5 %), a 10 % global discount, customer
     * and dealer details, proposed payments, named views and the answers to the host's dialogs. Sums by hand: ex VAT
     * 250 + 10 + 180 (Kitchens Ltd) + 400 + 50 (Appliance Co) = 890.00; 10 % off 801.00; VAT 79.20 + 72.00 + 2.25.
     */
    public class ReportScriptsTests
    {
        /** The report scripts, in their own output folder (the data files beside them) of the tests' configuration. */
        private static readonly string gkReports = HostRun.Exe("001_ZensaniaReportsUniversal", "Zensania.Reports.Universal.dll");

        private static readonly Encoding gkAnsi = Encoding.GetEncoding(1252);

        /** A scratch folder for one run: the user's folders (FUSION_HOME) and its working folder. */
        private sealed class Scratch : IDisposable
        {
            internal readonly string Folder = Path.Combine(Path.GetTempPath(), "r-" + Guid.NewGuid());

            internal Scratch() { Directory.CreateDirectory(Folder); }

            internal string Export(string name) => File.ReadAllText(Path.Combine(Folder, "Documents", name), gkAnsi);

            public void Dispose() { Directory.Delete(Folder, true); }
        }

        private static JObject Room() => JObject.Parse(File.ReadAllText(HostRun.Data("001", "room.json")));

        /** Runs a report entry on a room in a FusionHost process of its own; what it printed. */
        private static string Report(Scratch scratch, string entry, JObject room = null, string scripts = null)
        {
            string roomFile = Path.Combine(scratch.Folder, "room.json");
            File.WriteAllText(roomFile, (room ?? Room()).ToString());
            using (Process host = Process.Start(HostRun.Process(scratch.Folder, scripts ?? gkReports, entry, roomFile, "--out", Path.Combine(scratch.Folder, "saved.json"))))
            {
                string output = host.StandardOutput.ReadToEnd();
                Assert.True(host.WaitForExit(120000), entry + " did not end");
                Assert.True(host.ExitCode == 0, output);
                return output;
            }
        }

        private static void CopyColumns(Scratch scratch)
        {
            File.Copy(HostRun.Data("001", "columns/Categories - Default.ini"), Path.Combine(scratch.Folder, "Categories - Default.ini"));
        }

        private static int Count(string text, string part) => text.Split(new[] { part }, StringSplitOptions.None).Length - 1;

        /** The first line of a report that starts so, or "". */
        private static string Line(string text, string start) => text.Split('\n').FirstOrDefault(l => l.StartsWith(start)) ?? "";

        [Fact]
        public void QuotationShowsCustomerItemsDiscountVatAndPaymentsOnScreenAndInItsRtf()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "QuotePricedExVat_AutoOpen");
                Assert.Contains("Client:     Mr J Smith", shown);
                Assert.Contains("KL-H1    Handle                                £10.00", shown);
                Assert.Contains("AC-OV1  Built-in oven", shown);
                foreach (string line in new[] { "Subtotal Ex VAT        £890.00", "Discount @ 10%         £89.00", "Total Ex VAT           £801.00",
                    "Kitchens Ltd VAT @20%  £79.20", "Appliance Co VAT @20%  £72.00", "Appliance Co VAT @5%   £2.25", "Grand Total Inc VAT    £954.45" })
                {
                    Assert.Contains(line, shown);
                }
                Assert.Contains("On completion  75  £715.84", shown);
                string rtf = scratch.Export("QuotePricedExVat_AutoOpen.rtf");
                Assert.StartsWith("{\\rtf1", rtf);
                Assert.Contains("Mr J Smith", rtf);
                Assert.Contains("£954.45", rtf);
                Assert.Equal(1, Count(rtf, "On completion"));
            }
        }

        [Fact]
        public void QuotationRtfListsARangesLongDescriptionOnceAndEachOfItsColourLinks()
        {
            JObject room = Room();
            JObject catalogue = (JObject)room["Room"]["CatRefs"][0]["Catalogue"];
            ((JArray)catalogue["LinkedColours"]).Add(new JObject { ["Id"] = 102, ["Description"] = "Knob" });
            JObject range = (JObject)catalogue["DLTTypes"][0]["Entries"][0];
            range["LongDescription"] = "Hand-painted oak";
            range["ColourLists"]["102"] = new JArray(2, 1);
            using (var scratch = new Scratch())
            {
                Report(scratch, "QuotePricedExVat_AutoOpen", room);
                string rtf = scratch.Export("QuotePricedExVat_AutoOpen.rtf");
                Assert.Equal(1, Count(rtf, "Hand-painted oak"));
                Assert.Contains("Knob", rtf);
            }
        }

        [Fact]
        public void TradeQuotationListsTradePricesAndTheirTotal()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "TradeQuotePriced");
                Assert.Contains("KL-B600  Base unit 600                         £150.00", shown);
                Assert.Contains("Trade Total  £595.00", shown);
                Assert.DoesNotContain("Grand Total", shown);
            }
        }

        [Fact]
        public void ProfitAndLossTakesTheDiscountOffTheRetailTotal()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "ProfitLoss");
                Assert.Contains("Retail Total     £801.00", shown);
                Assert.Contains("Trade Total      £595.00", shown);
                Assert.Contains("Profit/Loss      £206.00", shown);
            }
        }

        [Fact]
        public void ProfitAndLossTakesAManufacturersDiscountOffItsOwnItems()
        {
            JObject room = Room();
            room["Room"]["DiscountType"] = "ByManufacturer";
            room["Room"]["ManfDiscounts"] = new JObject { ["2"] = 10 };
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "ProfitLoss", room);
                Assert.Contains("Appliance Co  Discount @ 10%  £45.00", shown);
                Assert.Contains("Retail Total                  £845.00", shown);
                Assert.Contains("Profit/Loss                   £250.00", shown);
            }
        }

        [Fact]
        public void SummaryGraphicShowsTheViewChosenInItsDialog()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "Summary_Graphic");
                Assert.Contains("Summary", shown);
                Assert.Contains("[dialog] (Add)", shown);
                Assert.Contains("View - Plan", shown);
                Assert.Contains("[Plan view Plan 1]", shown);
                Assert.DoesNotContain("KL-B600", shown);
            }
        }

        [Fact]
        public void ItemListShowsPricesWithVatAndNoCustomer()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "ItemListIncVat");
                Assert.Contains("Item List", shown);
                Assert.Contains("KL-B600  Base unit 600                         £300.00", shown);
                Assert.Contains("Kitchens Ltd Subtotal Inc VAT  £528.00", shown);
                Assert.DoesNotContain("Mr J Smith", shown);
            }
        }

        [Fact]
        public void DeliveryNoteListsItemsWithoutPricesAndWritesItsRtf()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "DeliveryNote_AutoOpen");
                Assert.Contains("Delivery Note", shown);
                Assert.Contains("Plot 4, New Road", shown);
                Assert.Contains("AC-LED1  LED light kit", shown);
                Assert.DoesNotContain("£", shown);
                Assert.Contains("LED light kit", scratch.Export("DeliveryNote_AutoOpen.rtf"));
            }
        }

        [Fact]
        public void OrderGivesEachChosenManufacturerItsOwnPage()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "Order");
                Assert.Contains("[dialog] select Kitchens Ltd Classic, Appliance Co 2024", shown);
                string[] pages = shown.Split(new[] { "---- page " }, StringSplitOptions.None);
                Assert.Equal(3, pages.Length);
                Assert.Contains("To:         Kitchens Ltd Classic", pages[1]);
                Assert.Contains("KL-W600", pages[1]);
                Assert.Contains("To:         Appliance Co 2024", pages[2]);
                Assert.Contains("AC-OV1", pages[2]);
                Assert.DoesNotContain("KL-W600", pages[2]);
            }
        }

        [Fact]
        public void SurveyShowsTheUnitsCubicCapacityAndItsSubtotal()
        {
            using (var scratch = new Scratch())
            {
                CopyColumns(scratch);
                string shown = Report(scratch, "CubicCapacityReport");
                Assert.Contains("Survey", shown);
                Assert.Contains("KL-B600  Base unit 600                         0.350", shown);
                Assert.Contains("Items Sub Total  0.530", shown);
                Assert.DoesNotContain("£", shown);
            }
        }

        [Fact]
        public void PlanSheetShowsTheAnnotatedPlanCustomerAndItemList()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "GraphicReport");
                Assert.Contains("[Plan view AnotPlan]", shown);
                Assert.Contains("Mr J Smith", shown);
                Assert.Contains("4  OV1   Built-in oven", shown);
                // the light kit annotated "L", not a number, is listed first
                JObject room = Room();
                room["Room"]["Objects"][4]["Annotation"] = "L";
                Assert.Contains("1  LED1", Report(scratch, "GraphicReport", room));
            }
        }

        [Fact]
        public void DilineCoverSheetShowsTheChosenViewRangeAndTrimAndKeepsTheChoice()
        {
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "DilineReport");
                Assert.Contains("[Elevation2 view Front wall]", shown);
                Assert.Contains("Oak Shaker", shown);
                Assert.Contains("Oak plinth", shown);
                Assert.Contains("15 / 3 / 2024", shown);
                Assert.Contains("NamedView=Front wall", File.ReadAllText(Path.Combine(scratch.Folder, "AppData", "diline.ini")));
                Assert.Equal(5, ((JArray)JObject.Parse(File.ReadAllText(Path.Combine(scratch.Folder, "saved.json")))["Room"]["Objects"]).Count);
            }
        }

        /** A manufacturer's discount goes on its own catalogue's items, on screen and in the export alike. */
        [Theory]
        [InlineData("ByManufacturer", "ManfDiscounts", "2", 10, "Appliance Co  Discount @ 10%  £45.00", "£845.00", "£1,007.25")]
        [InlineData("ByCategory", "CategoryDiscounts", "cApplianceCat", 5, "Appliances Discount @ 5%  £20.00", "£870.00", "£1,036.50")]
        public void DiscountsOfManufacturersAndCategoriesGoOnTheirItemsOnly(string type, string list, string key, int percent, string discount, string exVat, string incVat)
        {
            JObject room = Room();
            room["Room"]["DiscountType"] = type;
            room["Room"][list] = new JObject { [key] = percent };
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, "QuotePricedExVat_AutoOpen", room);
                Assert.Contains(discount, shown);
                Assert.Equal(1, Count(shown, "Discount @"));
                Assert.EndsWith(" " + exVat, Line(shown, "Total Ex VAT"));
                Assert.EndsWith(" £88.00", Line(shown, "Kitchens Ltd VAT @20%"));
                Assert.EndsWith(" " + incVat, Line(shown, "Grand Total Inc VAT"));
                string rtf = scratch.Export("QuotePricedExVat_AutoOpen.rtf");
                Assert.Contains(discount.Substring(discount.LastIndexOf('£')), rtf);
                Assert.Contains(exVat, rtf);
            }
        }

        /** VAT rows count the surcharge and the collated components, also where no item list is shown. */
        [Theory]
        [InlineData("QuotePricedExVat", 2000, "Kitchens Ltd VAT @20%  £82.80", "Grand Total Inc VAT    £976.05")]
        [InlineData("QuoteCollatedExVat", 0, "Kitchens Ltd VAT @20%  £79.20", "Grand Total Inc VAT    £954.45")]
        [InlineData("SummaryExVat", 0, "Appliance Co VAT @5%   £2.25", "Grand Total Inc VAT    £954.45")]
        public void VatRowsAddUpToTheTotalWithVat(string entry, int surcharge, string vatRow, string grandTotal)
        {
            JObject room = Room();
            room["Room"]["Objects"][0]["Surcharge"] = surcharge;
            using (var scratch = new Scratch())
            {
                string shown = Report(scratch, entry, room);
                Assert.Contains(vatRow, shown);
                Assert.Contains(grandTotal, shown);
            }
        }

        /** Exports in the Formal style, and with item columns all of fixed width, are written. */
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ExportsInFormalStyleOrWithFixedColumnsAreWritten(bool formal)
        {
            using (var scratch = new Scratch())
            {
                if (formal)
                {
                    File.WriteAllText(Path.Combine(scratch.Folder, "UniversalReport.ini"), "[ReportStyle]\r\nStyle=3\r\n");
                }
                else
                {
                    CopyColumns(scratch);
                }
                Report(scratch, "QuotePricedExVat_AutoOpen");
                Assert.Contains("£954.45", scratch.Export("QuotePricedExVat_AutoOpen.rtf"));
            }
        }

        /** A numbered item-list section without its column widths, and no second one, still gives the report. */
        [Fact]
        public void ANumberedColumnSectionWithoutWidthsStillGivesTheReport()
        {
            using (var scratch = new Scratch())
            {
                File.WriteAllText(Path.Combine(scratch.Folder, "Categories - Default.ini"), "[Items:1]\r\nReportCategory=" + string.Join(",", Enumerable.Range(1, 26)) +
                    "\r\nColumnDefs=lst,ord,dsc,prc\r\nColumnHeaders=List,Code,Description,Price\r\n");
                string shown = Report(scratch, "QuotePricedExVat");
                Assert.EndsWith(" £801.00", Line(shown, "Total Ex VAT"));
            }
        }

        /** Without UniversalReport.ini the report says so (the host's message box, answered here) and still shows. */
        [Fact]
        public void WithoutItsIniTheReportSaysSoAndStillShows()
        {
            using (var scratch = new Scratch())
            {
                string scripts = Path.Combine(scratch.Folder, "Zensania.Reports.Universal.dll");
                File.Copy(gkReports, scripts);
                File.Copy(Path.Combine(Path.GetDirectoryName(gkReports), "UniversalReportStrings.txt"), Path.Combine(scratch.Folder, "UniversalReportStrings.txt"));
                File.WriteAllText(Path.Combine(scratch.Folder, "room.json"), Room().ToString());
                using (var user = new FormAnswerer())
                {
                    Assert.Equal(0, HostRun.Run(out string shown, out string errors, scripts, "QuotePricedExVat", Path.Combine(scratch.Folder, "room.json"),
                        "--out", Path.Combine(scratch.Folder, "saved.json")));
                    Assert.EndsWith("UniversalReport.ini not found", user.Messages.Single());
                    Assert.Contains("Grand Total Inc VAT    £954.45", shown);
                }
            }
        }
    }
}
