/*
 * Writes one tab-separated line for each unit of a catalogue to a log file beside the catalogue
 * file, then shows the file path in a message box. The entry method walks the units by index and
 * builds each line in a fixed layout: the unit name, its description, one packed column, and then
 * the item type. The packed column is made by calling the Get…Code helpers in a fixed order. Each
 * helper reads one unit setting and returns a three-letter tag, a colon and the value, followed by
 * a comma. The public static tag fields are shared by all helpers, so editing one changes every
 * line that uses it.
 */
using System.Text;
using Fusion.Scripting;
using System.IO;
using System.Windows.Forms;

namespace Zensania.Fusion.Scripting
{
    /// <summary>
    /// Holds the tag strings and a set of static helpers; the class keeps no per-call state, so the
    /// helpers can be called in any order, and only the order used in the entry method fixes the
    /// column layout.
    /// </summary>
    class ExportCatalogue
    {
        /// <summary>
        /// Separators used by every helper: a colon between tag and value, and a comma after each
        /// value. These fields are not readonly, so reassigning them at run time changes all later
        /// output.
        /// </summary>
        public static string colon = ":" ;
        public static string comma = "," ;
        /// <summary>
        /// Three-letter tags, one per exported setting, read by the helper whose name matches. Like
        /// the separators they are mutable public statics rather than constants.
        /// </summary>
        public static string obc = "OBC";
        public static string rep = "REP";
        public static string dim = "DIM";
        public static string hei = "HEI";
        public static string hng = "HNG";
        public static string rel = "REL";
        public static string vax = "VAX";
        public static string vay = "VAY";
        public static string vaz = "VAZ";
        public static string ign = "IGN";
        public static string cwt = "CWT";   
        public static string wtc = "WTC";
        public static string cor = "COR";
        public static string pel = "PEL";
        public static string wto = "WTO";
        public static string pli = "PLI";
        public static string spl = "SPL";
        public static string sip = "SIP";
        public static string cei = "CEI";
        public static string cfi = "CFI";
        public static string res = "RES";
        public static string csc = "CSC";
        public static string lay = "LAY";
        public static string ann = "ANN";
        public static string tib = "TIB";
        public static string ded = "DED";
        public static string dsi = "DSI";
        public static string sco = "SCO";
        public static string rdx = "RDX";
        public static string rmx = "RMX";
        public static string rdy = "RDY";
        public static string rmy = "RMY";
        public static string rdz = "RDZ";
        public static string rmz = "RMZ";
        public static string rro = "RRO";
        public static string odx = "ODX";
        public static string omx = "OMX";
        public static string ody = "ODY";
        public static string omy = "OMY";
        public static string odz = "ODZ";
        public static string omz = "OMZ";
        public static string oro = "ORO";

