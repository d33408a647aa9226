/*
 * Writes RTF documents through a LegacyFile. A document is opened with DefaultRtfStart plus the
 * font and colour tables, or with DefaultRtfHeader or DefaultRtfWithHeaderFooter, which write
 * these themselves. Body text, table rows and fields follow, and RTFFooterCmds writes the closing
 * brace. Fonts are registered with RTFNewFont into five parallel static arrays and then referred
 * to by the 1-based index it returns. GetRTFFontCode turns a font name into an \f number, and
 * these numbers must match the entries DefaultRtfFontTable writes. Methods ending in Overridden
 * write control words to the file; the String and SetRtf variants return new strings instead.
 */
using System;

using System.Windows;
using System.Drawing;
using System.Windows.Forms;


using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    /// <summary>
    /// Holds no state apart from the static font registry and the defaults below. Each writer takes
    /// the LegacyFile to write to and never opens or closes it; most of them first check IsOpen.
    /// </summary>
    public static class RTFLibrary
    {
        /// <summary>
        /// These are the exact font names that GetRTFFontCode compares against, using ordinal
        /// string equality. Each maps to one \f number in the table DefaultRtfFontTable writes.
        /// They are public static fields rather than constants, so reassigning one changes which
        /// name GetRTFFontCode matches.
        /// </summary>
        static public string kTimesNewRomanStr = "Times New Roman";

        static public string kArialStr = "Arial";

        static public string kCourierNewStr = "Courier New";

        static public string kSymbolStr = "Symbol" ;

        static public string kTimesStr = "Times";

        static public string kHelveticaStr = "Helvetica";

        static public string kCourierStr = "Courier";

        static public string kWingdingsStr = "Wingdings";

        static public string kBatangStr = "Batang";

        static public string kSimSunStr = "SimSun" ;

        static public string kPMingLiUStr = "PMingLiU" ;

        static public string kMSMinchoStr = "MSMincho" ;

        static public string kCenturyStr = "Century" ;

        static public string kTahomaStr = "Tahoma" ;

        static public string kAvantGardeStr = "AvantGarde" ;

        static public string kITCBookmanStr = "ITC Bookman" ;

        static public string kHelveticaNarrowStr = "Helvetica-Narrow" ;

        static public string kNewCenturySchlbkStr = "NewCenturySchlbk" ;

        static public string kPalatinoStr = "Palatino" ;

        static public string kZapfChanceryStr = "ZapfChancery" ;

        static public string kZapfDingbatsStr = "ZapfDingbats" ;

        static public string kMarlettStr = "Marlett" ;

        static public string kLucidaConsoleStr = "Lucida Console" ;

        static public string kLucidaSansUnicodeStr = "Lucida Sans Unicode" ;

        static public string kVerdanaStr = "Verdana" ;

        static public string kArialBlackStr = "Arial Black" ;

        static public string kComicSansMSStr = "Comic Sans MS" ;

        static public string kImpactStr = "Impact" ;

        static public string kGeorgiaStr = "Georgia" ;

        static public string kPalatinoLinotypeStr = "Palatino Linotype" ;

        static public string kTrebuchetMSStr = "Trebuchet MS" ;

        static public string kWebdingsStr = "Webdings" ;

        static public string kMSSansSerifStr = "Microsoft Sans Serif" ;

        static public string kArialAlternativeStr = "Arial Alternative" ;

        static public string kArialAlternativeSymStr = "Arial Alternative Symbol" ;

        static public string kArialUnicodeMSStr = "Arial Unicode MS" ;

        static public string kBookAntiquaStr = "Book Antiqua" ;

        static public string kCenturyGothicStr = "Century Gothic" ;

        static public string kHaettenschweilerStr = "Haettenschweiler" ;

        static public string kMSOutlookStr = "MS Outlook" ;

        static public string kAgencyFBStr = "Agency FB" ;

        static public string kAlgerianStr = "Algerian" ;

        static public string kArialNarrowStr = "Arial Narrow" ;

        static public string kArialRoundedMTBoldStr = "Arial Rounded MT Bold" ;

        static public string kBaskervilleOldFaceStr = "Baskerville Old Face" ;

        static public string kBauhaus93Str = "Bauhaus 93" ;

        static public string kBellMTStr = "Bell MT" ;

        static public string kBerlinSansFBStr = "Berlin Sans FB" ;

        static public string kBernardMTCondensedStr = "Bernard MT Condensed" ;

        static public string kBlackadderITCStr = "Blackadder ITC" ;

        static public string kBookmanOldStyleStr = "Bookman Old Style" ;

        static public string kBradleyHandITCStr = "Bradley Hand ITC" ;

        static public string kBritannicBoldStr = "Britannic Bold" ;

        static public string kBroadwayStr = "Broadway" ;

        static public string kBrushScriptMTStr = "Brush Script MT" ;

        static public string kCalifornianFBStr = "Californian FB" ;

        static public string kCalistoMTStr = "Calisto MT" ;

        static public string kCastellarStr = "Castellar" ;

        static public string kCentaurStr = "Centaur" ;

        static public string kCenturySchoolbookStr = "Century Schoolbook" ;

        static public string kChillerStr = "Chiller" ;

        static public string kColonnaMTStr = "Colonna MT" ;

        static public string kCooperBlackStr = "Cooper Black" ;

        static public string kCopperplateGothicBldStr = "Copperplate Gothic Bold" ;

        static public string kCopperplateGothicLghtStr = "Copperplate Gothic Light" ;

        static public string kCurlzMTStr = "Curlz MT" ;

        static public string kEdwardianScriptITCStr = "Edwardian Script ITC" ;

        static public string kElephantStr = "Elephant" ;

        static public string kEngraversMTStr = "Engravers MT" ;

        static public string kErasBoldITCStr = "Eras Bold ITC" ;

        static public string kErasDemiITCStr = "Eras Demi ITC" ;

        static public string kErasLightITCStr = "Eras Light ITC" ;

        static public string kErasMediumITCStr = "Eras Medium ITC" ;

        static public string kFelixTitlingStr = "Felix Titling" ;

        static public string kFootlightMTLightStr = "Footlight MT Light" ;

        static public string kForteStr = "Forte" ;

        static public string kFranklinGothicBookStr = "Franklin Gothic Book" ;

        static public string kFranklinGothicDemiStr = "Franklin Gothic Demi" ;

        static public string kFranklinGothicDemiConStr = "Franklin Gothic Demi Cond" ;

        static public string kFranklinGothicHeavyStr = "Franklin Gothic Heavy" ;

        static public string kFranklinGothicMedStr = "Franklin Gothic Medium" ;

        static public string kFranklinGothicMedConStr = "Franklin Gothic Medium Cond" ;

        static public string kFreestyleScriptStr = "Freestyle Script" ;

        static public string kFrenchScriptStr = "French Script" ;

        static public string kGaramondStr = "Garamond" ;

        static public string kGigiStr = "Gigi" ;

        static public string kGillSansMTStr = "Gill Sans MT" ;

        static public string kGillSansMTCondensedStr = "Gill Sans MT Condensed" ;

        static public string kGillSansUltraBoldStr = "Gill Sans Ultra Bold" ;

        static public string kGillSansUltraBoldConStr = "Gill Sans Ultra Bold Condensed" ;

        static public string kGillSansMTExtConBoldStr = "Gill Sans MT Ext Condensed Bold" ;

        static public string kGloucesterMTExtraConStr = "Gloucester MT Extra Condensed" ;

        static public string kGoudyOldStyleStr = "Goudy Old Style" ;

        static public string kGoudyStoutStr = "Goudy Stout" ;

        static public string kHarlowSolidItalicStr = "Harlow Solid Italic" ;

        static public string kHarringtonStr = "Harrington" ;

        static public string kHighTowerTextStr = "High Tower Text" ;

        static public string kImprintMTShadowStr = "Imprint MT Shadow" ;

        static public string kJokermanStr = "Jokerman" ;

        static public string kJuiceITCStr = "Juice ITC" ;

        static public string kKristenITCStr = "Kristen ITC" ;

        static public string kKunstlerScriptStr = "Kunstler Script" ;

        static public string kLucidaBrightStr = "Lucida Bright" ;

        static public string kLucidaCalligraphyStr = "Lucida Calligraphy" ;

        static public string kLucidaFaxStr = "Lucida Fax" ;

        static public string kLucidaHandwritingStr = "Lucida Handwriting" ;

        static public string kLucidaSansStr = "Lucida Sans" ;

        static public string kLucidaSansTypewriterStr = "Lucida Sans Typewriter" ;

        static public string kMagnetoStr = "Magneto" ;

        static public string kMaiandraGDStr = "Maiandra GD" ;

        static public string kMaturaMTScriptCapsStr = "Matura MT Script Capitals" ;

        static public string kMistralStr = "Mistral" ;

        static public string kModernNo20Str = "Modern No. 20" ;

        static public string kMonotypeCorsivaStr = "Monotype Corsiva" ;

        static public string kNiagaraEngravedStr = "Niagara Engraved" ;

        static public string kNiagaraSolidStr = "Niagara Solid" ;

        static public string kOCRAExtendedStr = "OCR A Extended" ;

        static public string kOldEnglishTextMTStr = "Old English Text MT" ;

        static public string kOnyxStr = "Onyx" ;

        static public string kPalaceScriptMTStr = "Palace Script MT" ;

        static public string kPapyrusStr = "Papyrus" ;

        static public string kParchmentStr = "Parchment" ;

        static public string kPerpetuaStr = "Perpetua" ;

        static public string kPerpetuaTitlingMTStr = "Perpetua Titling MT" ;

        static public string kPlaybillStr = "Playbill" ;

        static public string kPoorRichardStr = "Poor Richard" ;

        static public string kPristinaStr = "Pristina" ;

        static public string kRageItalicStr = "Rage Italic" ;

        static public string kRavieStr = "Ravie" ;

        static public string kRockwellStr = "Rockwell" ;

        static public string kRockwellCondensedStr = "Rockwell Condensed" ;

        static public string kRockwellExtraBoldStr = "Rockwell Extra Bold" ;

        static public string kInformalRomanStr = "Informal Roman" ;

        static public string kScriptMTBoldStr = "Script MT Bold" ;

        static public string kShowcardGothicStr = "Showcard Gothic" ;

        static public string kSnapITCStr = "Snap ITC" ;

        static public string kStencilStr = "Stencil" ;

        static public string kTempusSansITCStr = "Tempus Sans ITC" ;

        static public string kTwCenMTStr = "Tw Cen MT" ;

        static public string kTwCenMTCondensedStr = "Tw Ce MT Condensed" ;

        static public string kVinerHandITCStr = "Viner Hand ITC" ;

        static public string kVivaldiStr = "Vivaldi" ;

        static public string kVladimirScriptStr = "Vladimir Script" ;

        static public string kWideLatinStr = "Wide Latin" ;

        static public string kWingdings2Str = "Wingdings 2" ;

        static public string kWingdings3Str = "Wingdings 3" ;

        static public string kBerlinSansFBDemiStr = "Berlin Sans FB Demi" ;

        static public string kTwCenMTConExtraBoldStr = "Tw Cen MT Condensed Extra Bold" ;

        /// <summary>
        /// RTF control words used as building blocks. Those ending in a space are complete, because
        /// the space is the RTF delimiter and the reader consumes it. krtfSetTabLeft, krtfFontStyle
        /// and krtfFontSize need a number appended by the caller, as GetRTFFontCode and the size
        /// setters do, for example \fs followed by "20 ".
        /// </summary>
        static public string krtfNewLine = "\\par ";

        static public string krtfTab = "\\tab ";

        /// <summary>
        /// \pard resets paragraph properties to their defaults, which also clears any tab stops set
        /// earlier in the paragraph.
        /// </summary>
        static public string krtfResetTabs = "\\pard ";

        static public string krtfSetTabLeft = "\\tx";

        static public string krtfSetTabCentre = "\\tqc ";

        static public string krtfSetTabRight = "\\tqr ";

        static public string krtfPageBreak = "\\page ";

        /// <summary>
        /// Ends the last paragraph and writes the closing brace that matches the opening {\rtf1
        /// group written by DefaultRtfStart or DefaultRtfHeader.
        /// </summary>
        static public string krtfEnd = "\\par }";

        static public string krtfFontStyle = "\\f";

        static public string krtfFontSize = "\\fs";

        static public string krtfBold = "\\b ";

        static public string krtfItalic = "\\i ";

        static public string krtfUnderLine = "\\ul ";

        /// <summary>
        /// \plain resets character formatting (font, size, bold, italic, underline) to defaults, so
        /// where it sits relative to other control words decides whether they survive.
        /// </summary>
        static public string krtfPlain = "\\plain ";

        static public string krtfTextLeft = "\\ql ";

        static public string krtfTextCentre = "\\qc ";

        static public string krtfTextRight = "\\qr ";

        /// <summary>
        /// The registry of export fonts is kept as five parallel arrays. RTFNewFont appends to all
        /// five on every call, so entry N of each array describes the same font, and N is the index
        /// callers pass to the getters. The arrays are static and nothing here clears them, so
        /// entries persist for the life of the process.
        /// </summary>
        static public Fusion.Scripting.LegacyArray<string> gExportFontNames = new Fusion.Scripting.LegacyArray<string>();

        static public Fusion.Scripting.LegacyArray<int> gExportFontSizes = new Fusion.Scripting.LegacyArray< int>();

        static public Fusion.Scripting.LegacyArray<bool> gExportFontBold = new Fusion.Scripting.LegacyArray<bool>();

        static public Fusion.Scripting.LegacyArray<bool> gExportFontItalic = new Fusion.Scripting.LegacyArray<bool>();

        static public Fusion.Scripting.LegacyArray<bool> gExportFontUnderline = new Fusion.Scripting.LegacyArray<bool>();

        /// <summary>
        /// Holds 0 until RTFSetDefaultFont runs, and afterwards the last index passed to that
        /// method.
        /// </summary>
        static public int gCurrentDefaultFont = 0;

        /// <summary>
        /// RTFNewFont substitutes this name when given an empty one. It is also the name of entry
        /// \f1 in DefaultRtfFontTable, which is the number GetRTFFontCode falls back to for unknown
        /// names.
        /// </summary>
        static public string gDefaultRTFFontName = kVerdanaStr;

        /// <summary>
        /// Size in points that RTFNewFont substitutes for a size of 0 or less; the size writers
        /// double it, so 10 becomes \fs20.
        /// </summary>
        static public int gDefaultRTFFontSize = 10;

        /// <summary>
        /// Multiplier NewTableRow applies to each column width to build the cell boundaries; a
        /// width of 10 becomes 550.
        /// </summary>
        static public int kTwipConvFactor = 55;

        /// <summary>
        /// Lays a flat list of cell strings out as table rows, filling each row left to right with
        /// as many items as columnWidths has entries. The row count is the ceiling of items over
        /// columns: 7 items in 3 columns give ceiling(7/3) = 3 rows of 3, 3 and 1 cells, and the
        /// last row goes to CreateRow with a single cell. Nothing is written when columnWidths or
        /// the list is empty, and the result is always true.
        /// </summary>
        public static bool RTFSplitAndExport(LegacyFile _object, LegacyArray<String> theUnitRTFArray, LegacyArray<Int32> columnWidths, LegacyArray<EJustification> columnJustifications)
        {
        	Int32 numberOfColumns;
        	Int32 numberOfRows;
        	Int32 rowCount;
        	Int32 columnCount;
        	LegacyArray<String> theRowArray = new LegacyArray<String>();
        	Int32 VAROrigQuantityItemIndex;
        	
        	numberOfColumns = columnWidths.Count();
        	
        	// Guards the division below; with zero columns the method writes nothing.
        	if(numberOfColumns > 0){
               	// Decimal division keeps the fraction so that Ceiling can round up; integer
               	// division would drop the partial last row.
               	numberOfRows = ( Int32)Math.Ceiling(((Decimal)theUnitRTFArray.Count())/
        			((Decimal)numberOfColumns));
               	
               	// Read position in theUnitRTFArray, 1-based like every LegacyArray loop here. It
               	// carries on across rows and is never reset, so each item is used exactly once.
               	VAROrigQuantityItemIndex = 1;
               	
               	rowCount = 1;
               	while(rowCount <= numberOfRows){
               		columnCount = 1;
               		// A fresh array for each row, so cells from the previous row are not carried
               		// into CreateRow.
               		theRowArray = new LegacyArray<String>();
               		
               		// The second test stops the last row early when the items run out, leaving it
               		// shorter than numberOfColumns.
               		while(columnCount <= numberOfColumns && VAROrigQuantityItemIndex <= theUnitRTFArray.Count()){
               			theRowArray.AddItem(theUnitRTFArray[VAROrigQuantityItemIndex]);
               			VAROrigQuantityItemIndex = VAROrigQuantityItemIndex + 1;
               			columnCount = columnCount + 1;
               		}
               		
               		// Rows written this way never have borders. columnJustifications is read by
               		// cell position within the row, so it needs one entry per column.
               		CreateRow(_object,theRowArray,columnWidths,columnJustifications,false);
               		
               		rowCount = rowCount + 1;
               	}
        	}
        	return(true);
        }



        /// <summary>
        /// Writes a whole document prologue in one call. It opens the {\rtf1 group with \mac and
        /// default font 20, writes the font and colour tables, a one-style stylesheet, page size
        /// and margins, and section settings, and ends in a plain paragraph set to \f20. The
        /// opening group is left open for body text and RTFFooterCmds. Returns false without
        /// writing when the file is not open; the results of the individual writes are not checked.
        /// </summary>
        public static bool DefaultRtfHeader(LegacyFile _object)
        {
        	Boolean returnVal = true;
        
        	if(_object.IsOpen()==true){
        		_object.WriteString("{\\rtf1\\mac\\deff20",true);

        		// The tables must come inside the {\rtf1 group and before the stylesheet and body,
        		// so they are written directly after the opening control words.
        		DefaultRtfFontTable(_object);
        		DefaultRtfColourTable(_object);
        
        		// The stylesheet declares a single Normal style on \f20; the page width, page
        		// height and all four margins follow, in twips.
        		_object.WriteString("{\\stylesheet{\\f20 \\sbasedon222\\snext0 Normal;}}\\paperw11900\\paperh16840" + "\\margl720\\margr720\\margt720\\margb720",true);

        		// Section defaults, then \pard\par writes one empty paragraph before body text
        		// begins in plain \f20.
        		_object.WriteString("\\widowctrl\\ftnbj \\sectd \\sbknone\\linemod0\\linex0\\cols1\\endnhere " + "\\pard \\par\\plain \\f20 ",true);
        	}
        	else{
        		returnVal = false;
        	}
        	return(returnVal);
        }



        /// <summary>
        /// Writes the document prologue with optional headers and footers. Each array holds one
        /// line per entry, and its non-empty lines are joined with \par inside a \header, \footer,
        /// \headerf or \footerf group. The last two are the first-page variants, used when \titlepg
        /// is present. An empty array produces no group for its slot. The {\rtf1 group opened by
        /// DefaultRtfStart is left open for body text. Returns false without writing when the file
        /// is not open.
        /// </summary>
        public static bool DefaultRtfWithHeaderFooter(LegacyFile _object,LegacyArray<String> firstPageHeader,LegacyArray<String> firstPageFooter,
        	LegacyArray<String> headerArray,LegacyArray<String> footerArray)
        {
        	Boolean returnVal = true;
        	String headFootString;
        	Int32 headFootLineCount;
        	Int32 headFootLineCounter;
        	Int32 noOfHeaderLines;
        	Int32 noOfFooterLines;
        	Int32 noOfDiffHeaderLines;
        	Int32 noOfDiffFooterLines;



        	if(_object.IsOpen()==true){
        		// Opens the {\rtf1 group; the font and colour tables below must follow it
        		// directly.
        		DefaultRtfStart(_object);

        		DefaultRtfFontTable(_object);
        		DefaultRtfColourTable(_object);
        		
        		// The stylesheet defines a Normal paragraph style, a default paragraph font, and
        		// header and footer paragraph styles that carry a centre and a right tab stop.
        		_object.WriteString("{\\stylesheet{\\ql \\li0\\ri0\\nowidctlpar\\faauto\\adjustright\\rin0\\lin0\\itap0 \\f4\\fs24\\lang2057" +
        			"\\langfe1033\\cgrid\\langnp2057\\langfenp1033 \\snext0 Normal;}{\\*\\cs10 \\additive ",true);
        		_object.WriteString("Default Paragraph Font;}{\\s15\\ql \\li0\\ri0\\nowidctlpar\\tqc\\tx4153\\tqr\\tx8306\\faauto\\adjustright" +
        			"\\rin0\\lin0\\itap0 \\f5\\fs24\\lang2057\\langfe1033\\cgrid\\langnp2057\\langfenp1033 \\sbasedon0 \\snext15 footer;}" +
        			"{\\*\\cs16 \\additive \\sbasedon10 page number;}{",true);
        		// The \info group that follows holds fixed document metadata that is the same on
        		// every export.
        		_object.WriteString("\\s17\\ql \\li0\\ri0\\nowidctlpar\\tqc\\tx4153\\tqr\\tx8306\\faauto\\adjustright\\rin0\\lin0\\itap0 " +
        			"\\f5\\fs24\\lang2057\\langfe1033\\cgrid\\langnp2057\\langfenp1033 \\sbasedon0 \\snext17 header;}}" +
        			"{\\info{\\title  }{\\author Jane Doe}{\\operator Jane Doe}",true);
        		_object.WriteString("{\\creatim\\yr2001\\mo9\\dy18\\hr10\\min25}{\\revtim\\yr2001\\mo9\\dy18\\hr10\\min25}" +
        			"{\\version2}{\\edmins4}{\\nofpages3}{\\nofwords0}{\\nofchars0}{\\*\\company Sample Software Ltd}" +
        			"{\\nofcharsws0}{\\vern8299}}\\paperw11900\\paperh16840" + 
        			"\\margl720\\margr720\\margt720\\margb720 ",true);

        		// Document-level view and compatibility flags, then \sectd to start section
        		// properties. \headery and \footery on the next line set the header and footer
        		// distance from the page edge in twips.
        		_object.WriteString("\\widowctrl\\ftnbj\\aenddoc\\noxlattoyen\\expshrtn\\noultrlspc\\dntblnsbdb\\nospaceforul\\hyphcaps0\\horzdoc\\dghspace120" + 
        			"\\dgvspace120\\dghorigin1701\\dgvorigin1984\\dghshow0\\dgvshow3\\jcompress\\viewkind1\\viewscale100\\nolnhtadjtbl \\fet0\\sectd ",true);
        		_object.WriteString("\\sbknone\\linex0\\headery709\\footery709\\colsx709\\endnhere\\sectdefaultcl ",false);
        		
        		noOfHeaderLines = headerArray.Count();

        		noOfFooterLines = footerArray.Count();
        		
        		noOfDiffHeaderLines = firstPageHeader.Count();
        			
        		noOfDiffFooterLines = firstPageFooter.Count();

        		// \titlepg turns on a separate first page. It is written only when at least one
        		// first-page array has lines, and before any header group.
        		if(noOfDiffHeaderLines > 0 || noOfDiffFooterLines > 0){
        			_object.WriteString("\\titlepg ",false);
        			// a page-one header or footer not given stays the regular one, as on screen
        			if(noOfDiffHeaderLines == 0){
        				firstPageHeader = headerArray;
        				noOfDiffHeaderLines = noOfHeaderLines;
        			}
        			if(noOfDiffFooterLines == 0){
        				firstPageFooter = footerArray;
        				noOfDiffFooterLines = noOfFooterLines;
        			}
        		}

        		
        		// Regular header. Every non-empty line is written: the first one bare and later
        		// ones after \par, so each line becomes its own paragraph inside the group.
        		if(noOfHeaderLines > 0){
        			_object.WriteString("{\\header \\pard\\plain \\s15\\ql \\li0\\ri0\\widctlpar",false);
          			_object.WriteString("\\tqc\\tx4153\\tqr\\tx8306\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs24\\lang2057" +
   					"\\langfe1033\\cgrid\\langnp2057\\langfenp1033 {\\insrsid677413",false);

     				headFootLineCounter = 1;
     				while(headFootLineCounter <= noOfHeaderLines){
	            		headFootString = headerArray[headFootLineCounter];

	            		if(headFootString!=String.Empty){
	            			if(headFootLineCounter == 1){
	            				_object.WriteString(headFootString,true);
	            			}
	            			else{
	            				_object.WriteString("\\par " + headFootString,true);
	            			}
	            		}

        				headFootLineCounter = headFootLineCounter + 1;
        			}
        			
        			// Closes the inner group opened with {\insrsid and then the \header group
        			// itself.
        			_object.WriteString("\\par }}",false);
        		}

        		// The footer follows the same line rules as the header above.
        		if(noOfFooterLines > 0){
        			_object.WriteString("{\\footer \\pard\\plain \\s16\\ql \\li0\\ri0\\widctlpar",false);
         			_object.WriteString("\\tqc\\tx4153\\tqr\\tx8306\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs24\\lang2057" +
   					"\\langfe1033\\cgrid\\langnp2057\\langfenp1033 {\\insrsid14813741 ",false);

     				headFootLineCounter = 1;
     				while(headFootLineCounter <= noOfFooterLines){
	            		headFootString = footerArray[headFootLineCounter];

	            		if(headFootString!=String.Empty){
	            			if(headFootLineCounter == 1){
	            				_object.WriteString(headFootString,true);
	            			}
	            			else{
	            				_object.WriteString("\\par " + headFootString,true);
	            			}
	            		}

        				headFootLineCounter = headFootLineCounter + 1;
        			}
        			
        			_object.WriteString("\\par }}",true);
        		}


        		// First-page header. After the substitution above it may hold the regular header
        		// lines, when only a first-page footer was supplied.
        		if(noOfDiffHeaderLines > 0){
        			_object.WriteString("{\\headerf \\pard\\plain \\s15\\ql \\li0\\ri0\\widctlpar",false);
          			_object.WriteString("\\tqc\\tx4153\\tqr\\tx8306\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs24\\lang2057" +
   					"\\langfe1033\\cgrid\\langnp2057\\langfenp1033 {\\insrsid677413",false);

     				headFootLineCounter = 1;
     				while(headFootLineCounter <= noOfDiffHeaderLines){
	            		headFootString = firstPageHeader[headFootLineCounter];

	            		if(headFootString!=String.Empty){
	            			if(headFootLineCounter == 1){
	            				_object.WriteString(headFootString,true);
	            			}
	            			else{
	            				_object.WriteString("\\par " + headFootString,true);
	            			}
	            		}

        				headFootLineCounter = headFootLineCounter + 1;
        			}
        			
        			_object.WriteString("\\par }}",false);
        		}

        		// First-page footer, which likewise may be the regular footer after substitution.
        		if(noOfDiffFooterLines > 0){
        			_object.WriteString("{\\footerf \\pard\\plain \\s16\\ql \\li0\\ri0\\widctlpar",false);
         			_object.WriteString("\\tqc\\tx4153\\tqr\\tx8306\\aspalpha\\aspnum\\faauto\\adjustright\\rin0\\lin0\\itap0 \\fs24\\lang2057" +
   					"\\langfe1033\\cgrid\\langnp2057\\langfenp1033 {\\insrsid14813741 ",false);

     				headFootLineCounter = 1;
     				while(headFootLineCounter <= noOfDiffFooterLines){
	            		headFootString = firstPageFooter[headFootLineCounter];

	            		if(headFootString!=String.Empty){
	            			if(headFootLineCounter == 1){
	            				_object.WriteString(headFootString,true);
	            			}
	            			else{
	            				_object.WriteString("\\par " + headFootString,true);
	            			}
	            		}

	        			headFootLineCounter = headFootLineCounter + 1;
        			}
        			
        			_object.WriteString("\\par }}",true);
        		}

        	}
        	else{
        		returnVal = false;
        	}
        	return(returnVal);
        }


        /// <summary>
        /// Opens the outer {\rtf1 group with the ANSI 1252 code page and \deff4, which makes entry
        /// \f4 of the font table the default font. Returns the WriteString result, or false when
        /// the file is not open.
        /// </summary>
        public static bool DefaultRtfStart(LegacyFile _object)
        {
        	Boolean returnVal = false;
        
        	if(_object.IsOpen() == true){
        		returnVal = _object.WriteString("{\\rtf1\\ansi\\ansicpg1252\\uc1 " +
        			"\\deff4\\deflang1033\\deflangfe1033",true);
        		}
        	return(returnVal);
		}
        
        
        
        /// <summary>
        /// Writes the \fonttbl group. Each entry gives its \f number, font family, character set
        /// and name, and the entries cover every number GetRTFFontCode can return. Entry \f1 takes
        /// its name from gDefaultRTFFontName at the moment of the call, so that field must be set
        /// before the table is written for a change to show. The numbers here and in GetRTFFontCode
        /// must change together. Returns true whenever the file is open, without checking the
        /// individual writes.
        /// </summary>
        public static bool DefaultRtfFontTable(LegacyFile _object)
        {
			Boolean returnVal = false;
			
			if(_object.IsOpen()==true){
			
				_object.WriteString("{\\fonttbl{\\f0\\froman\\fcharset0\\fprq2{\\*\\panose 02020603050405020304}" +
                	"Times New Roman;}{\\f1\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604020202020204}" + gDefaultRTFFontName + ";}",true);
				
				_object.WriteString("{\\f2\\fmodern\\fcharset0\\fprq1{\\*\\panose 02070309020205020404}Courier New;}{\\f3\\froman\\fcharset2\\fprq2" +
					"{\\*\\panose 05050102010706020507}Symbol;}{\\f4\\froman\\fcharset0\\fprq2{\\*\\panose 02020603050405020304}Times;}",true);

				_object.WriteString("{\\f5\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604020202020204}Helvetica;}{\\f6\\fmodern\\fcharset0\\fprq1" +
					"{\\*\\panose 00000000000000000000}Courier;}{\\f14\\fnil\\fcharset2\\fprq2{\\*\\panose 05000000000000000000}Wingdings;}",true);

				_object.WriteString("{\\f16\\froman\\fcharset129\\fprq2{\\*\\panose 02030600000101010101}Batang{\\*\\falt ???????};}{\\f17\\fnil\\fcharset134\\fprq2" +
					"{\\*\\panose 02010600030101010101}SimSun{\\*\\falt ???????};}{\\f18\\froman\\fcharset136\\fprq2" +
					"{\\*\\panose 02020300000000000000}PMingLiU{\\*\\falt ?????????};}",true);

				_object.WriteString("{\\f23\\fmodern\\fcharset128\\fprq1{\\*\\panose 02020609040205080304}MS Mincho{\\*\\falt " +
					"MS ???????};}{\\f26\\froman\\fcharset0\\fprq2{\\*\\panose 02040604050505020304}Century;}{\\f27\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0604030504040204}Tahoma;}",true);

				_object.WriteString("{\\f29\\fswiss\\fcharset0\\fprq2{\\*\\panose 00000000000000000000}AvantGarde;}{\\f30\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 00000000000000000000}ITC Bookman;}{\\f31\\fswiss\\fcharset0\\fprq2{\\*\\panose 00000000000000000000}Helvetica-Narrow;}",true);

				_object.WriteString("{\\f32\\froman\\fcharset0\\fprq2{\\*\\panose 00000000000000000000}NewCenturySchlbk;}" +
					"{\\f33\\froman\\fcharset0\\fprq2{\\*\\panose 00000000000000000000}Palatino;}{\\f34\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 00000000000000000000}ZapfChancery;}",true);

				_object.WriteString("{\\f35\\fdecor\\fcharset2\\fprq2{\\*\\panose 00000000000000000000}ZapfDingbats;}{\\f36" +
					"\\fnil\\fcharset2\\fprq2{\\*\\panose 00000000000000000000}Marlett;}{\\f37\\fmodern\\fcharset0\\fprq1" +
					"{\\*\\panose 020b0609040504020204}Lucida Console;}",true);

				_object.WriteString("{\\f38\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0602030504020204}Lucida Sans Unicode;}" +
					"{\\f39\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604030504040204}Verdana;}{\\f40\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0a04020102020204}Arial Black;}",true);

				_object.WriteString("{\\f41\\fscript\\fcharset0\\fprq2{\\*\\panose 030f0702030302020204}Comic Sans MS;}" +
					"{\\f42\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0806030902050204}Impact;}{\\f43\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02040502050405020303}Georgia;}",true);

				_object.WriteString("{\\f44\\froman\\fcharset0\\fprq2{\\*\\panose 02040502050505030304}Palatino Linotype;}" +
					"{\\f45\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0603020202020204}Trebuchet MS;}{\\f46\\froman\\fcharset2\\fprq2" +
					"{\\*\\panose 05030102010509060703}Webdings;}",true);

				_object.WriteString("{\\f47\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0604020202020204}Microsoft Sans Serif;}" +
					"{\\f48\\fmodern\\fcharset2\\fprq1{\\*\\panose 020b0809000000000003}Arial Alternative;}" +
					"{\\f49\\fmodern\\fcharset2\\fprq1{\\*\\panose 020b0809000000000003}Arial Alternative Symbol;}",true);

				_object.WriteString("{\\f50\\fswiss\\fcharset128\\fprq2{\\*\\panose 020b0604020202020204}Arial Unicode MS;}" +
					"{\\f51\\froman\\fcharset0\\fprq2{\\*\\panose 02040602050305030304}Book Antiqua;}{\\f52\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0502020202020204}Century Gothic;}",true);

				_object.WriteString("{\\f53\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0706040902060204}Haettenschweiler;}" +
					"{\\f54\\fnil\\fcharset2\\fprq2{\\*\\panose 05000000000000000000}MS Outlook;}{\\f55\\fnil\\fcharset0\\fprq2" +
					"{\\*\\panose 00010606040000040003}Agency FB;}",true);

				_object.WriteString("{\\f56\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020705040a02060702}Algerian;}{\\f57\\fswiss\\fcharset0\\fprq2" + 
					"{\\*\\panose 020b0506020202030204}Arial Narrow;}{\\f58\\fswiss\\fcharset0\\fprq2{\\*\\panose 020f0704030504030204}Arial Rounded MT Bold;}",true);

				_object.WriteString("{\\f59\\froman\\fcharset0\\fprq2{\\*\\panose 02020602080505020303}Baskerville Old Face;}" +
					"{\\f60\\fdecor\\fcharset0\\fprq2{\\*\\panose 04030905020b02020c02}Bauhaus 93;}{\\f61\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02020503060305020303}Bell MT;}",true);

				_object.WriteString("{\\f62\\fswiss\\fcharset0\\fprq2{\\*\\panose 020e0602020502020306}Berlin Sans FB;}" +
					"{\\f63\\froman\\fcharset0\\fprq2{\\*\\panose 02050806060905020404}Bernard MT Condensed;}{\\f64\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04020505051007020d02}Blackadder ITC;}",true);

				_object.WriteString("{\\f65\\froman\\fcharset0\\fprq2{\\*\\panose 02050604050505020204}Bookman Old Style;}" +
					"{\\f66\\fscript\\fcharset0\\fprq2{\\*\\panose 03070402050302030203}Bradley Hand ITC;}{\\f67\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0903060703020204}Britannic Bold;}",true);

				_object.WriteString("{\\f68\\fdecor\\fcharset0\\fprq2{\\*\\panose 04040905080b02020502}Broadway;}" +
					"{\\f69\\fscript\\fcharset0\\fprq2{\\*\\panose 03060802040406070304}Brush Script MT;}{\\f70\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 0207040306080b030204}Californian FB;}",true);

				_object.WriteString("{\\f71\\froman\\fcharset0\\fprq2{\\*\\panose 02040603050505030304}Calisto MT;}{\\f72\\froman\\fcharset0\\fprq2" + 
					"{\\*\\panose 020a0402060406010301}Castellar;}{\\f73\\froman\\fcharset0\\fprq2{\\*\\panose 02030504050205020304}Centaur;}",true);

				_object.WriteString("{\\f74\\froman\\fcharset0\\fprq2{\\*\\panose 02040604050505020304}Century Schoolbook;}" +
					"{\\f75\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020404031007020602}Chiller;}{\\f76\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04020805060202030203}Colonna MT;}",true);

				_object.WriteString("{\\f77\\froman\\fcharset0\\fprq2{\\*\\panose 0208090404030b020404}Cooper Black;}" +
					"{\\f78\\fswiss\\fcharset0\\fprq2{\\*\\panose 020e0705020206020404}Copperplate Gothic Bold;}{\\f79\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020e0507020206020404}Copperplate Gothic Light;}",true);

				_object.WriteString("{\\f80\\fdecor\\fcharset0\\fprq2{\\*\\panose 04040404050702020202}Curlz MT;}" +
					"{\\f81\\fscript\\fcharset0\\fprq2{\\*\\panose 030303020407070d0804}Edwardian Script ITC;}{\\f82\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02020904090505020303}Elephant;}",true);

				_object.WriteString("{\\f83\\froman\\fcharset0\\fprq2{\\*\\panose 02090707080505020304}Engravers MT;}" +
					"{\\f84\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0907030504020204}Eras Bold ITC;}{\\f85\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0805030504020804}Eras Demi ITC;}",true);

				_object.WriteString("{\\f86\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0402030504020804}Eras Light ITC;}" +
					"{\\f87\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0602030504020804}Eras Medium ITC;}{\\f88\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04060505060202020a04}Felix Titling;}",true);

				_object.WriteString("{\\f89\\froman\\fcharset0\\fprq2{\\*\\panose 0204060206030a020304}Footlight MT Light;}" +
					"{\\f90\\fscript\\fcharset0\\fprq2{\\*\\panose 03060902040502070203}Forte;}{\\f91\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0503020102020204}Franklin Gothic Book;}",true);

				_object.WriteString("{\\f92\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0703020102020204}Franklin Gothic Demi;}" +
					"{\\f93\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0706030402020204}Franklin Gothic Demi Cond;}{\\f94\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0903020102020204}Franklin Gothic Heavy;}",true);

				_object.WriteString("{\\f95\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0603020102020204}Franklin Gothic Medium;}" +
					"{\\f96\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0606030402020204}Franklin Gothic Medium Cond;}{\\f97\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 030804020302050b0404}Freestyle Script;}",true);

				_object.WriteString("{\\f98\\fscript\\fcharset0\\fprq2{\\*\\panose 03020402040607040605}French Script MT;}" +
					"{\\f99\\froman\\fcharset0\\fprq2{\\*\\panose 02020404030301010803}Garamond;}{\\f100\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04040504061007020d02}Gigi;}",true);

				_object.WriteString("{\\f101\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0502020104020203}Gill Sans MT;}" +
					"{\\f102\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0506020104020203}Gill Sans MT Condensed;}{\\f103\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0a02020104020203}Gill Sans Ultra Bold;}",true);

				_object.WriteString("{\\f104\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0a06020104020203}Gill Sans Ultra Bold Condensed;}" +
					"{\\f105\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0902020104020203}Gill Sans MT Ext Condensed Bold;}",true);

				_object.WriteString("{\\f106\\froman\\fcharset0\\fprq2{\\*\\panose 02030808020601010101}Gloucester MT Extra Condensed;}" +
					"{\\f107\\froman\\fcharset0\\fprq2{\\*\\panose 02020502050305020303}Goudy Old Style;}{\\f108\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 0202090407030b020401}Goudy Stout;}",true);

				_object.WriteString("{\\f109\\fdecor\\fcharset0\\fprq2{\\*\\panose 04030604020f02020d02}Harlow Solid Italic;}" +
					"{\\f110\\fdecor\\fcharset0\\fprq2{\\*\\panose 04040505050a02020702}Harrington;}{\\f111\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02040502050506030303}High Tower Text;}",true);

				_object.WriteString("{\\f112\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020605060303030202}Imprint MT Shadow;}" +
					"{\\f113\\fdecor\\fcharset0\\fprq2{\\*\\panose 04090605060d06020702}Jokerman;}{\\f114\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04040403040a02020202}Juice ITC;}",true);

				_object.WriteString("{\\f115\\fscript\\fcharset0\\fprq2{\\*\\panose 03050502040202030202}Kristen ITC;}" +
					"{\\f116\\fscript\\fcharset0\\fprq2{\\*\\panose 030304020206070d0d06}Kunstler Script;}{\\f117\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02040602050505020304}Lucida Bright;}",true);

				_object.WriteString("{\\f118\\fscript\\fcharset0\\fprq2{\\*\\panose 03010101010101010101}Lucida Calligraphy;}" +
					"{\\f119\\froman\\fcharset0\\fprq2{\\*\\panose 02060602050505020204}Lucida Fax;}{\\f120\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03010101010101010101}Lucida Handwriting;}",true);

				_object.WriteString("{\\f121\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0602030504020204}Lucida Sans;}" +
					"{\\f122\\fmodern\\fcharset0\\fprq1{\\*\\panose 020b0509030504030204}Lucida Sans Typewriter;}{\\f123\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04030805050802020d02}Magneto;}",true);

				_object.WriteString("{\\f124\\fswiss\\fcharset0\\fprq2{\\*\\panose 020e0502030308020204}Maiandra GD;}" +
					"{\\f125\\fscript\\fcharset0\\fprq2{\\*\\panose 03020802060602070202}Matura MT Script Capitals;}{\\f126\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03090702030407020403}Mistral;}",true);

				_object.WriteString("{\\f127\\froman\\fcharset0\\fprq2{\\*\\panose 02070704070505020303}Modern No. 20;}" +
					"{\\f128\\fscript\\fcharset0\\fprq2{\\*\\panose 03010101010201010101}Monotype Corsiva;}{\\f129\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04020502070703030202}Niagara Engraved;}",true);

				_object.WriteString("{\\f130\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020502070702020202}Niagara Solid;}" +
					"{\\f131\\fmodern\\fcharset0\\fprq2{\\*\\panose 02010509020102010303}OCR A Extended;}{\\f132\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03040902040508030806}Old English Text MT;}",true);

				_object.WriteString("{\\f133\\fdecor\\fcharset0\\fprq2{\\*\\panose 04050602080702020203}Onyx;}" +
					"{\\f134\\fscript\\fcharset0\\fprq2{\\*\\panose 030303020206070c0b05}Palace Script MT;}{\\f135\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03070502060502030205}Papyrus;}",true);

				_object.WriteString("{\\f136\\fscript\\fcharset0\\fprq2{\\*\\panose 03040602040708040804}Parchment;}" +
					"{\\f137\\froman\\fcharset0\\fprq2{\\*\\panose 02020502060401020303}Perpetua;}{\\f138\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02020502060505020804}Perpetua Titling MT;}",true);

				_object.WriteString("{\\f139\\fdecor\\fcharset0\\fprq2{\\*\\panose 040506030a0602020202}Playbill;}" +
					"{\\f140\\froman\\fcharset0\\fprq2{\\*\\panose 02080502050505020702}Poor Richard;}{\\f141\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03060402040406080204}Pristina;}",true);

				_object.WriteString("{\\f142\\fscript\\fcharset0\\fprq2{\\*\\panose 03070502040507070304}Rage Italic;}" +
					"{\\f143\\fdecor\\fcharset0\\fprq2{\\*\\panose 04040805050809020602}Ravie;}{\\f144\\froman\\fcharset0\\fprq2" +
					"{\\*\\panose 02060603020205020403}Rockwell;}",true);

				_object.WriteString("{\\f145\\froman\\fcharset0\\fprq2{\\*\\panose 02060603050405020104}Rockwell Condensed;}" +
					"{\\f146\\froman\\fcharset0\\fprq2{\\*\\panose 02060903040505020403}Rockwell Extra Bold;}{\\f147\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 030604020304060b0204}Informal Roman;}",true);

				_object.WriteString("{\\f148\\fscript\\fcharset0\\fprq2{\\*\\panose 03040602040607080904}Script MT Bold;}" +
					"{\\f149\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020904020102020604}Showcard Gothic;}{\\f150\\fdecor\\fcharset0\\fprq2" +
					"{\\*\\panose 04040a07060a02020202}Snap ITC;}",true);

				_object.WriteString("{\\f151\\fdecor\\fcharset0\\fprq2{\\*\\panose 040409050d0802020404}Stencil;}" +
					"{\\f152\\fdecor\\fcharset0\\fprq2{\\*\\panose 04020404030d07020202}Tempus Sans ITC;}{\\f153\\fswiss\\fcharset0\\fprq2" +
					"{\\*\\panose 020b0602020104020603}Tw Cen MT;}",true);

				_object.WriteString("{\\f154\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0606020104020203}Tw Cen MT Condensed;}" +
					"{\\f155\\fscript\\fcharset0\\fprq2{\\*\\panose 03070502030502020203}Viner Hand ITC;}{\\f156\\fscript\\fcharset0\\fprq2" +
					"{\\*\\panose 03020602050506090804}Vivaldi;}",true);

				_object.WriteString("{\\f157\\fscript\\fcharset0\\fprq2{\\*\\panose 03050402040407070305}Vladimir Script;}" +
					"{\\f158\\froman\\fcharset0\\fprq2{\\*\\panose 020a0a07050505020404}Wide Latin;}{\\f159\\froman" +
					"\\fcharset2\\fprq2{\\*\\panose 05020102010507070707}Wingdings 2;}",true);
				
				// The second closing brace after the last entry ends the \fonttbl group, so any
				// new entries must go before it.
				_object.WriteString("{\\f160\\froman\\fcharset2\\fprq2{\\*\\panose 05040102010807070707}Wingdings 3;}" +
					"{\\f161\\fswiss\\fcharset0\\fprq2{\\*\\panose 020e0802020502020306}Berlin Sans FB Demi;}" +
					"{\\f162\\fswiss\\fcharset0\\fprq2{\\*\\panose 020b0803020000000004}Tw Cen MT Condensed Extra Bold;}}",true);
			
				returnVal = true;
			}
			
			return(returnVal);
		}
		
		
		/// <summary>
		/// Writes a \colortbl whose first entry is empty, which in RTF means the automatic colour,
		/// followed by 16 RGB entries. Colour indexes 1 to 16 refer to these in order: \cf1 is
		/// black (0,0,0) and \cf6 is red (255,0,0). Returns the WriteString result, or false when
		/// the file is not open.
		/// </summary>
		public static bool DefaultRtfColourTable(LegacyFile _object)
		{
			Boolean returnVal = false;
			
			if(_object.IsOpen()){
				returnVal = _object.WriteString("{\\colortbl;\\red0\\green0\\blue0;\\red0\\green0\\blue255;\\red0\\green255\\blue255;" +
					"\\red0\\green255\\blue0;\\red255\\green0\\blue255;\\red255\\green0\\blue0;\\red255\\green255\\blue0;\\red255\\green255" +
					"\\blue255;\\red0\\green0\\blue128;\\red0\\green128\\blue128;\\red0\\green128\\blue0;\\red128\\green0\\blue128;\\red128" +
					"\\green0\\blue0;\\red128\\green128\\blue0;\\red128\\green128\\blue128;\\red192\\green192\\blue192;}",true);
			}
			return(returnVal);
		}
		
		/// <summary>
		/// Writes \par to end the current paragraph; returns false only when the file is not open.
		/// </summary>
		public static bool RTFNewLine(LegacyFile _object)
		{
			Boolean returnVal = true;
			
			if(_object.IsOpen()){
				_object.WriteString(krtfNewLine,false);
			}
			else{
				returnVal = false;
			}
			
			return(returnVal);
		}
		
		/// <summary>
		/// Writes \tab, which moves to the next tab stop set for the paragraph; returns false only
		/// when the file is not open.
		/// </summary>
		public static bool RTFTab(LegacyFile _object)
		{
			Boolean returnVal = true;
			
			if(_object.IsOpen()){
				_object.WriteString(krtfTab,false);
			}
			else{
				returnVal = false;
			}
			
			return(returnVal);
		}


        /// <summary>
        /// Writes \page, forcing a page break in the body; returns false only when the file is not
        /// open.
        /// </summary>
        public static bool RTFPageBreak(LegacyFile _object)
        {
        	Boolean returnVal;
        
        	returnVal = true;
        	
        	if(_object.IsOpen()==true){
        		_object.WriteString(krtfPageBreak,false);
        		}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);
		}

        /// <summary>
        /// Writes the text as given, with no escaping, so any backslashes and braces in it are read
        /// as RTF syntax. It then optionally writes a tab and then a paragraph end, in that order:
        /// RTFWriteText(f, "A", true, true) writes A\tab \par .
        /// </summary>
        public static bool RTFWriteText(LegacyFile _object, String textToWrite, 
        	Boolean addTab, Boolean newLine)
        {
        	Boolean returnVal;
        
        	returnVal = true;
        	
        	if(_object.IsOpen()==true){
        		_object.WriteString(textToWrite,false);
        		
        		if(addTab == true){
        			_object.WriteString(krtfTab,false);
        		}
        		
        		if(newLine == true){
        			_object.WriteString(krtfNewLine,false);
        		}
        		
        		}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);
		}
		
		
		
        /// <summary>
        /// Writes krtfEnd, which closes the last paragraph and balances the brace opened by
        /// DefaultRtfStart or DefaultRtfHeader, so it comes after all body content.
        /// </summary>
        public static bool RTFFooterCmds(LegacyFile _object)
        {
        	Boolean returnVal;
        
        	returnVal = true;
        	
        	if(_object.IsOpen()==true){
        		_object.WriteString(krtfEnd,false);
        		}
        	else{
        		returnVal = false;
        	}
        
        	return(returnVal);
		}
		
		
		
        /// <summary>
        /// Starts a table row definition with \trowd, a cell gap of 108 and a matching negative
        /// left indent. Then, for each column, it writes the cell's borders, padding and right
        /// boundary. Boundaries are cumulative: with kTwipConvFactor at 55, widths 10 and 20 give
        /// \cellx550 and \cellx1650. NewCell then writes each cell's text, and EndRow closes the
        /// row.
        /// </summary>
        public static bool NewTableRow(LegacyFile _object, Int32 numOfCols, Boolean borders,
        	LegacyArray<Int32> widths)
        {
        	// 3 * 36 = 108. It is used both as \trgaph, which is half the gap between cells, and
        	// as the negative \trleft, which shifts the row left by the same amount.
        	Int32 margin = 3 * 36;
        	Boolean returnVal = true;
        	Int32 index;
        	Int32 widthSum;
        	
        	if(_object.IsOpen()==true){
        		_object.WriteString("\\trowd \\trgaph" + 
        			Convert.ToString (margin) + "\\trleft-" +
        			Convert.ToString(margin),true);
        	
        		index = 1;
        		widthSum = 0;
        		
        		// Clamps the count to the available widths, so entries past the end of widths are
        		// never read.
        		if(numOfCols > widths.Count()){
        			numOfCols = widths.Count();
        		}
        		
        		while(index <= numOfCols){
        			// Running total: each \cellx gives the right edge of its cell measured from
        			// the row's start, not the cell's own width.
        			widthSum = widthSum + 
        				(widths[index] * kTwipConvFactor);
        		
        			// With borders on, the row border controls are written inside the loop, so
        			// they repeat once per column.
        			if(borders == true){
        				_object.WriteString("\\trbrdrt\\brdrs\\brdrw10 \\trbrdrl\\brdrs\\brdrw10 " + 
       					"\\trbrdrb\\brdrs\\brdrw10 \\trbrdrr\\brdrs\\brdrw10 \\trbrdrh\\brdrs\\brdrw10 " + 
      					"\\trbrdrv\\brdrs\\brdrw10 ",true);
        				}
        	
          			_object.WriteString("\\trftsWidth1\\trautofit1\\trpaddl108\\trpaddr108\\trpaddfl3" + 
        			"\\trpaddfr3",true);
        		
        			if(borders == true){
        				_object.WriteString("\\clvertalt\\clbrdrt\\brdrs\\brdrw10 \\clbrdrl",true);
        			
         				_object.WriteString("\\brdrs\\brdrw10 \\clbrdrb\\brdrs\\brdrw10 " + 
   						"\\clbrdrr\\brdrs\\brdrw10 ",true);
        			}
        	
        			// Ends this cell's definition with its cumulative right boundary.
        			_object.WriteString("\\cltxlrtb\\ \\cellx" + Convert.ToString (widthSum) + "",true);

        			// Paragraph settings for text in the table: \intbl marks it as table content,
        			// and \f1\fs20 selects font table entry \f1 at 10 points.
        			_object.WriteString("\\pard\\plain \\ql \\li0\\ri0\\widctlpar\\intbl\\aspalpha\\aspnum\\faauto" +
					"\\adjustright\\rin0\\lin0\\f1\\fs20 \\lang2057\\langfe1033\\cgrid\\langnp2057\\langfenp1033 ",true);

					index = index + 1;
				}
			}
			else{
				returnVal = false;
			}
			
			return(returnVal);
		}
		
		/// <summary>
		/// Writes one cell as its own group, so the justification applies only to that cell. Centre
		/// with the text "Total" gives {\qc Total \cell }. Returns false without writing when the
		/// file is not open.
		/// </summary>
		public static bool NewCell(LegacyFile _object, String text, 
        	EJustification justification)
        {
        	Boolean returnVal = true;
        	String textToDisplay;
        	
        	if(_object.IsOpen()==true){
				textToDisplay = SetRTFJustification(text,justification);
       			
       			_object.WriteString("{" + textToDisplay + " \\cell }" 
 				,false);

        	}
        	else{
        		returnVal = false;
        	}
        
        	return(returnVal);
        }


        /// <summary>
        /// Writes \row to end the table row, then \pard and plain paragraph settings so that
        /// following text is not treated as table content. Writes without an IsOpen check and
        /// always returns true.
        /// </summary>
        public static bool EndRow(LegacyFile _object)
		{
			_object.WriteString("\\row \\pard \\ql \\li0\\ri0\\widctlpar\\aspalpha\\aspnum\\faauto" + 
				"\\adjustright\\rin0\\lin0\\itap0 ",true);
			
			return(true);
        }
        
        
		
		/// <summary>
		/// Ends the paragraph after the last row; writes without an IsOpen check and always returns
		/// true.
		/// </summary>
		public static bool EndTable(LegacyFile _object)
		{
			_object.WriteString("\\par ",true);
			return(true);
        }
		
		
		
        /// <summary>
        /// Writes a whole row: the definition from NewTableRow, one NewCell for each entry of
        /// rowText, then EndRow. rowText decides the cell count, and justifcations is read at the
        /// same 1-based positions, so it needs at least as many entries as rowText. Always returns
        /// true, whatever the calls report.
        /// </summary>
        public static bool CreateRow(LegacyFile _object, LegacyArray<String> rowText, 
        	LegacyArray<Int32> widths, LegacyArray<EJustification> justifcations, 
        	Boolean borders = false)
        {
        	Int32 numOfCols;
        	Int32 index;
        	
        	numOfCols = rowText.Count();
        	
        	NewTableRow(_object,numOfCols,borders,widths);
        	
        	index = 1;
        	while(index <= numOfCols){
        		NewCell(_object,rowText[index],justifcations[index]);
        		index = index + 1;
        	}
        	
        	EndRow(_object);
        	return(true);
        }
		
		
		/// <summary>
		/// Writes an INCLUDEPICTURE field whose instruction names the file from theImageFileSpec,
		/// with an empty result group, so only the path is written and no picture data. Nothing is
		/// written when the spec yields an empty file name. Returns true in every case, without
		/// checking IsOpen.
		/// </summary>
		public static bool InsertImage(LegacyFile _object, FileSpec theImageFileSpec)
		{
			String fileName = String.Empty;
			String quotes;
			
			// GetDetails fills fileName through the ref argument; empty strings are passed for its
			// other two parameters.
			theImageFileSpec.GetDetails(ref fileName,Convert.ToString(String.Empty),Convert.ToString(String.Empty));
			
			if(fileName !=String.Empty){
				// Character 34 is the double quote; it wraps the path so that a name containing
				// spaces stays one argument.
				quotes = Convert.ToString((Char)34);
				
				// The doubled backslashes in the C# literal become \\ in the file, which RTF reads
				// as one literal backslash. The field instruction therefore carries the switches
				// \* MERGEFORMAT and \d.
				_object.WriteString("{\\field\\fldedit{\\*\\fldinst {\\f5\\fs20  " + 
						"INCLUDEPICTURE " + quotes + fileName + quotes + " " + 
						"\\\\* MERGEFORMAT \\\\d }}{\\fldrslt {\\f5\\fs20 }}}" ,false);
				}

			return(true);
		}
		
		/// <summary>
		/// Registers a font and returns its index. It appends the name, the size and the three
		/// style flags to the parallel arrays, with gDefaultRTFFontName replacing an empty name and
		/// gDefaultRTFFontSize replacing a size of 0 or less. The returned value is the new Count,
		/// so the first font registered gets 1, matching the 1-based indexing the getters use.
		/// Nothing is written to the file, and registering the same font twice creates two entries.
		/// </summary>
		public static Int32 RTFNewFont(LegacyFile _object, String fontName,
			Int32 fontSize, Boolean bold, Boolean italic, Boolean underline)
		{
			// Only an empty name takes the default. A name GetRTFFontCode does not know is stored
			// as given and resolves to \f1 only when it is written.
			if(fontName!=String.Empty){
				gExportFontNames.AddItem(fontName);
			}
			else{
				gExportFontNames.AddItem(gDefaultRTFFontName);
			}
			
			// Zero and negative sizes both take the default, so as long as gDefaultRTFFontSize
			// stays positive every stored size is one the size writers will emit.
			if(fontSize > 0){
				gExportFontSizes.AddItem(fontSize);
			}
			else{
				gExportFontSizes.AddItem(gDefaultRTFFontSize);
			}
			
			gExportFontBold.AddItem(bold);
			gExportFontItalic.AddItem(italic);
			gExportFontUnderline.AddItem(underline);
			
			// Count after appending equals the new entry's 1-based position.
			return(gExportFontNames.Count());
		}
		
		/// <summary>
		/// Writes the registered font's settings into the file so they apply to the text that
		/// follows: \plain first to clear earlier formatting, then the font number, the size and
		/// any bold, italic or underline. A font registered as Verdana, size 10, bold gives \plain
		/// \f39 \fs20 \b . The reset has to come first, because a \plain written after the other
		/// words would cancel them.
		/// </summary>
		public static bool RTFSetDefaultFont(LegacyFile _object, Int32 fontIndex)
		{
			RTFSetFontResetOverridden(_object);
			RTFSetFontNameOverridden(_object,
				GetRTFFontNameOverridden(_object,fontIndex));
			RTFSetFontSizeOverridden(_object,
				GetRTFFontSizeOverridden(_object,fontIndex));

			if(GetRTFFontBoldOverriden(_object,fontIndex) == true){
				RTFSetFontBoldOverridden(_object);
			}
			
			if(GetRTFFontItalicOverridden(_object,fontIndex) == true){
				RTFSetFontItalicOverridden(_object);
			}
			
			if(GetRTFFontUnderlineOverriden(_object,fontIndex) == true){
				RTFSetFontUnderlineOverridden(_object);
			}

			// Set after the writes, whether or not they succeeded.
			gCurrentDefaultFont = fontIndex;
			
			return(true);
		}
		
		/// <summary>
		/// Rewrites every entry in place as a braced group carrying the registered font's
		/// formatting, through RTFSetFontString; an empty array is left unchanged.
		/// </summary>
		public static bool RTFSetFontOnArray(LegacyFile _object, 
			ref LegacyArray<String> VARstringArray, Int32 fontIndex)
		{
			Int32 maxValue;
			Int32 loopCount;
			
			maxValue = VARstringArray.Count();
			loopCount = 1;
			while(loopCount <= maxValue){
				VARstringArray[loopCount] = 
					RTFSetFontString(VARstringArray[loopCount],fontIndex);
				loopCount = loopCount + 1;
			}
			return(true);
		}
		
		/// <summary>
		/// The getters read the parallel arrays at fontIndex, which should be a value returned by
		/// RTFNewFont. The Overridden and String sets read the same arrays.
		/// </summary>
		public static String GetRTFFontNameOverridden(LegacyFile _object,
			Int32 fontIndex)
		{
			return(gExportFontNames[fontIndex]);
		}
		
		public static Int32 GetRTFFontSizeOverridden(LegacyFile _object,
			Int32 fontIndex)
		{
			return(gExportFontSizes[fontIndex]);
		}
		
		public static Boolean GetRTFFontBoldOverriden(LegacyFile _object,
			Int32 fontIndex)
		{
			return(gExportFontBold[fontIndex]);
		}
		
		public static Boolean GetRTFFontItalicOverridden(LegacyFile _object,
			Int32 fontIndex)
		{
			return(gExportFontItalic[fontIndex]);
		}
		
		public static Boolean GetRTFFontUnderlineOverriden(LegacyFile _object,
			Int32 fontIndex)
		{
			return(gExportFontUnderline[fontIndex]);
		}
		
        /// <summary>
        /// Writes the \f control for the name; a name GetRTFFontCode does not match becomes \f1.
        /// </summary>
        public static bool RTFSetFontNameOverridden(LegacyFile _object, 
        	String fontName)
        {
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
				String fontCode;
				fontCode = GetRTFFontCode(fontName);
       		                		
       			_object.WriteString(fontCode,false);
        	}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);
        }
		
        /// <summary>
        /// Writes \fs with double the point size, because RTF measures \fs in half-points, so 12
        /// becomes \fs24. A size of 0 or less writes nothing and still returns true.
        /// </summary>
        public static bool RTFSetFontSizeOverridden(LegacyFile _object, Int32 fontSize)
        {
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
        		if(fontSize > 0){
        			String sizeString;
        			
        			// The trailing space ends the number so that following text is not read as
        			// part of it.
        			sizeString = Convert.ToString(fontSize*2) + " ";
        		
       				_object.WriteString(krtfFontSize + sizeString,false);
       			}
        	}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);
        }
		
		/// <summary>
		/// Turns bold on for the following text until the next \plain or the end of the enclosing
		/// group.
		/// </summary>
		public static bool RTFSetFontBoldOverridden(LegacyFile _object)
		{
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
       			_object.WriteString(krtfBold,false);
        	}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);
		}
		
		/// <summary>
		/// Turns italic on for the following text until the next \plain or the end of the enclosing
		/// group.
		/// </summary>
		public static bool RTFSetFontItalicOverridden(LegacyFile _object)
		{
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
       			_object.WriteString(krtfItalic,false);
        	}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);		
		}
		
		/// <summary>
		/// Turns underline on for the following text until the next \plain or the end of the
		/// enclosing group.
		/// </summary>
		public static bool RTFSetFontUnderlineOverridden(LegacyFile _object)
		{
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
       			_object.WriteString(krtfUnderLine,false);
        	}
        	else{
        		returnVal = false;
        	}
        	
        	return(returnVal);		
		}
		
        /// <summary>
        /// Writes \plain to return character formatting to defaults; RTFSetDefaultFont calls this
        /// before its other writes.
        /// </summary>
        public static bool RTFSetFontResetOverridden(LegacyFile _object)
        {
        	Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
				_object.WriteString(krtfPlain,false);
        	}
        	else{
        		returnVal = false;
        	}
        
        	return(returnVal);
        }
		

		/// <summary>
		/// Wraps the styled text in braces so its formatting is scoped to this group and does not
		/// carry into later text. A font registered as Verdana, 10, bold turns "Hi" into {\plain \b
		/// \fs20 \f39 Hi}.
		/// </summary>
		public static String RTFSetFontString(String _object, Int32 fontIndex)
		{
			String returnVal = _object;
			returnVal = "{" + RTFSetFontStyle(returnVal,fontIndex) + "}";
			return(returnVal);
		}


		/// <summary>
		/// Builds the prefix by prepending each control word, so the word added last ends up first.
		/// The name goes on first, then the size, bold, italic and underline, and \plain last,
		/// which puts the reset in front of all the others where it cannot cancel them.
		/// </summary>
		public static String RTFSetFontStyle(String _object, Int32 fontIndex)
		{
			String returnVal = _object;
        	
			returnVal = RTFSetFontNameString(returnVal,
				GetRTFFontNameString(_object,fontIndex));
			returnVal = RTFSetFontSizeString(returnVal,
				GetRTFFontSizeString(_object,fontIndex));

			if(GetRTFFontBoldString(_object,fontIndex) == true){
				returnVal = RTFSetFontBoldString(returnVal);
			}
			
			if(GetRTFFontItalicString(_object,fontIndex) == true){
				returnVal = RTFSetFontItalicString(returnVal);
			}
			
			if(GetRTFFontUnderlineString(_object,fontIndex) == true){
				returnVal = RTFSetFontUnderlineString(returnVal);
			}
				
			// Prepended after the style words, so it lands at the front. Adding it earlier would
			// place it after words prepended later, and it would wipe them.
			returnVal = RTFSetFontResetString(returnVal);

			return(returnVal);
		}


		/// <summary>
		/// Prepends the \f code together with its trailing space, for example "\f2 " for Courier
		/// New.
		/// </summary>
		public static String RTFSetFontNameString(String _object, 
			String fontName)
        {
        	String returnVal = _object;
			String fontCode;
			fontCode = GetRTFFontCode(fontName);
       		returnVal = fontCode + returnVal;
        	return(returnVal);
        }


        /// <summary>
        /// Prepends \fs with double the size; a size of 0 or less leaves the text unchanged.
        /// </summary>
        public static String RTFSetFontSizeString(String _object, Int32 fontSize)
        {
        	String returnVal = _object;
        	
        	if(fontSize > 0){
        			String sizeString;
        			
        			sizeString = Convert.ToString(fontSize*2) + " ";
        			returnVal = krtfFontSize + sizeString + returnVal;
        	}
        
        	return(returnVal);
        }
		
		
		/// <summary>
		/// Prepends \b with no closing word after the text; when used through RTFSetFontString, the
		/// closing brace is what ends its effect.
		/// </summary>
		public static String RTFSetFontBoldString(String _object)
		{
        	String returnVal = _object;
       		returnVal = krtfBold + returnVal;
        	return(returnVal);
		}
		
		
		/// <summary>
		/// Prepends \i; as with bold, only the enclosing group limits its reach.
		/// </summary>
		public static String RTFSetFontItalicString(String _object)
		{
        	String returnVal = _object;
       		returnVal = krtfItalic + returnVal;
        	return(returnVal);
		}


		public static String RTFSetFontUnderlineString(String _object)
		{
        	String returnVal = _object;
       		returnVal = krtfUnderLine + returnVal;
        	return(returnVal);
		}
		
		
        /// <summary>
        /// Prepends \plain; RTFSetFontStyle calls it last so the reset comes first in the output.
        /// </summary>
        public static String RTFSetFontResetString(String _object)
        {
        	String returnVal = _object;
			returnVal = krtfPlain + returnVal;
        	return(returnVal);
        }
		
		
		public static String GetRTFFontNameString(String _object,
			Int32 fontIndex)
		{
			return(gExportFontNames[fontIndex]);
		}
		
		
		public static Int32 GetRTFFontSizeString(String _object,
			Int32 fontIndex)
		{
			return(gExportFontSizes[fontIndex]);
		}
		
		
		public static Boolean GetRTFFontBoldString(String _object,
			Int32 fontIndex)
		{
			return(gExportFontBold[fontIndex]);
		}
		
		
		public static Boolean GetRTFFontItalicString(String _object,
			Int32 fontIndex)
		{
			return(gExportFontItalic[fontIndex]);
		}
		
		
		public static Boolean GetRTFFontUnderlineString(String _object,
			Int32 fontIndex)
		{
			return(gExportFontUnderline[fontIndex]);
		}


		/// <summary>
		/// Turns a font name into an RTF font selector such as "\f39 ". It compares the name with
		/// each k...Str field in turn, using case-sensitive ordinal equality, and keeps the last
		/// match; the numbers are those DefaultRtfFontTable assigns. A name that matches none,
		/// including an empty or null one, gets \f1. That entry is named after gDefaultRTFFontName,
		/// so an unknown name is shown in whatever font that field held when the table was written.
		/// </summary>
		public static String GetRTFFontCode(String _object)
		{
			String fontID;
			
			String fontCode0 = "0";
			String fontCode1 = "1";
			String fontCode2 = "2";
			String fontCode3 = "3";
			String fontCode4 = "4";
			String fontCode5 = "5";
			String fontCode6 = "6";
			String fontCode14 = "14";
			String fontCode16 = "16";
			String fontCode17 = "17";
			String fontCode18 = "18";
			String fontCode23 = "23";
			String fontCode26 = "26";
			String fontCode27 = "27";
			String fontCode29 = "29";
			String fontCode30 = "30";
			String fontCode31 = "31";
			String fontCode32 = "32";
			String fontCode33 = "33";
			String fontCode34 = "34";
			String fontCode35 = "35";
			String fontCode36 = "36";
			String fontCode37 = "37";
			String fontCode38 = "38";
			String fontCode39 = "39";
			String fontCode40 = "40";
			String fontCode41 = "41";
			String fontCode42 = "42";
			String fontCode43 = "43";
			String fontCode44 = "44";
			String fontCode45 = "45";
			String fontCode46 = "46";
			String fontCode47 = "47";
			String fontCode48 = "48";
			String fontCode49 = "49";
			String fontCode50 = "50";
			String fontCode51 = "51";
			String fontCode52 = "52";
			String fontCode53 = "53";
			String fontCode54 = "54";
			String fontCode55 = "55";
			String fontCode56 = "56";
			String fontCode57 = "57";
			String fontCode58 = "58";
			String fontCode59 = "59";
			String fontCode60 = "60";
			String fontCode61 = "61";
			String fontCode62 = "62";
			String fontCode63 = "63";
			String fontCode64 = "64";
			String fontCode65 = "65";
			String fontCode66 = "66";
			String fontCode67 = "67";
			String fontCode68 = "68";
			String fontCode69 = "69";
			String fontCode70 = "70";
			String fontCode71 = "71";
			String fontCode72 = "72";
			String fontCode73 = "73";
			String fontCode74 = "74";
			String fontCode75 = "75";
			String fontCode76 = "76";
			String fontCode77 = "77";
			String fontCode78 = "78";
			String fontCode79 = "79";
			String fontCode80 = "80";
			String fontCode81 = "81";
			String fontCode82 = "82";
			String fontCode83 = "83";
			String fontCode84 = "84";
			String fontCode85 = "85";
			String fontCode86 = "86";
			String fontCode87 = "87";
			String fontCode88 = "88";
			String fontCode89 = "89";
			String fontCode90 = "90";
			String fontCode91 = "91";
			String fontCode92 = "92";
			String fontCode93 = "93";
			String fontCode94 = "94";
			String fontCode95 = "95";
			String fontCode96 = "96";
			String fontCode97 = "97";
			String fontCode98 = "98";
			String fontCode99 = "99";
			String fontCode100 = "100";
			String fontCode101 = "101";
			String fontCode102 = "102";
			String fontCode103 = "103";
			String fontCode104 = "104";
			String fontCode105 = "105";
			String fontCode106 = "106";
			String fontCode107 = "107";
			String fontCode108 = "108";
			String fontCode109 = "109";
			String fontCode110 = "110";
			String fontCode111 = "111";
			String fontCode112 = "112";
			String fontCode113 = "113";
			String fontCode114 = "114";
			String fontCode115 = "115";
			String fontCode116 = "116";
			String fontCode117 = "117";
			String fontCode118 = "118";
			String fontCode119 = "119";
			String fontCode120 = "120";
			String fontCode121 = "121";
			String fontCode122 = "122";
			String fontCode123 = "123";
			String fontCode124 = "124";
			String fontCode125 = "125";
			String fontCode126 = "126";
			String fontCode127 = "127";
			String fontCode128 = "128";
			String fontCode129 = "129";
			String fontCode130 = "130";
			String fontCode131 = "131";
			String fontCode132 = "132";
			String fontCode133 = "133";
			String fontCode134 = "134";
			String fontCode135 = "135";
			String fontCode136 = "136";
			String fontCode137 = "137";
			String fontCode138 = "138";
			String fontCode139 = "139";
			String fontCode140 = "140";
			String fontCode141 = "141";
			String fontCode142 = "142";
			String fontCode143 = "143";
			String fontCode144 = "144";
			String fontCode145 = "145";
			String fontCode146 = "146";
			String fontCode147 = "147";
			String fontCode148 = "148";
			String fontCode149 = "149";
			String fontCode150 = "150";
			String fontCode151 = "151";
			String fontCode152 = "152";
			String fontCode153 = "153";
			String fontCode154 = "154";
			String fontCode155 = "155";
			String fontCode156 = "156";
			String fontCode157 = "157";
			String fontCode158 = "158";
			String fontCode159 = "159";
			String fontCode160 = "160";
			String fontCode161 = "161";
			String fontCode162 = "162";
			
			
			// The else branch sets the fallback: every name other than Times New Roman starts as
			// "1" and keeps it unless a later test matches.
			if(_object == kTimesNewRomanStr){
				fontID = fontCode0;
			}
			else{
				fontID = fontCode1;
			}

			if(_object == kArialStr){
				fontID = fontCode1;
			}

			if(_object == kCourierNewStr){
				fontID = fontCode2;
			}

			if(_object == kSymbolStr){
				fontID = fontCode3;
			}

			if(_object == kTimesStr){
				fontID = fontCode4;
			}

			if(_object == kHelveticaStr){
				fontID = fontCode5;
			}

			if(_object == kCourierStr){
				fontID = fontCode6;
			}

			if(_object == kWingdingsStr){
				fontID = fontCode14;
			}

			if(_object == kBatangStr){
				fontID = fontCode16;
			}

			if(_object == kSimSunStr){
				fontID = fontCode17;
			}

			if(_object == kPMingLiUStr){
				fontID = fontCode18;
			}

			if(_object == kMSMinchoStr){
				fontID = fontCode23;
			}

			if(_object == kCenturyStr){
				fontID = fontCode26;
			}

			if(_object == kTahomaStr){
				fontID = fontCode27;
			}

			if(_object == kAvantGardeStr){
				fontID = fontCode29;
			}

			if(_object == kITCBookmanStr){
				fontID = fontCode30;
			}

			if(_object == kHelveticaNarrowStr){
				fontID = fontCode31;
			}

			if(_object == kNewCenturySchlbkStr){
				fontID = fontCode32;
			}

			if(_object == kPalatinoStr){
				fontID = fontCode33;
			}

			if(_object == kZapfChanceryStr){
				fontID = fontCode34;
			}

			if(_object == kZapfDingbatsStr){
				fontID = fontCode35;
			}

			if(_object == kMarlettStr){
				fontID = fontCode36;
			}

			if(_object == kLucidaConsoleStr){
				fontID = fontCode37;
			}

			if(_object == kLucidaSansUnicodeStr){
				fontID = fontCode38;
			}

			if(_object == kVerdanaStr){
				fontID = fontCode39;
			}

			if(_object == kArialBlackStr){
				fontID = fontCode40;
			}

			if(_object == kComicSansMSStr){
				fontID = fontCode41;
			}

			if(_object == kImpactStr){
				fontID = fontCode42;
			}

			if(_object == kGeorgiaStr){
				fontID = fontCode43;
			}

			if(_object == kPalatinoLinotypeStr){
				fontID = fontCode44;
			}

			if(_object == kTrebuchetMSStr){
				fontID = fontCode45;
			}

			if(_object == kWebdingsStr){
				fontID = fontCode46;
			}

			if(_object == kMSSansSerifStr){
				fontID = fontCode47;
			}

			if(_object == kArialAlternativeStr){
				fontID = fontCode48;
			}

			if(_object == kArialAlternativeSymStr){
				fontID = fontCode49;
			}

			if(_object == kArialUnicodeMSStr){
				fontID = fontCode50;
			}

			if(_object == kBookAntiquaStr){
				fontID = fontCode51;
			}

			if(_object == kCenturyGothicStr){
				fontID = fontCode52;
			}

			if(_object == kHaettenschweilerStr){
				fontID = fontCode53;
			}

			if(_object == kMSOutlookStr){
				fontID = fontCode54;
			}

			if(_object == kAgencyFBStr){
				fontID = fontCode55;
			}

			if(_object == kAlgerianStr){
				fontID = fontCode56;
			}

			if(_object == kArialNarrowStr){
				fontID = fontCode57;
			}

			if(_object == kArialRoundedMTBoldStr){
				fontID = fontCode58;
			}

			if(_object == kBaskervilleOldFaceStr){
				fontID = fontCode59;
			}

			if(_object == kBauhaus93Str){
				fontID = fontCode60;
			}

			if(_object == kBellMTStr){
				fontID = fontCode61;
			}

			if(_object == kBerlinSansFBStr){
				fontID = fontCode62;
			}

			if(_object == kBernardMTCondensedStr){
				fontID = fontCode63;
			}

			if(_object == kBlackadderITCStr){
				fontID = fontCode64;
			}

			if(_object == kBookmanOldStyleStr){
				fontID = fontCode65;
			}

			if(_object == kBradleyHandITCStr){
				fontID = fontCode66;
			}

			if(_object == kBritannicBoldStr){
				fontID = fontCode67;
			}

			if(_object == kBroadwayStr){
				fontID = fontCode68;
			}

			if(_object == kBrushScriptMTStr){
				fontID = fontCode69;
			}

			if(_object == kCalifornianFBStr){
				fontID = fontCode70;
			}

			if(_object == kCalistoMTStr){
				fontID = fontCode71;
			}

			if(_object == kCastellarStr){
				fontID = fontCode72;
			}

			if(_object == kCentaurStr){
				fontID = fontCode73;
			}

			if(_object == kCenturySchoolbookStr){
				fontID = fontCode74;
			}

			if(_object == kChillerStr){
				fontID = fontCode75;
			}

			if(_object == kColonnaMTStr){
				fontID = fontCode76;
			}

			if(_object == kCooperBlackStr){
				fontID = fontCode77;
			}

			if(_object == kCopperplateGothicBldStr){
				fontID = fontCode78;
			}

			if(_object == kCopperplateGothicLghtStr){
				fontID = fontCode79;
			}

			if(_object == kCurlzMTStr){
				fontID = fontCode80;
			}

			if(_object == kEdwardianScriptITCStr){
				fontID = fontCode81;
			}

			if(_object == kElephantStr){
				fontID = fontCode82;
			}

			if(_object == kEngraversMTStr){
				fontID = fontCode83;
			}

			if(_object == kErasBoldITCStr){
				fontID = fontCode84;
			}

			if(_object == kErasDemiITCStr){
				fontID = fontCode85;
			}

			if(_object == kErasLightITCStr){
				fontID = fontCode86;
			}

			if(_object == kErasMediumITCStr){
				fontID = fontCode87;
			}

			if(_object == kFelixTitlingStr){
				fontID = fontCode88;
			}

			if(_object == kFootlightMTLightStr){
				fontID = fontCode89;
			}

			if(_object == kForteStr){
				fontID = fontCode90;
			}

			if(_object == kFranklinGothicBookStr){
				fontID = fontCode91;
			}

			if(_object == kFranklinGothicDemiStr){
				fontID = fontCode92;
			}

			if(_object == kFranklinGothicDemiConStr){
				fontID = fontCode93;
			}

			if(_object == kFranklinGothicHeavyStr){
				fontID = fontCode94;
			}

			if(_object == kFranklinGothicMedStr){
				fontID = fontCode95;
			}

			if(_object == kFranklinGothicMedConStr){
				fontID = fontCode96;
			}

			if(_object == kFreestyleScriptStr){
				fontID = fontCode97;
			}

			if(_object == kFrenchScriptStr){
				fontID = fontCode98;
			}

			if(_object == kGaramondStr){
				fontID = fontCode99;
			}

			if(_object == kGigiStr){
				fontID = fontCode100;
			}

			if(_object == kGillSansMTStr){
				fontID = fontCode101;
			}

			if(_object == kGillSansMTCondensedStr){
				fontID = fontCode102;
			}

			if(_object == kGillSansUltraBoldStr){
				fontID = fontCode103;
			}

			if(_object == kGillSansUltraBoldConStr){
				fontID = fontCode104;
			}

			if(_object == kGillSansMTExtConBoldStr){
				fontID = fontCode105;
			}

			if(_object == kGloucesterMTExtraConStr){
				fontID = fontCode106;
			}

			if(_object == kGoudyOldStyleStr){
				fontID = fontCode107;
			}

			if(_object == kGoudyStoutStr){
				fontID = fontCode108;
			}

			if(_object == kHarlowSolidItalicStr){
				fontID = fontCode109;
			}

			if(_object == kHarringtonStr){
				fontID = fontCode110;
			}

			if(_object == kHighTowerTextStr){
				fontID = fontCode111;
			}

			if(_object == kImprintMTShadowStr){
				fontID = fontCode112;
			}

			if(_object == kJokermanStr){
				fontID = fontCode113;
			}

			if(_object == kJuiceITCStr){
				fontID = fontCode114;
			}

			if(_object == kKristenITCStr){
				fontID = fontCode115;
			}

			if(_object == kKunstlerScriptStr){
				fontID = fontCode116;
			}

			if(_object == kLucidaBrightStr){
				fontID = fontCode117;
			}

			if(_object == kLucidaCalligraphyStr){
				fontID = fontCode118;
			}

			if(_object == kLucidaFaxStr){
				fontID = fontCode119;
			}

			if(_object == kLucidaHandwritingStr){
				fontID = fontCode120;
			}

			if(_object == kLucidaSansStr){
				fontID = fontCode121;
			}

			if(_object == kLucidaSansTypewriterStr){
				fontID = fontCode122;
			}

			if(_object == kMagnetoStr){
				fontID = fontCode123;
			}

			if(_object == kMaiandraGDStr){
				fontID = fontCode124;
			}

			if(_object == kMaturaMTScriptCapsStr){
				fontID = fontCode125;
			}

			if(_object == kMistralStr){
				fontID = fontCode126;
			}

			if(_object == kModernNo20Str){
				fontID = fontCode127;
			}

			if(_object == kMonotypeCorsivaStr){
				fontID = fontCode128;
			}

			if(_object == kNiagaraEngravedStr){
				fontID = fontCode129;
			}

			if(_object == kNiagaraSolidStr){
				fontID = fontCode130;
			}

			if(_object == kOCRAExtendedStr){
				fontID = fontCode131;
			}

			if(_object == kOldEnglishTextMTStr){
				fontID = fontCode132;
			}

			if(_object == kOnyxStr){
				fontID = fontCode133;
			}

			if(_object == kPalaceScriptMTStr){
				fontID = fontCode134;
			}

			if(_object == kPapyrusStr){
				fontID = fontCode135;
			}

			if(_object == kParchmentStr){
				fontID = fontCode136;
			}

			if(_object == kPerpetuaStr){
				fontID = fontCode137;
			}

			if(_object == kPerpetuaTitlingMTStr){
				fontID = fontCode138;
			}

			if(_object == kPlaybillStr){
				fontID = fontCode139;
			}

			if(_object == kPoorRichardStr){
				fontID = fontCode140;
			}

			if(_object == kPristinaStr){
				fontID = fontCode141;
			}

			if(_object == kRageItalicStr){
				fontID = fontCode142;
			}

			if(_object == kRavieStr){
				fontID = fontCode143;
			}

			if(_object == kRockwellStr){
				fontID = fontCode144;
			}

			if(_object == kRockwellCondensedStr){
				fontID = fontCode145;
			}

			if(_object == kRockwellExtraBoldStr){
				fontID = fontCode146;
			}

			if(_object == kInformalRomanStr){
				fontID = fontCode147;
			}

			if(_object == kScriptMTBoldStr){
				fontID = fontCode148;
			}

			if(_object == kShowcardGothicStr){
				fontID = fontCode149;
			}

			if(_object == kSnapITCStr){
				fontID = fontCode150;
			}

			if(_object == kStencilStr){
				fontID = fontCode151;
			}

			if(_object == kTempusSansITCStr){
				fontID = fontCode152;
			}

			if(_object == kTwCenMTStr){
				fontID = fontCode153;
			}

			if(_object == kTwCenMTCondensedStr){
				fontID = fontCode154;
			}

			if(_object == kVinerHandITCStr){
				fontID = fontCode155;
			}

			if(_object == kVivaldiStr){
				fontID = fontCode156;
			}

			if(_object == kVladimirScriptStr){
				fontID = fontCode157;
			}

			if(_object == kWideLatinStr){
				fontID = fontCode158;
			}

			if(_object == kWingdings2Str){
				fontID = fontCode159;
			}

			if(_object == kWingdings3Str){
				fontID = fontCode160;
			}

			if(_object == kBerlinSansFBDemiStr){
				fontID = fontCode161;
			}

			if(_object == kTwCenMTConExtraBoldStr){
				fontID = fontCode162;
			}

		// Adds \f in front and a space after the number, so text written straight after it is not
		// read as part of the number.
		fontID = krtfFontStyle + fontID + " ";

		return(fontID);
		}


		/// <summary>
		/// Prepends \ql, \qc or \qr for Left, Centre or Right; any other EJustification value falls
		/// back to \ql. The control applies to the paragraph the text sits in, so inside a cell
		/// group it sets that cell's alignment.
		/// </summary>
		public static String SetRTFJustification(String _object,
			EJustification justification)
		{
		String returnVal = _object;

		String justificationString;

		justificationString = krtfTextLeft;
		if(justification == EJustification.Left){
			justificationString = krtfTextLeft;
		}

		if(justification == EJustification.Centre){
			justificationString = krtfTextCentre;
		}

		if(justification == EJustification.Right){
			justificationString = krtfTextRight;
		}

		returnVal = justificationString + returnVal;

		return(returnVal);
		}


		/// <summary>
		/// Looks up the font name and writes its \f code, as RTFSetFontNameOverridden does; returns
		/// false only when the file is not open.
		/// </summary>
		public static bool RTFSetFontOverridden(LegacyFile _object, 
			String fontID)
		{
			Boolean returnVal = true;
        	
        	if(_object.IsOpen()==true){
				String fontCode;
				fontCode = GetRTFFontCode(fontID);
       		                		
       			_object.WriteString(fontCode,false);
        	}
        	else{
        		returnVal = false;
        	}

			return(returnVal);
		}

		/// <summary>
		/// Formats a string without using the font registry. The size is prepended first, then
		/// bold, italic and underline each wrap the result as an on word followed by \plain, and
		/// the justification goes in front. For "X", size 10, bold and italic, Centre, the steps
		/// are \fs20 X, then \b \fs20 X\plain , then \i \b \fs20 X\plain \plain , and finally \qc
		/// \i \b \fs20 X\plain \plain .
		/// </summary>
		public static String SetRtfFontStyle(String _object, Int32 fontSize, 
			Boolean bold, Boolean italic, Boolean underline,
			EJustification justification)
		{
			String returnVal = _object;

		returnVal = SetRTFFontSize(returnVal,fontSize);
		
		if(bold == true){
			returnVal = SetRtfBold(returnVal);
		}
		
		if(italic == true){
			returnVal = SetRtfItalic(returnVal);
		}
		
		if(underline == true){
			returnVal = SetRtfUnderLine(returnVal);
		}

		returnVal = SetRTFJustification(returnVal,justification);

		return(returnVal);
		}


		/// <summary>
		/// Prepends \fs with the size doubled into RTF half-points, so 9 gives \fs18; a size of 0
		/// or less returns the text unchanged.
		/// </summary>
		public static String SetRTFFontSize(String _object, Int32 size)
		{
			String returnVal = _object;
			String sizeString;

		if(size > 0){
			sizeString = Convert.ToString(size * 2) + " ";
			returnVal = krtfFontSize + sizeString + returnVal;
		}

		return(returnVal);
		}

		/// <summary>
		/// Wraps the text in \b and \plain. Bold stops after the text, but so does every other
		/// character setting, including a size set earlier.
		/// </summary>
		public static String SetRtfBold(String _object)
		{
			String returnVal = _object;

		returnVal = krtfBold + returnVal + krtfPlain;

		return(returnVal);
		}


		/// <summary>
		/// Wraps the text in \i and \plain; the trailing reset clears all character formatting, not
		/// only italic.
		/// </summary>
		public static String SetRtfItalic(String _object)
		{
			String returnVal = _object;

		returnVal = krtfItalic + returnVal + krtfPlain;

		return(returnVal);
		}

		public static String SetRtfUnderLine(String _object)
		{
			String returnVal = _object;

		returnVal = krtfUnderLine + returnVal + krtfPlain;

		return(returnVal);
		}
    }
}
