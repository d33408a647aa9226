using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Program.Tests
{
    /**
     * The catalogue scripts (002) run by FusionHost on a copy of tests/data/002/catalogue.json, each in a
     * folder of its own (the catalogue's file and the user's folders). Their WinForms dialogs are answered in-process.
     */
    public class CatalogueScriptsTests
    {
        private static readonly string gkScripts = HostRun.Bin("CatalogueScripts.dll");

        /** One run: the folder it ran in, the catalogue it saved, the messages it showed. */
        private sealed class JobRun
        {
            internal string Folder;
            internal JObject Catalogue;
            internal List<string> Messages;
            internal string Output;

            internal string File(string name) => Path.Combine(Folder, name);
            internal JObject Unit(string name) => (JObject)Catalogue["Units"].First(u => (string)u["Name"] == name);
            internal JObject Drawing(int group, int number) =>
                (JObject)Catalogue["DrawingGroups"].First(g => (int)g["Id"] == group)["Drawings"].FirstOrDefault(d => (int)d["Number"] == number);
        }

        /**
         * Runs an entry on the test catalogue (changed first by edit, if given), answering its dialogs in order (an
         * answer "./name" is the file of that name in the run's folder).
         */
        private static JobRun Run(string entry, Action<JObject, string> edit, params string[] answers)
        {
            JObject model = JObject.Parse(System.IO.File.ReadAllText(HostRun.Data("002", "catalogue.json")));
            var run = new JobRun { Folder = Path.Combine(Path.GetTempPath(), "c-" + Guid.NewGuid()) };
            Directory.CreateDirectory(run.Folder);
            model["Catalogue"]["CatalogueFileSpec"] = run.File("TestKitchens.cat");
            edit?.Invoke((JObject)model["Catalogue"], run.Folder);
            string input = run.File("in.json");
            System.IO.File.WriteAllText(input, model.ToString());
            Environment.SetEnvironmentVariable("FUSION_HOME", run.Folder);
            using (var user = new FormAnswerer(answers.Select(a => a.StartsWith("./") ? run.File(a.Substring(2)) : a).ToArray<object>()))
            {
                int code = HostRun.Run(out run.Output, out string errors, gkScripts, entry, input, "--out", run.File("out.json"));
                Assert.True(code == 0, errors);
                run.Messages = user.Messages;
                Assert.Empty(user.Unused);
            }
            run.Catalogue = (JObject)JObject.Parse(System.IO.File.ReadAllText(run.File("out.json")))["Catalogue"];
            return run;
        }

        private static string Write(string folder, string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            System.IO.File.WriteAllLines(path, lines, Encoding.UTF8);
            return path;
        }

        [Fact]
        public void RemoveSeriesKeepsTheFirstSeriesAndMovesTheOverridesToIt()
        {
            JobRun run = Run("Remove Series", (c, folder) => {
                foreach (JObject unit in c["Units"]) {
                    unit["Series"] = new JArray(0);
                }
                c["DLTTypeForSeries"] = 280;
                c["BaseCatalogueFileID"] = 1077010400;
                c["DLTTypes"].Last.AddAfterSelf(JObject.Parse("{'Id': 280, 'Entries': [{'Id': 1, 'ParameterOverrides': [{'Id': 7, 'Series': [1, 2], 'Values': {'1': 10, '2': 20}, 'Minimums': {'2': 5}, 'Maximums': {'2': 30}}]}]}"));
                Write(folder, "UserStrings.ini", "[17223_320]", "1=Standard");
            });
            Assert.Equal("[{\"Id\":0,\"Name\":\"Standard\"}]", run.Catalogue["SeriesList"].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Equal(1, (int)run.Catalogue["DLTTypeForSeries"]);
            JObject moved = (JObject)run.Catalogue["DLTTypes"].Last["Entries"][0]["ParameterOverrides"][0];
            Assert.Equal("[1]|20|5|30", moved["Series"].ToString(Newtonsoft.Json.Formatting.None) + "|" + moved["Values"]["1"] + "|" + moved["Minimums"]["1"] + "|" + moved["Maximums"]["1"]);
            Assert.Equal("The log file is created at " + run.File("TestKitchens.cat.series.log"), run.Messages.Single());
            Assert.Contains("Series has been removed", System.IO.File.ReadAllText(run.File("TestKitchens.cat.series.log"), Encoding.Unicode));
        }

        [Fact]
        public void ProcessTranslationsAppliesEachRowType()
        {
            JobRun run = Run("Process Translations", (c, folder) => Write(folder, "de.txt", "DATA TYPE\tKey Field\tDescription",
                "UNIT\t1:B600\tUnterschrank 600 Eiche", "UNIT_SHORT\tW600\t\"Oberschrank\"", "DLTTYPE\t10\tTürfarbe", "DLTENTRY\t10_1\tweiß",
                "COLOURLINK\t1\tKorpusfarbe", "COLOURSTRING\t3\tgrau", "UNITTYPE\t1_2\tTürschränke", "MATERIAL\t5\tAltrot",
                "HEIGHTCAT\t1\tBoden", "FACTORGROUP\t2\tTüren", "LAYER\t2\tWände", "EXCHANGEMARK\t3\tEM3", "UNIT\tNONE\tx", "DLTENTRY\t10_9\tx"), "./de.txt");
            Assert.Equal("Unterschrank 600 Eiche", (string)run.Unit("B600")["Descriptions"]["1"]["Recommended"]);
            Assert.Equal("Oberschrank", (string)run.Unit("W600")["Descriptions"]["0"]["Short"]);
            Assert.Equal("Türfarbe|weiß", run.Catalogue["DLTTypes"][0]["Description"] + "|" + run.Catalogue["DLTTypes"][0]["Entries"][0]["Name"]);
            Assert.Equal("Korpusfarbe|grau|4", run.Catalogue["LinkedColours"][0]["Description"] + "|" + run.Catalogue["ColourStrings"][2]["Name"] + "|" + run.Catalogue["ColourStrings"][2]["Material"]);
            Assert.Equal("Türschränke|Altrot|Boden", run.Catalogue["PrimaryTypes"][0]["Secondary"][0]["Description"] + "|" + run.Catalogue["Shaders"][4]["Description"] + "|" + run.Catalogue["HeightCategories"][0]["Description"]);
            Assert.Equal("Türen|Wände|False|EM3|EM3", run.Catalogue["FactorGroups"]["2"] + "|" + run.Catalogue["Layers"][1]["Name"] + "|" + run.Catalogue["Layers"][1]["Selectable"] + "|" + run.Catalogue["ExchangeMarks"][0]["Name"] + "|" + run.Catalogue["ExchangeMarks"][0]["Desc"]);
            Assert.Equal(new[] { "Select the Import File", "Finished" }, run.Messages);
        }

        [Fact]
        public void UpperCaseDLTUpperCasesTheFirstLetters()
        {
            JobRun run = Run("UpperCase 1st DLT Entries/Colour strings/Unit descriptions", null);
            Assert.Equal("White|Oak", run.Catalogue["DLTTypes"][0]["Entries"][0]["Name"] + "|" + run.Catalogue["DLTTypes"][0]["Entries"][1]["Name"]);
            Assert.Equal("White gloss|Natural oak|Grey", string.Join("|", run.Catalogue["ColourStrings"].Select(c => (string)c["Name"])));
            Assert.Equal("Base unit 600 oak|Base 600", run.Unit("B600")["Descriptions"]["1"]["Recommended"] + "|" + run.Unit("B600")["Descriptions"]["0"]["Short"]);
            Assert.Equal(new[] { "Done, Total changes = 12" }, run.Messages);
            Assert.True(System.IO.File.Exists(run.File("TestKitchens.cat_dltinfo.txt")));
        }

        [Fact]
        public void CopyNeutralPricesCopiesTheDefaultSeriesTables()
        {
            JobRun run = Run("Copy Neutral Prices into All Other Series", null, "Yes");
            JToken oak = run.Unit("B600")["PriceTables"].Single(t => (int)t["Series"] == 1);
            Assert.Equal("100|160|2", oak["TablePrices"]["1"]["1"] + "|" + oak["TablePrices"]["2"]["2"] + "|" + oak["FactorGroup"]);
            Assert.Equal(80.0, (double)run.Unit("W600")["PriceTables"].Single(t => (int)t["Series"] == 1)["TablePrices"]["1"]["1"]);
            Assert.Equal(2, run.Messages.Count);
        }

        [Fact]
        public void UpdateEcoTaxWritesTheBandCountsIntoTheGeneralData()
        {
            JobRun run = Run("Update Eco Tax", null, "Yes");
            Assert.Equal("{\"9012\":\"1\",\"9013\":\"1\",\"9016\":\"base unit 600\"}", run.Unit("B600")["GenTexts"].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Empty(run.Unit("W600")["GenTexts"]);
            Assert.Equal("Finished.", run.Messages.Last());
        }

        [Fact]
        public void UsedMaterialsMarksWhatNothingUses()
        {
            JobRun run = Run("Look for Used Local Materials", null);
            Assert.Equal("A|B|±C", string.Join("|", run.Catalogue["ColourStrings"].Select(c => (string)c["SortCode"])));
            Assert.Equal("White|Oak|Blue tile|Grey|±Old red", string.Join("|", run.Catalogue["Shaders"].Select(c => (string)c["Description"])));
            string log = System.IO.File.ReadAllText(run.File("TestKitchens.cat.usedmaterials.log"), Encoding.Unicode);
            Assert.Contains("100_9\told plinth\tUnused", log);
            Assert.Contains("500_1001\tbar handle 160\tUsed\tH1\t", log);
        }

        [Fact]
        public void ItemTypesGoOutThroughTheAnalysesAndBack()
        {
            JobRun export = Run("Export Catalogue Info", null);
            string[] exported = System.IO.File.ReadAllLines(export.File("TestKitchens.cat.export.log"), Encoding.Unicode);
            Assert.StartsWith("B600\tbase unit 600\tOBC:0,REP:0,DIM:1,HEI:FLR,HNG:0,", exported[0]);
            string markers = Write(export.Folder, "markers.txt", "BASE\t" + exported[0].Split('\t')[2], "WALL\t" + exported[1].Split('\t')[2], "SHORT\tOBC:0,REP");
            JobRun analyses = Run("Analyses Catalogue Info", null, export.File("TestKitchens.cat.export.log"), markers);
            string analysed = analyses.File("TestKitchens.cat.exportAnalysed.log");
            JobRun import = Run("Import Catalogue Info", null, analysed);
            Assert.Equal("BASE|WALL", import.Unit("B600")["ItemType"] + "|" + import.Unit("W600")["ItemType"]);
        }

        [Fact]
        public void DetectLargePolygonsLogsPolygonsOfMoreThan30Points()
        {
            JobRun run = Run("Detect Large Polygons", null);
            string[] log = System.IO.File.ReadAllLines(run.File("TestKitchens.cat_largePolgons.log"), Encoding.Unicode);
            Assert.Equal(new[] { "Drawing Group\tDrawing Number\tSurface Number\tNumber of Points", "100\t1\t1\t32" }, log);
            Assert.StartsWith("Finished detecting large polygons in Test Kitchens.", run.Messages.Single());
        }

        [Fact]
        public void PriceTablesExportedAreImportedBackToTheSameTables()
        {
            JobRun export = Run("MultiPriceTableExport", null, "./prices.txt");
            JobRun import = Run("MultiPriceTableImport", (c, folder) => {
                foreach (JObject table in c["Units"].SelectMany(u => u["PriceTables"] ?? new JArray())) {
                    table["TablePrices"] = new JObject();
                    table.Remove("Bands");
                }
            }, export.File("prices.txt"));
            foreach (string unit in new[] { "B600", "W600" }) {
                Assert.Equal(Tables(export.Unit(unit)), Tables(import.Unit(unit)));
            }
            Assert.Empty(import.Messages.Skip(1));
        }

        private static string Tables(JObject unit) =>
            string.Join("\n", unit["PriceTables"].Select(t => t.ToString(Newtonsoft.Json.Formatting.None)).OrderBy(t => t));

        [Fact]
        public void ComponentLinksBuildsTheUnitsLinkList()
        {
            JobRun run = Run("Component Links", (c, folder) => {
                Write(folder, "links.txt", "B600\t77\tH1\t2\tC\tW600\t1\tP\tW600");
                ((JArray)c["Units"][0]["PriceTables"]).Add(c["Units"][0]["PriceTables"][0].DeepClone());
            }, "OK", "./links.txt", "./links.log");
            Assert.Equal("{\"Type\":\"UnitList\",\"Id\":77,\"Name\":\"B600\",\"Items\":[{\"Name\":\"H1\",\"Status\":\"Compulsary\"},{\"Name\":\"H1\",\"Status\":\"Compulsary\"},{\"Name\":\"W600\",\"Status\":\"Prompted\"}]}",
                         run.Catalogue["LinkLists"].Single().ToString(Newtonsoft.Json.Formatting.None));
            Assert.Equal("[{\"Type\":\"UnitList\",\"Id\":77}]", run.Unit("B600")["Links"].ToString(Newtonsoft.Json.Formatting.None));
            Assert.Empty(run.Unit("B600")["PriceTables"]);
            Assert.Contains("Found Component unit W600", System.IO.File.ReadAllText(run.File("links.log")));
        }

        [Fact]
        public void AutoHandleCreationBuildsTheEnabledHandleDrawings()
        {
            JobRun run = Run("Auto Handle Creation", null);
            Assert.Equal("AutoHandleCreation returned True", run.Output.Trim());
            Assert.Equal("bar handle 128 (HAN1)", (string)run.Drawing(500, 11005)["Description"]);
            Assert.Equal("bar handle 128 (GLH1)", (string)run.Drawing(515, 11005)["Description"]);
            Assert.Equal("knob (DRH1)", (string)run.Drawing(510, 5)["Description"]);
            JObject surface = (JObject)run.Drawing(506, 5)["Surfaces"][0];
            Assert.Equal(new[] { 500, 1003 }, new[] { (int)surface["AliasGroup"], (int)surface["AliasNumber"] });
            Assert.Equal("bar handle 160", (string)run.Drawing(500, 1001)["Description"]);
            Assert.Equal("-80,80|-10,10 -64,64|-10,10", Spans(run.Drawing(515, 15005)) + " " + Spans(run.Drawing(515, 16006)));
        }

        /** The x and z offsets of a handle drawing's points: "min,max|min,max". */
        private static string Spans(JObject drawing)
        {
            var points = drawing["Surfaces"][0]["Points"].Select(p => p["D"]).ToList();
            return points.Min(p => (double)p[3]) + "," + points.Max(p => (double)p[3]) + "|" + points.Min(p => (double)p[5]) + "," + points.Max(p => (double)p[5]);
        }

        [Fact]
        public void DrosExportListsTheDrawingsOfTheGroupsNotExcluded()
        {
            string output = Path.Combine(Path.GetTempPath(), "dros-" + Guid.NewGuid() + ".txt");
            JobRun run = Run("DrosExport", (c, folder) => {
                Write(Directory.CreateDirectory(Path.Combine(folder, "Preferences")).FullName, "Dros.ini", "[Import]", "ExcludeDrawingGroups=excluded.txt");
                Write(Path.Combine(folder, "Preferences"), "excluded.txt", "500", "510");
            }, output);
            string[] lines = System.IO.File.ReadAllLines(output);
            Assert.Equal("4711\tTest Kitchens", lines[0]);
            Assert.Equal(new[] { "100\tCabinets\t1\tbase 600", "100\tCabinets\t9\told plinth" }, new[] { lines[1], lines[4] });
            Assert.Equal(5, lines.Length);
        }

        // ---- the rules the jobs rest on ----

        [Fact]
        public void RemoveSeriesRefusesWhileAUnitUsesTwoSeries()
        {
            JobRun run = Run("Remove Series", null);
            Assert.Equal(2, run.Catalogue["SeriesList"].Count());
            string log = System.IO.File.ReadAllText(run.File("TestKitchens.cat.series.log"), Encoding.Unicode);
            Assert.Contains("Units that use series\nB600\nW600\n", log.Replace("\r", ""));
            Assert.EndsWith("Series can not be removed", log.Trim());
        }

        // translation row types
        [Fact]
        public void TranslationsWithoutAKeyFieldColumnAreRefusedWithTheScriptsMessage()
        {
            JobRun run = Run("Process Translations", (c, folder) => Write(folder, "de.txt", "DATA TYPE\tKey\tDescription", "DLTTYPE\t10\tTürfarbe"), "./de.txt");
            Assert.Equal(new[] { "Select the Import File", "Error, can't find column for 'Key Field'", "Finished" }, run.Messages);
            Assert.Equal("door colour", (string)run.Catalogue["DLTTypes"][0]["Description"]);
        }

        // price-table round trip
        [Fact]
        public void PriceTableImportWithAMissingHeadingIsRefusedWithTheScriptsMessage()
        {
            JobRun run = Run("MultiPriceTableImport", (c, folder) => Write(folder, "prices.txt",
                "UNM:\tDSC:\tLKPR:\tSERIES:\tSTART:\tFINISH:\tGPHC:\tPRLT1:\tPRLT2:\tPRLT3:\tPRTABTYP:\tPRTABSTG:\tBNDTYPEX:\tBNDDIMX:\tBNDTYPEY:\tBNDDIMY:\tBNDTYPEZ:\tBNDDIMZ:\tRNDSIZE:\tINDEX:\tFACGRP:\tEXCHGE:\tPRTABID:\tPRTYPE:\tPERCENT:\tPGName:\tPGEntry:",
                "W600\twall unit 600\tN\t0\t\t\tN\t0\t\t\tBasic\tStandard\t\t\t\t\t\t\t0\tN\t0\t0\t1\tSingle\t0\t1\t1"), "./prices.txt");
            Assert.StartsWith("Error : Invalid number of headings in import file.\nUNM: =UNM:\nDSC: =Correct values are: ", run.Messages[1]);
            Assert.Equal(80.0, (double)run.Unit("W600")["PriceTables"][0]["TablePrices"]["1"]["1"]);
        }

        // handle numbering
        [Fact]
        public void HandleDialogRefusesANumberOutOfItsRangeAndAnEnabledEmptyBox()
        {
            JobRun run = Run("Auto Handle Creation", (c, folder) => c.Root["System"]["Dialogs"]["Automated Handle Dialog"] = JArray.Parse(
                "[{'Check': {'Knobs': true}}, {'Set': {'Knobs': '1001'}}, {'Press': 'OK'}, {'Press': 'Cancel'}]"), "OK", "OK");
            Assert.Equal(new[] {
                "Drawing Number entered in Knobs isn't valid, please enter a drawing number between 2 and 1000 or between 100002 and 101000",
                "There is a checkbox enabled that has an empty box, please either enter a drawing number in the box or disable the checkbox" }, run.Messages);
            Assert.Equal(4, run.Catalogue["DrawingGroups"].Count());
            Assert.Equal(3, run.Catalogue["DrawingGroups"][1]["Drawings"].Count());
        }

        [Fact]
        public void ComponentLinksCancelledAtTheImportFileChangesNothing()
        {
            JobRun run = Run("Component Links", null, "OK", "Cancel", "OK");
            Assert.Equal("Operation cancelled...", run.Messages.Last());
            Assert.Empty(run.Catalogue["LinkLists"]);
            Assert.Equal(3, run.Unit("B600")["PriceTables"].Count());
        }
    }
}