        /// <summary>
        /// Script entry point, taking the catalogue as its only argument. The only return statement
        /// yields true; an exception from opening the file or from any helper ends the method
        /// before the message box appears.
        /// </summary>
        [Main]
        [EntryName("Export Catalogue Info")]
        public static bool ExportCatalogueInfo(Catalogue cat)
        {
            // The log path is the catalogue's file spec with ".export.log" appended, so a
            // catalogue at "base.cat" writes "base.cat.export.log" in the same folder.
            string outfilename = cat.CatalogueFileSpec;
            outfilename = outfilename + ".export.log";
            // The false argument overwrites any earlier log instead of appending to it.
            // UnicodeEncoding.Unicode writes UTF-16 little-endian, and the using block closes and
            // flushes the file before the path is shown.
            using (StreamWriter outtext = new StreamWriter(outfilename, false, UnicodeEncoding.Unicode))
            {
                int num_units = cat.CountUnits();

                // Indexes run from 1 to the unit count inclusive, so GetNthUnit is used as
                // 1-based; a catalogue with zero units leaves an empty file.
                for (int nthunit = 1; nthunit <= num_units; nthunit++)
                {
                    Unit unit = cat.GetNthUnit(nthunit);

                    // A null unit is skipped without writing a line, so the log can hold fewer
                    // lines than the unit count.
                    if (unit != null)
                    {
                        // Line layout: name, tab, description, tab, packed settings, tab, item
                        // type, tab, tab.
                        string s = "";
                        string unit_code = unit.UnitName;
                        s += unit_code;
                        s += "\t";
                        // Takes description index 0 in its Recommended form; its text is copied in
                        // unchanged, so a tab inside it would shift the later columns.
                        string unit_description = unit.GetDescriptionEx(0, EDescriptionType.Recommended);
                        s += unit_description;
                        s += "\t";
                        // The order of these calls is the order of the tags in the packed column;
                        // reordering them changes the exported format for anything that reads the
                        // file by position.
                        s += GetObjectClassCode(unit);
                        s += GetReportCatCode(unit);
                        s += GetDimensionCatCode(unit);
                        s += GetHeightCatCode(unit);
                        s += GetHeightHangDownCode(unit);
                        s += GetRelativeHeightCode(unit);
                        s += GetVariableAxisCode(unit);
                        s += GetIgnoreForAutoFeaturesCode(unit);
                        s += GetCutThroughWorktopCode(unit);
                        s += GetIsWorktopCutUnitCode(unit);
                        s += GetCanCorniceCode(unit);
                        s += GetCanPelmetCode(unit);
                        s += GetCanWorktopCode(unit);
                        s += GetCanPlinthCode(unit);
                        s += GetCanSidePlinthCode(unit);
                        s += GetCanSidePanelCode(unit);
                        s += GetCanCeilingFillerCode(unit);
                        s += GetCutThroughFixtureCode(unit);
                        s += GetRestrictDimChangesCode(unit);
                        s += GetCutOutOfSurfaceCoveringCode(unit);
                        s += GetUnitLayerCode(unit);
                        s += GetCanAnnotateCode(unit);
                        s += GetTileBehindCode(unit);
                        s += GetDimensionByEdgeCode(unit);
                        s += GetDoubleSidedCode(unit);
                        s += GetCanSurfaceCoverCode(unit);
                        s += GetCursorPreDistXCode(unit);
                        s += GetCursorPreMethodXCode(unit);
                        s += GetCursorPreDistYCode(unit);
                        s += GetCursorPreMethodYCode(unit);
                        s += GetCursorPreDistZCode(unit);
                        s += GetCursorPreMethodZCode(unit);
                        s += GetCursorPreRotationCode(unit);
                        s += GetCursorPostDistXCode(unit);
                        s += GetCursorPostMethodXCode(unit);
                        s += GetCursorPostDistYCode(unit);
                        s += GetCursorPostMethodYCode(unit);
                        s += GetCursorPostDistZCode(unit);
                        s += GetCursorPostMethodZCode(unit);
                        s += GetCursorPostRotationCode(unit);
                        // Ends the packed column, whose last field (from
                        // GetCursorPostRotationCode) has no trailing comma.
                        s += "\t";
                        string unit_throughItems_str = unit.ItemType;
                        s += unit_throughItems_str;
                        s += "\t";
                        // The two final tabs leave two empty columns after the item type on every
                        // line.
                        s += "\t";
                        outtext.WriteLine(s);
                    }

                }
            }
            // Runs only after the using block has disposed the writer, so the file is complete
            // when the path is shown.
            MessageBox.Show("The log file is created at " + outfilename);
            return true;
        }

        /// <summary>
        /// Writes the numeric value of the unit class enum, e.g. a class with underlying value 3
        /// gives "OBC:3,".
        /// </summary>
        public static string GetObjectClassCode(Unit unit)
        {
            string code = "";
            code += obc;
            code += colon;

            int num = (int)unit.UnitClass;
            code += num.ToString();

            code += comma;
            return code;
        }

