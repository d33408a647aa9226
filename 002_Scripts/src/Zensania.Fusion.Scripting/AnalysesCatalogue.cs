using Fusion.Scripting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Zensania.Fusion.Scripting
{
    class AnalysesCatalogue
    {
        public static string colon = ":";
        public static string comma = ",";
        public static char comboStrDelimiter = ',';
        // 0. Outdoor Fan Condenser Unit
        public static string obc = "OBC";
        // 1. This is the description of the equipment
        public static string rep = "REP";
        // 2. These are the unit dimensions on one line
        public static string dim = "DIM";
        // 2a. This is the height value
        public static string hei = "HEI";
        // 2b. This is the height unit
        public static string hng = "HNG";
        // 2c. This is the height reliability
        public static string rel = "REL";
        // 2d. This is the width value
        public static string vax = "VAX";
        // 2e. This is the width unit
        public static string vay = "VAY";
        // 2f. This is the width reliability
        public static string vaz = "VAZ";
        // 2g. This is the depth value
        public static string ign = "IGN";
        // 2h. This is the depth unit
        public static string cwt = "CWT";
        // 2i. This is the depth reliability
        public static string wtc = "WTC";
        // 3. Cooling Capacity
        public static string cor = "COR";
        // 4. Power Input
        public static string pel = "PEL";
        // 5. Operating Weight
        public static string wto = "WTO";
        // 6. Packing List
        public static string pli = "PLI";
        // 7. Split Outdoor or Indoor
        public static string spl = "SPL";
        // 8. Split Indoor or Outdoor
        public static string sip = "SIP";
        // 9. Cooling Condensing Deg/Pressure
        public static string cei = "CEI";
        // 10. Cooling Condensing Deg/Pressure
        public static string cfi = "CFI";
        // 11. External Static Pressure
        public static string res = "RES";
        // 12. Cooling Water/Glycol
        public static string csc = "CSC";
        // 13. Layout - Unknown how to process
        public static string lay = "LAY";
        // 14. Annual testing % decline
        public static string ann = "ANN";
        // 15. Test Conditions
        public static string tib = "TIB";
        // 16. En378 Default Design set Point
        public static string ded = "DED";
        // 17. en378 Basic Design set Point
        public static string dsi = "DSI";
        // 18. Secondary Cooling Option
        public static string sco = "SCO";
        // 19. onetoone----------------
        // 20. Duct to Duct Size
        public static string rdx = "RDX";
        // 21. Male Thread Size
        public static string rmx = "RMX";
        // 22. Duct to Duct Size
        public static string rdy = "RDY";
        // 23. Male Thread Size
        public static string rmy = "RMY";
        // 24. Duct to Duct Size
        public static string rdz = "RDZ";
        // 25. Male Thread Size
        public static string rmz = "RMZ";
        // 26. Cooling Water/Glycol
        public static string rro = "RRO";
        // 27. Cooling Water/Glycol
        public static string odx = "ODX";
        // 28. Cooling Water/Glycol
        public static string omx = "OMX";
        // 29. Cooling Water/Glycol
        public static string ody = "ODY";
        // 30. Cooling Water/Glycol
        public static string omy = "OMY";
        // 31. Cooling Water/Glycol
        public static string odz = "ODZ";
        // 32. Cooling Water/Glycol
        public static string omz = "OMZ";
        // 33. Cooling Water/Glycol
        public static string oro = "ORO";

    [Main]
    [EntryName("Analyses Catalogue Info")]
    public static bool AnalysesCatalogueInfo ( Catalogue cat )
    {
           string inFileExportAnalysesCode = "";
            OpenFileDialog b = new OpenFileDialog();
            b.Title = "Select the export file we need to modify";
            b.Filter = "All Files (*.*)|*.*";
            b.FilterIndex = 1;
            b.Multiselect = false;
            if (b.ShowDialog() == DialogResult.OK)
            {
                inFileExportAnalysesCode = b.FileName;
            }

            string inAnalysesFile = "";
            OpenFileDialog bb = new OpenFileDialog();
            bb.Title = "Select the analyses file";
            bb.Filter = "All Files (*.*)|*.*";
            bb.FilterIndex = 1;
            bb.Multiselect = false;
            if (bb.ShowDialog() == DialogResult.OK)
            {
                inAnalysesFile = bb.FileName;
            }

            char inFileDelimiter = '\t';
            Dictionary<string, string> analysesData = new Dictionary<string, string>();
            List<string> analysedFile = new List<string>();

            if (inAnalysesFile != "" && inFileExportAnalysesCode != "")
            {
                // Get the data out of the analysesFile
                try
                {
                    using (StreamReader rea = new StreamReader(inAnalysesFile))
                    {
                        string line;
                        while ((line = rea.ReadLine()) != null)
                        {
                            string[] theCols = line.Split(inFileDelimiter);
                            string indoorOrOutdoor = theCols[0];
                            string analysesCode = theCols[1];
                            analysesData[indoorOrOutdoor] = analysesCode;
                        }// End of while
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("The anaylses file could not be read:");
                    Console.WriteLine(e.Message);
                }
            } //End of if..

            if (analysesData.Count > 0 && inFileExportAnalysesCode != "")
            {
                string outFileLogFile = cat.CatalogueFileSpec + ".exportAnalysed.log";
                using (StreamWriter writer = new StreamWriter(outFileLogFile, false, Encoding.Unicode))
                {

                    // Read the file we need to write and modify the search lines
                    try
                    {
                        using (StreamReader filedata = new StreamReader(inFileExportAnalysesCode))
                        {
                            string line;
                            while ((line = filedata.ReadLine()) != null)
                            {
                                string[] theCols = line.Split(inFileDelimiter);
                                string doro = theCols[0];
                                string catno = theCols[1];
                                string parsed = theCols[2];
                                string desc = theCols[3];

                                string logFileStr = "";
                                int bestMatch = 0;
                                string foundMatch = "";

                                // Iterate the markers and see what we can find
                                foreach (KeyValuePair<string, string> kvp in analysesData)
                                {
                                    string marker = kvp.Key;
                                    string analysesMarker = kvp.Value;

                                    int matchCount = FindBestUnitMatch(parsed, analysesMarker);
                                    if (matchCount > bestMatch)
                                    {
                                        bestMatch = matchCount;
                                        foundMatch = marker;
                                    }
                                }
                                logFileStr += doro;
                                logFileStr += "\t";
                                logFileStr += catno;
                                logFileStr += "\t";
                                logFileStr += parsed;
                                logFileStr += "\t";
                                logFileStr += desc;
                                logFileStr += "\t";
                                logFileStr += bestMatch;
                                logFileStr += "\t";
                                logFileStr += foundMatch;
                                logFileStr += "\t";

                                writer.WriteLine(logFileStr);

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("The analyses file could not be read:");
                        Console.WriteLine(e.Message);
                    }
                }
            }
            return true;
        }
 
        public static int FindBestUnitMatch(string unitCode, string analysesCode)
        {
            int headerCountMatchScore = 0;
            string[] inCode = NormaliseCodes(unitCode.Split(comboStrDelimiter));
            string[] analysesCodes = NormaliseCodes(analysesCode.Split(comboStrDelimiter));

            string[] headerTypedata =  inCode[0].Split(':');
            string[] headerTypedataAnlyses = analysesCodes[0].Split(':');

            if (headerTypedata[0] == obc && headerTypedataAnlyses[0] == obc)
            {
                // If both are outdoor then partial match
                string outSearch = headerTypedata[1];
                string outLineup = headerTypedataAnlyses[1];
                if (outSearch == outLineup) { headerCountMatchScore += 100; }
            }
            string[] repData = inCode[1].Split(':');
            string[] repDataAnalyses = analysesCodes[1].Split(':');
            if (repData[0] == rep && repDataAnalyses[0] == rep)
            {
                // If both have equipment line then higher match
                string repSearch = repData[1];
                string repLineup = repDataAnalyses[1];
                if (repSearch == repLineup) { headerCountMatchScore += 99; }
            }
            string[] dimData = inCode[2].Split(':');
            string[] dimDataAnalyses = analysesCodes[2].Split(':');
            if (dimData[0] == dim && dimDataAnalyses[0] == dim)
            {
                string dimSearch = dimData[1];
                string dimLineup = dimDataAnalyses[1];
                if (dimSearch == dimLineup) { headerCountMatchScore += 98; }
            }
            string[] heiData = inCode[3].Split(':');
            string[] heiDataAnalyses = analysesCodes[3].Split(':');
            if (heiData[0] == hei && heiDataAnalyses[0] == hei)
            {
                // If both the same, then a good match
                string heiSearch = heiData[1];
                string heiLineup = heiDataAnalyses[1];
                if (heiSearch == heiLineup) { headerCountMatchScore += 97; }
            }
            string[] hngData = inCode[4].Split(':');
            string[] hngDataAnalyses = analysesCodes[4].Split(':');
            if (hngData[0] == hng && hngDataAnalyses[0] == hng)
            {
                // If both the same, then a good match
                string hngSearch = hngData[1];
                string hngLineup = hngDataAnalyses[1];
                if (hngSearch == hngLineup) { headerCountMatchScore += 96; }
            }
            string[] relData = inCode[5].Split(':');
            string[] relDataAnalyses = analysesCodes[5].Split(':');
            if (relData[0] == rel && relDataAnalyses[0] == rel)
            {
                // If both the same, then a good match
                string relSearch = relData[1];
                string relLineup = relDataAnalyses[1];
                if (relSearch == relLineup) { headerCountMatchScore += 95; }
            }
            string[] vaxData = inCode[6].Split(':');
            string[] vaxDataAnalyses = analysesCodes[6].Split(':');
            if (vaxData[0] == vax && vaxDataAnalyses[0] == vax)
            {
                // If both the same, then a good match
                string vaxSearch = vaxData[1];
                string vaxLineup = vaxDataAnalyses[1];
                if (vaxSearch == vaxLineup) { headerCountMatchScore += 94; }
            }
            string[] vayData = inCode[7].Split(':');
            string[] vayDataAnalyses = analysesCodes[7].Split(':');
            if (vayData[0] == vay && vayDataAnalyses[0] == vay)
            {
                // If both the same, then a good match
                string vaySearch = vayData[1];
                string vayLineup = vayDataAnalyses[1];
                if (vaySearch == vayLineup) { headerCountMatchScore += 93; }
            }
            string[] vazData = inCode[8].Split(':');
            string[] vazDataAnalyses = analysesCodes[8].Split(':');
            if (vazData[0] == vaz && vazDataAnalyses[0] == vaz)
            {
                // If both the same, then a good match
                string vazSearch = vazData[1];
                string vazLineup = vazDataAnalyses[1];
                if (vazSearch == vazLineup) { headerCountMatchScore += 92; }
            }
            string[] ignData = inCode[9].Split(':');
            string[] ignDataAnalyses = analysesCodes[9].Split(':');
            if (ignData[0] == ign && ignDataAnalyses[0] == ign)
            {
                // If both the same, then a good match
                string ignSearch = ignData[1];
                string ignLineup = ignDataAnalyses[1];
                if (ignSearch == ignLineup) { headerCountMatchScore += 91; }
            }
            string[] cwtData = inCode[10].Split(':');
            string[] cwtDataAnalyses = analysesCodes[10].Split(':');
            if (cwtData[0] == cwt && cwtDataAnalyses[0] == cwt)
            {
                // If both the same, then a good match
                string cwtSearch = cwtData[1];
                string cwtLineup = cwtDataAnalyses[1];
                if (cwtSearch == cwtLineup) { headerCountMatchScore += 90; }
            }
            string[] wtcData = inCode[11].Split(':');
            string[] wtcDataAnalyses = analysesCodes[11].Split(':');
            if (wtcData[0] == wtc && wtcDataAnalyses[0] == wtc)
            {
                // If both the same, then a good match
                string wtcSearch = wtcData[1];
                string wtcLineup = wtcDataAnalyses[1];
                if (wtcSearch == wtcLineup) { headerCountMatchScore += 89; }
            }
            string[] corData = inCode[12].Split(':');
            string[] corDataAnalyses = analysesCodes[12].Split(':');
            if (corData[0] == cor && corDataAnalyses[0] == cor)
            {
                // If both the same, then a good match
                string corSearch = corData[1];
                string corLineup = corDataAnalyses[1];
                if (corSearch == corLineup) { headerCountMatchScore += 88; }
            }
            string[] pelData = inCode[13].Split(':');
            string[] pelDataAnalyses = analysesCodes[13].Split(':');
            if (pelData[0] == pel && pelDataAnalyses[0] == pel)
            {
                // If both the same, then a good match
                string pelSearch = pelData[1];
                string pelLineup = pelDataAnalyses[1];
                if (pelSearch == pelLineup) { headerCountMatchScore += 87; }
            }
            string[] wtoData = inCode[14].Split(':');
            string[] wtoDataAnalyses = analysesCodes[14].Split(':');
            if (wtoData[0] == wto && wtoDataAnalyses[0] == wto)
            {
                // If both the same, then a good match
                string wtoSearch = wtoData[1];
                string wtoLineup = wtoDataAnalyses[1];
                if (wtoSearch == wtoLineup) { headerCountMatchScore += 86; }
            }
            string[] pliData = inCode[15].Split(':');
            string[] pliDataAnalyses = analysesCodes[15].Split(':');
            if (pliData[0] == pli && pliDataAnalyses[0] == pli)
            {
                // If both the same, then a good match
                string pliSearch = pliData[1];
                string pliLineup = pliDataAnalyses[1];
                if (pliSearch == pliLineup) { headerCountMatchScore += 85; }
            }
            string[] splData = inCode[16].Split(':');
            string[] splDataAnalyses = analysesCodes[16].Split(':');
            if (splData[0] == spl && splDataAnalyses[0] == spl)
            {
                // If both the same, then a good match
                string splSearch = splData[1];
                string splLineup = splDataAnalyses[1];
                if (splSearch == splLineup) { headerCountMatchScore += 84; }
            }
            string[] sipData = inCode[17].Split(':');
            string[] sipDataAnalyses = analysesCodes[17].Split(':');
            if (sipData[0] == sip && sipDataAnalyses[0] == sip)
            {
                // If both the same, then a good match
                string sipSearch = sipData[1];
                string sipLineup = sipDataAnalyses[1];
                if (sipSearch == sipLineup) { headerCountMatchScore += 83; }
            }
            string[] ceiData = inCode[18].Split(':');
            string[] ceiDataAnalyses = analysesCodes[18].Split(':');
            if (ceiData[0] == cei && ceiDataAnalyses[0] == cei)
            {
                // If both the same, then a good match
                string ceiSearch = ceiData[1];
                string ceiLineup = ceiDataAnalyses[1];
                if (ceiSearch == ceiLineup) { headerCountMatchScore += 82; }
            }
            string[] cfiData = inCode[19].Split(':');
            string[] cfiDataAnalyses = analysesCodes[19].Split(':');
            if (cfiData[0] == cfi && cfiDataAnalyses[0] == cfi)
            {
                // If both the same, then a good match
                string cfiSearch = cfiData[1];
                string cfiLineup = cfiDataAnalyses[1];
                if (cfiSearch == cfiLineup) { headerCountMatchScore += 81; }
            }
            string[] resData = inCode[20].Split(':');
            string[] resDataAnalyses = analysesCodes[20].Split(':');
            if (resData[0] == res && resDataAnalyses[0] == res)
            {
                // If both the same, then a good match
                string resSearch = resData[1];
                string resLineup = resDataAnalyses[1];
                if (resSearch == resLineup) { headerCountMatchScore += 80; }
            }
            string[] cscData = inCode[21].Split(':');
            string[] cscDataAnalyses = analysesCodes[21].Split(':');
            if (cscData[0] == csc && cscDataAnalyses[0] == csc)
            {
                // If both the same, then a good match
                string cscSearch = cscData[1];
                string cscLineup = cscDataAnalyses[1];
                if (cscSearch == cscLineup) { headerCountMatchScore += 79; }
            }
            string[] layData = inCode[22].Split(':');
            string[] layDataAnalyses = analysesCodes[22].Split(':');
            if (layData[0] == lay && layDataAnalyses[0] == lay)
            {
                // If both the same, then a good match
                string laySearch = layData[1];
                string layLineup = layDataAnalyses[1];
                if (laySearch == layLineup) { headerCountMatchScore += 78; }
            }
            string[] annData = inCode[23].Split(':');
            string[] annDataAnalyses = analysesCodes[23].Split(':');
            if (annData[0] == ann && annDataAnalyses[0] == ann)
            {
                // If both the same, then a good match
                string annSearch = annData[1];
                string annLineup = annDataAnalyses[1];
                if (annSearch == annLineup) { headerCountMatchScore += 77; }
            }
            string[] tibData = inCode[24].Split(':');
            string[] tibDataAnalyses = analysesCodes[24].Split(':');
            if (tibData[0] == tib && tibDataAnalyses[0] == tib)
            {
                // If both the same, then a good match
                string tibSearch = tibData[1];
                string tibLineup = tibDataAnalyses[1];
                if (tibSearch == tibLineup) { headerCountMatchScore += 76; }
            }
            string[] dedData = inCode[25].Split(':');
            string[] dedDataAnalyses = analysesCodes[25].Split(':');
            if (dedData[0] == ded && dedDataAnalyses[0] == ded)
            {
                // If both the same, then a good match
                string dedSearch = dedData[1];
                string dedLineup = dedDataAnalyses[1];
                if (dedSearch == dedLineup) { headerCountMatchScore += 75; }
            }
            string[] dsiData = inCode[26].Split(':');
            string[] dsiDataAnalyses = analysesCodes[26].Split(':');
            if (dsiData[0] == dsi && dsiDataAnalyses[0] == dsi)
            {
                // If both the same, then a good match
                string dsiSearch = dsiData[1];
                string dsiLineup = dsiDataAnalyses[1];
                if (dsiSearch == dsiLineup) { headerCountMatchScore += 74; }
            }
            string[] scoData = inCode[27].Split(':');
            string[] scoDataAnalyses = analysesCodes[27].Split(':');
            if (scoData[0] == sco && scoDataAnalyses[0] == sco)
            {
                // If both the same, then a good match
                string scoSearch = scoData[1];
                string scoLineup = scoDataAnalyses[1];
                if (scoSearch == scoLineup) { headerCountMatchScore += 73; }
            }

            string[] rdxData = inCode[28].Split(':');
            string[] rdxDataAnalyses = analysesCodes[28].Split(':');
            if (rdxData[0] == rdx && rdxDataAnalyses[0] == rdx)
            {
                // If both the same, then a good match
                string rdxSearch = rdxData[1];
                string rdxLineup = rdxDataAnalyses[1];
                if (rdxSearch == rdxLineup) { headerCountMatchScore += 72; }
            }
            string[] rmxData = inCode[29].Split(':');
            string[] rmxDataAnalyses = analysesCodes[29].Split(':');
            if (rmxData[0] == rmx && rmxDataAnalyses[0] == rmx)
            {
                // If both the same, then a good match
                string rmxSearch = rmxData[1];
                string rmxLineup = rmxDataAnalyses[1];
                if (rmxSearch == rmxLineup) { headerCountMatchScore += 71; }
            }
            string[] rdyData = inCode[30].Split(':');
            string[] rdyDataAnalyses = analysesCodes[30].Split(':');
            if (rdyData[0] == rdy && rdyDataAnalyses[0] == rdy)
            {
                // If both the same, then a good match
                string rdySearch = rdyData[1];
                string rdyLineup = rdyDataAnalyses[1];
                if (rdySearch == rdyLineup) { headerCountMatchScore += 70; }
            }
            string[] rmyData = inCode[31].Split(':');
            string[] rmyDataAnalyses = analysesCodes[31].Split(':');
            if (rmyData[0] == rmy && rmyDataAnalyses[0] == rmy)
            {
                // If both the same, then a good match
                string rmySearch = rmyData[1];
                string rmyLineup = rmyDataAnalyses[1];
                if (rmySearch == rmyLineup) { headerCountMatchScore += 69; }
            }
            string[] rdzData = inCode[32].Split(':');
            string[] rdzDataAnalyses = analysesCodes[32].Split(':');
            if (rdzData[0] == rdz && rdzDataAnalyses[0] == rdz)
            {
                // If both the same, then a good match
                string rdzSearch = rdzData[1];
                string rdzLineup = rdzDataAnalyses[1];
                if (rdzSearch == rdzLineup) { headerCountMatchScore += 68; }
            }
            string[] rmzData = inCode[33].Split(':');
            string[] rmzDataAnalyses = analysesCodes[33].Split(':');
            if (rmzData[0] == rmz && rmzDataAnalyses[0] == rmz)
            {
                // If both the same, then a good match
                string rmzSearch = rmzData[1];
                string rmzLineup = rmzDataAnalyses[1];
                if (rmzSearch == rmzLineup) { headerCountMatchScore += 67; }
            }
            string[] rroData = inCode[34].Split(':');
            string[] rroDataAnalyses = analysesCodes[34].Split(':');
            if (rroData[0] == rro && rroDataAnalyses[0] == rro)
            {
                // If both the same, then a good match
                string rroSearch = rroData[1];
                string rroLineup = rroDataAnalyses[1];
                if (rroSearch == rroLineup) { headerCountMatchScore += 66; }
            }
            string[] odxData = inCode[35].Split(':');
            string[] odxDataAnalyses = analysesCodes[35].Split(':');
            if (odxData[0] == odx && odxDataAnalyses[0] == odx)
            {
                // If both the same, then a good match
                string odxSearch = odxData[1];
                string odxLineup = odxDataAnalyses[1];
                if (odxSearch == odxLineup) { headerCountMatchScore += 65; }
            }
            string[] omxData = inCode[36].Split(':');
            string[] omxDataAnalyses = analysesCodes[36].Split(':');
            if (omxData[0] == omx && omxDataAnalyses[0] == omx)
            {
                // If both the same, then a good match
                string omxSearch = omxData[1];
                string omxLineup = omxDataAnalyses[1];
                if (omxSearch == omxLineup) { headerCountMatchScore += 64; }
            }
            string[] odyData = inCode[37].Split(':');
            string[] odyDataAnalyses = analysesCodes[37].Split(':');
            if (odyData[0] == ody && odyDataAnalyses[0] == ody)
            {
                // If both the same, then a good match
                string odySearch = odyData[1];
                string odyLineup = odyDataAnalyses[1];
                if (odySearch == odyLineup) { headerCountMatchScore += 63; }
            }
            string[] omyData = inCode[38].Split(':');
            string[] omyDataAnalyses = analysesCodes[38].Split(':');
            if (omyData[0] == omy && omyDataAnalyses[0] == omy)
            {
                // If both the same, then a good match
                string omySearch = omyData[1];
                string omyLineup = omyDataAnalyses[1];
                if (omySearch == omyLineup) { headerCountMatchScore += 62; }
            }
            string[] odzData = inCode[39].Split(':');
            string[] odzDataAnalyses = analysesCodes[39].Split(':');
            if (odzData[0] == odz && odzDataAnalyses[0] == odz)
            {
                // If both the same, then a good match
                string odzSearch = odzData[1];
                string odzLineup = odzDataAnalyses[1];
                if (odzSearch == odzLineup) { headerCountMatchScore += 61; }
            }
            string[] omzData = inCode[40].Split(':');
            string[] omzDataAnalyses = analysesCodes[40].Split(':');
            if (omzData[0] == omz && omzDataAnalyses[0] == omz)
            {
                // If both the same, then a good match
                string omzSearch = omzData[1];
                string omzLineup = omzDataAnalyses[1];
                if (omzSearch == omzLineup) { headerCountMatchScore += 60; }
            }
            string[] oroData = inCode[41].Split(':');
            string[] oroDataAnalyses = analysesCodes[41].Split(':');
            if (oroData[0] == oro && oroDataAnalyses[0] == oro)
            {
                // If both the same, then a good match
                string oroSearch = oroData[1];
                string oroLineup = oroDataAnalyses[1];
                if (oroSearch == oroLineup) { headerCountMatchScore += 59; }
            }


            return headerCountMatchScore;

        }

        private static string[] NormaliseCodes(string[] codes)
        {
            string[] result = new string[Math.Max(codes.Length, 42)];
            for (int i = 0; i < result.Length; i++)
            {
                string field = i < codes.Length ? codes[i] : "";
                result[i] = field.Contains(colon) ? field : colon;
            }
            return result;
        }

    }
}