        public static string GetReportCatCode(Unit unit)
        {
            string code = "";
            code += rep;
            code += colon;

            // Same pattern as the object class: the enum is cast to int, so the log holds numbers,
            // not enum names.
            int num = (int)unit.ReportCategory;
            code += num.ToString();

            code += comma;
            return code;
        }

        public static string GetDimensionCatCode(Unit unit)
        {
            string code = "";
            code += dim;
            code += colon;

            // Numeric dimension category, e.g. "DIM:2," for underlying value 2.
            int num = (int)unit.DimensionCat;
            code += num.ToString();

            code += comma;
            return code;
        }

        public static string GetHeightCatCode(Unit unit)
        {
            string code = "";
            code += hei;
            code += colon;

            // Reads the height category for index 0 and turns it into a text code instead of a
            // number.
            int num = unit.GetHeightCat(0);
            string str = GetHeightCode(num);
            code += str;

            code += comma;
            return code;
        }

        /// <summary>
        /// Maps category numbers 1 to 6 to three-letter codes; any other value, including 0,
        /// returns an empty string, so the field becomes "HEI:,". These codes are literals, so
        /// editing the cei or pli tag fields leaves them unchanged.
        /// </summary>
        public static string GetHeightCode(int heightCode)
        {
            string strheight = "";

            if (heightCode == 1)
                strheight = "CEI";
            else if (heightCode == 2)
                strheight = "CUR";
            else if (heightCode == 3)
                strheight = "FLR";
            else if (heightCode == 4)
                strheight = "PLI";
            else if (heightCode == 5)
                strheight = "WTB";
            else if (heightCode == 6)
                strheight = "WTT";

            return strheight;
        }

        public static string GetHeightHangDownCode(Unit unit)
        {
            string code = "";
            code += hng;
            code += colon;

            // Index 0 again; true becomes "1" and false "0", the same encoding used by every
            // boolean helper below.
            bool bhang = unit.GetHeightHangDown(0);
            if (bhang == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetRelativeHeightCode(Unit unit)
        {
            string code = "";
            code += rel;
            code += colon;

            double relheight = unit.GetRelativeHeight(0);
            // double.ToString with no format uses the current thread culture, so the decimal
            // separator depends on machine settings, e.g. 1.5 may be written as "1,5".
            code += relheight.ToString();

            code += comma;
            return code;
        }

        /// <summary>
        /// Emits three tagged fields in one string, e.g. "VAX:1,VAY:0,VAZ:0," when only the X axis
        /// is variable.
        /// </summary>
        public static string GetVariableAxisCode(Unit unit)
        {
            string code = "";
            // The locals are set to false because ref arguments must be definitely assigned before
            // the call; GetVariableAxis then fills all three.
            bool bvax = false;
            bool bvay = false;
            bool bvaz = false;
            unit.GetVariableAxis(ref bvax, ref bvay, ref bvaz);

            code += vax;
            code += colon;
            if (bvax == true)
                code += "1";
            else
                code += "0";
            code += comma;

            code += vay;
            code += colon;
            if (bvay == true)
                code += "1";
            else
                code += "0";
            code += comma;

            code += vaz;
            code += colon;
            if (bvaz == true)
                code += "1";
            else
                code += "0";
            code += comma;

            return code;
        }

        public static string GetIgnoreForAutoFeaturesCode(Unit unit)
        {
            string code = "";
            code += ign;
            code += colon;

            // From here on, most helpers read one boolean unit property and write "1" or "0" after
            // their tag.
            bool bign = unit.IgnoreForAutoFeatures;
            if (bign == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCutThroughWorktopCode(Unit unit)
        {
            string code = "";
            code += cwt;
            code += colon;

            // CWT reads CanCutThroughWorktop, while WTC below reads IsWorktopCutUnit; the two tags
            // are separate fields.
            bool bcwt = unit.CanCutThroughWorktop;
            if (bcwt == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetIsWorktopCutUnitCode(Unit unit)
        {
            string code = "";
            code += wtc;
            code += colon;

            bool bwtc = unit.IsWorktopCutUnit;
            if (bwtc == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanCorniceCode(Unit unit)
        {
            string code = "";
            code += cor;
            code += colon;

            bool bcor = unit.CanCornice;
            if (bcor == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanPelmetCode(Unit unit)
        {
            string code = "";
            code += pel;
            code += colon;

            bool bpel = unit.CanPelmet;
            if (bpel == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }


        public static string GetCanWorktopCode(Unit unit)
        {
            string code = "";
            code += wto;
            code += colon;

            // WTO reflects CanWorktop; the similar tags WTC and CWT belong to the worktop-cut
            // settings above.
            bool bwto = unit.CanWorktop;
            if (bwto == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanPlinthCode(Unit unit)
        {
            string code = "";
            code += pli;
            code += colon;

            bool bpli = unit.CanPlinth;
            if (bpli == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanSidePlinthCode(Unit unit)
        {
            string code = "";
            code += spl;
            code += colon;

            // SPL (side plinth) and SIP (side panel) are separate flags with tags that look alike.
            bool bspl = unit.CanSidePlinth;
            if (bspl == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanSidePanelCode(Unit unit)
        {
            string code = "";
            code += sip;
            code += colon;

            bool bsip = unit.CanSidePanel;
            if (bsip == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanCeilingFillerCode(Unit unit)
        {
            string code = "";
            code += cei;
            code += colon;

            // This CEI field is the ceiling-filler flag; the text "CEI" can also appear as a value
            // in the HEI field.
            bool bcei = unit.CanCeilingFiller;
            if (bcei == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCutThroughFixtureCode(Unit unit)
        {
            string code = "";
            code += cfi;
            code += colon;

            // CFI is taken from CanCutThroughGraphicFixtures.
            bool bcfi = unit.CanCutThroughGraphicFixtures;
            if (bcfi == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetRestrictDimChangesCode(Unit unit)
        {
            string code = "";
            code += res;
            code += colon;

            bool bres = unit.RestrictDimChanges;
            if (bres == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCutOutOfSurfaceCoveringCode(Unit unit)
        {
            string code = "";
            code += csc;
            code += colon;

            bool bcsc = unit.CutOutOfSurfaceCovering;
            if (bcsc == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetUnitLayerCode(Unit unit)
        {
            string code = "";
            code += lay;
            code += colon;

            // The layer name is copied verbatim with no escaping, so its text sits directly
            // between the colon and the comma.
            string layer = unit.DefaultLayerStr;
            code += layer;

            code += comma;
            return code;
        }

        public static string GetCanAnnotateCode(Unit unit)
        {
            string code = "";
            code += ann;
            code += colon;

            bool bann = unit.CanAnnotate;
            if (bann == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }


        public static string GetTileBehindCode(Unit unit)
        {
            string code = "";
            code += tib;
            code += colon;

            // TIB comes from TileBehindFlag.
            bool btib = unit.TileBehindFlag;
            if (btib == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetDimensionByEdgeCode(Unit unit)
        {
            string code = "";
            code += ded;
            code += colon;

            // DED comes from IsDimensionedByEdge.
            bool bded = unit.IsDimensionedByEdge;
            if (bded == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetDoubleSidedCode(Unit unit)
        {
            string code = "";
            code += dsi;
            code += colon;

            bool bdsi = unit.DoubleSided;
            if (bdsi == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCanSurfaceCoverCode(Unit unit)
        {
            string code = "";
            code += sco;
            code += colon;

            // SCO is the last boolean field; the fields after it describe cursor movement.
            bool bsco = unit.CanSurfaceCover;
            if (bsco == true)
                code += "1";
            else
                code += "0";

            code += comma;
            return code;
        }

        public static string GetCursorPreDistXCode(Unit unit)
        {
            string code = "";
            code += rdx;
            code += colon;

            // Each cursor helper fetches cursor move 0 again rather than sharing one instance;
            // this one asks for the first Pre distance along X with a final argument of 0.
            CursorMove cm = unit.GetCursorMove(0);
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Pre, EDirection.X, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPreMethodXCode(Unit unit)
        {
            string code = "";
            code += rmx;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Pre, 0);
            // Only three flag values are mapped: SpecifiedDist to "D", UnitDistPos to "+",
            // UnitDistNeg to "-". Any other flag leaves the value empty, giving "RMX:,".
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        public static string GetCursorPreDistYCode(Unit unit)
        {
            string code = "";
            code += rdy;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Same call as the X distance with EDirection.Y; the last argument stays 0 for every
            // axis.
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Pre, EDirection.Y, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPreMethodYCode(Unit unit)
        {
            string code = "";
            code += rmy;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // The flag index passed here is 1, while the X method helper passes 0 and the Z one 2.
            // The distance helpers instead choose the axis through EDirection.
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Pre, 1);
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        public static string GetCursorPreDistZCode(Unit unit)
        {
            string code = "";
            code += rdz;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Z distance of the Pre move, written as an integer.
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Pre, EDirection.Z, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPreMethodZCode(Unit unit)
        {
            string code = "";
            code += rmz;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Index 2 matches Z; the mapping to D, + and - is the same as for X and Y.
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Pre, 2);
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        public static string GetCursorPreRotationCode(Unit unit)
        {
            string code = "";
            code += rro;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Pre rotation from cursor move 0; the value is held in a variable named dist but
            // comes from GetCMFirstRot, and it is written as an integer.
            int dist = cm.GetCMFirstRot(CursorMove.ECursorMoveType.Pre);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPostDistXCode(Unit unit)
        {
            string code = "";
            code += odx;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // The Post helpers mirror the Pre ones, changing only ECursorMoveType and the tag.
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Post, EDirection.X, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPostMethodXCode(Unit unit)
        {
            string code = "";
            code += omx;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Post move flag for index 0, mapped to D, + or -, or left empty.
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Post, 0);
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        public static string GetCursorPostDistYCode(Unit unit)
        {
            string code = "";
            code += ody;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Post distance along Y, with the same trailing 0 argument.
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Post, EDirection.Y, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPostMethodYCode(Unit unit)
        {
            string code = "";
            code += omy;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Post flag for index 1, with the same three-way mapping.
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Post, 1);
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        public static string GetCursorPostDistZCode(Unit unit)
        {
            string code = "";
            code += odz;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Post distance along Z.
            int dist = cm.GetCMFirstDist(CursorMove.ECursorMoveType.Post, EDirection.Z, 0);
            code += dist.ToString();

            code += comma;
            return code;
        }

        public static string GetCursorPostMethodZCode(Unit unit)
        {
            string code = "";
            code += omz;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            // Post flag for index 2; an unmapped flag gives "OMZ:,".
            CursorMove.ECursorMoveFlag cmf = cm.GetCMFirstFlag(CursorMove.ECursorMoveType.Post, 2);
            if (cmf == CursorMove.ECursorMoveFlag.SpecifiedDist)
                code += "D";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistPos)
                code += "+";
            else if (cmf == CursorMove.ECursorMoveFlag.UnitDistNeg)
                code += "-";

            code += comma;
            return code;
        }

        /// <summary>
        /// The last field in the packed column, e.g. "ORO:90" for an integer rotation of 90. Unlike
        /// every other helper it adds no comma, so the column ends without a separator.
        /// </summary>
        public static string GetCursorPostRotationCode(Unit unit)
        {
            string code = "";
            code += oro;
            code += colon;

            CursorMove cm = unit.GetCursorMove(0);
            int dist = cm.GetCMFirstRot(CursorMove.ECursorMoveType.Post);
            code += dist.ToString();

            // Returns straight after the value; adding a comma here would change the end of every
            // exported line.
            return code;
        }

    }
}
