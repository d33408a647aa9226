/*
 * Builds a report page for a Room. ReportSection first runs InitialiseReport, which reads or
 * creates the diline.ini preferences and sets page size, margins and fonts. It then runs
 * GetUserView, which takes the named view either from a dialog or from the stored preference. Only
 * when both succeed does it place the graphic view, the logo, a stack of info tables (dealer,
 * customer, manufacturer, range and trim, room, view, date, notes) and a four-sided box gInfoWidth
 * wide and gPageHeight tall. Each info table is positioned by GetCurrentPageAndPos, which measures
 * where the most recently added field ends, so the call order decides the stacking. Sizes, fonts,
 * the chosen view and preference values sit in static fields that these methods read and
 * overwrite, and they keep their values between calls in the same process.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
    /// <summary>
    /// All members are static, so every layout value set by one method is read directly by the
    /// others rather than passed along.
    /// </summary>
    public static class DilineReport
    {
         //-------------------
        // Global declarations
        //-------------------

        private static FusionSystem kSystem = new FusionSystem();

        //-------------------
        // Global white space definitions.
        //-------------------

        public static String gkNullChar = String.Empty;
        /// <summary>
        /// Four spaces put in front of each value line, so values sit indented under their
        /// headings, which carry only two leading spaces.
        /// </summary>
        public static String gkPaddingStr = "    ";

        //-------------------
        // Page settings
        //-------------------

        public static Distance gPageHeight = new Distance(0);
        /// <summary>
        /// gPageWidth and gPageHeight start at zero and are filled by InitialiseReport from the
        /// section's adjusted page size. On pages taller than wide, gPageHeight is then halved. The
        /// view size, the outer info box and the page-break check in GetCurrentPageAndPos all
        /// depend on it.
        /// </summary>
        public static Distance gPageWidth = new Distance(0);

        /// <summary>
        /// Page used for the graphic view, the preview notice and the outer info box.
        /// </summary>
        public static int gMasterPage = 1;

        //-------------------
        // Page layout
        //-------------------

        public static Distance gInfoWidth = new Distance(50);
        /// <summary>
        /// Subtracted from the page width together with gInfoWidth when sizing the graphic view.
        /// With a width of 277, info width 50 and gap 2, the view is 225 wide.
        /// </summary>
        public static Distance gInfoGap = new Distance(2);
        /// <summary>
        /// Height given to the logo bitmap in DisplayLogo.
        /// </summary>
        public static Distance gLogoHeight = new Distance(28);

        /// <summary>
        /// Shared row counter. ReportSection uses it for one blank row, and DisplayDealersDetails
        /// resets it to 1 and advances it once for each row it fills.
        /// </summary>
        public static int gRowIndex = 1;

        /// <summary>
        /// Gap passed to SetRowGap on the heading row and on the closing row of each info table.
        /// </summary>
        public static Distance gRowGap = new Distance(1);
        /// <summary>
        /// Extra offset added before each heading-and-value section. InitialiseReport sets it to 5
        /// for large pages and to 2 otherwise.
        /// </summary>
        public static Distance gSectionGap = new Distance(2);
        public static Distance gPrePostGap = new Distance(1);

        //-------------------
        // Default fonts
        //-------------------
        public static LFont gDefaultFont = null;
        /// <summary>
        /// These fonts stay null until InitialiseReport creates them. gHeadingFont is bold at the
        /// larger size, and gBoldNormal is bold at the smaller size and is used for the date value.
        /// </summary>
        public static LFont gHeadingFont = null;
        public static LFont gBoldNormal = null;

        //-------------------
        // View globals
        //-------------------

        public static EViewType  gViewType = EViewType.Plan;
        /// <summary>
        /// Name of the view to draw and to print under the View heading. It holds the placeholder
        /// until GetUserView sets it, after which GetTypeOfNamedView sets gViewType to match.
        /// </summary>
        public static String gstrNameView = "<Undefined>";

        //-------------------
        // Application INI globals
        //-------------------

        public static String gkstrINIFileName   = "diline";
        /// <summary>
        /// The name and extension are joined with a dot to give the preferences file name. The
        /// section and key names are used for every read and write of that file.
        /// </summary>
        public static String gkstrINIFileExt    = "ini";
        public static String gkstrINISection    = "Diline";
        public static String gkstrINIPromptFlag = "PromptFlag";
        public static String gkstrININamedView  = "NamedView";
        /// <summary>
        /// When true, GetUserView shows the view dialog; when false, it uses gNamedView.
        /// GetINIFileDetails sets it first, and InitialiseReport then overwrites it.
        /// </summary>
        public static Boolean gPromptFlag = true;
        /// <summary>
        /// NamedView value copied from the preferences. It stays empty unless an existing file
        /// loads.
        /// </summary>
        public static String gNamedView     = gkNullChar;

        //-------------------
        // EXTREMLY BIG/IMPORTANT Function to layout report front cover.
        //-------------------
        [ReportSection]
        public static Boolean ReportSection(Room _object, LSection theSection)
        {
            // Because of the short-circuit, GetUserView runs only when initialisation succeeds. If
            // either returns false, nothing is placed, and the method still returns false.
            if ( InitialiseReport(_object, theSection) && GetUserView(_object, theSection) )
            {
                DisplayNamedView(_object, theSection);

                LTableField info_table = new LTableField(theSection,1, gInfoWidth);
                info_table.SetJustification(EJustification.Left);

                // The logo is added right after the view, so it is the last field when the dealer
                // block measures its position, and the info stack starts from the logo.
                DisplayLogo(_object, theSection, info_table);

                info_table.SetCell(1,gRowIndex,new LTextField(theSection, gkNullChar));
                gRowIndex = gRowIndex + 1;

                info_table.SetColumnGap(1, new Distance(2), new Distance(0));

                // Each call below places its table relative to where the previously added field
                // ends. Reordering these calls changes the order of the blocks on the page.
                DisplayDealersDetails(_object, theSection);

                DisplayCustomerDetails(_object, theSection);
                
                ManufacturerDetails(_object, theSection);

                DisplayDLTInfo(_object, theSection);

                DisplayRoomName(_object, theSection);

                DisplayViewDetails(_object, theSection);

                DisplayDate(_object, theSection);

                DisplayNotes(_object, theSection);

                // Added after the whole stack, so it plays no part in the positions measured by
                // the earlier sections.
                LBoxField box_around_info = new LBoxField(theSection, gInfoWidth, gPageHeight);
                box_around_info.SetBorders(true, true, true, true);
                theSection.AddPageRelative(gMasterPage, LSection.EPosition.RelBL, box_around_info, LSection.EPosition.RelBL,
                    true, new Distance(0), new Distance(0));
            }

            return false; // No messages to Fusion to send to processor.
        }


        public static Boolean InitialiseReport(Room _object, LSection theSection)
        {
            // The preferences must load or be created. When GetINIFileDetails returns false,
            // nothing else here is set up and ReportSection stops.
            Boolean bContinue = GetINIFileDetails(_object);

            if ( bContinue )
            {
                Distance section_width = new Distance(0);
                Distance section_height = new Distance(0);
                
                // This raw page size is used only to choose a size class. Layout sizes come from
                // GetAdjustedPageSize further down.
                theSection.GetPageSize(ref section_width, ref section_height);
                int another_font_size = 8;
                int default_font_size = 14;
                
                Distance compare_width = new Distance(section_width); 
                compare_width.SetDistanceUnits(Distance.EUnit.MetricMM);
                // Pages wider than 1170 mm get font sizes 12 and 18, section gap 5 and info width
                // 65. Any other page gets 7 and 9 with gap 2. Only the large branch writes
                // gInfoWidth, so the other branch keeps whatever value the static field already
                // holds.
                if ( compare_width.DistanceValue > 1170.0 )
                {
                    another_font_size = 12;
                    default_font_size = 18;
                    gSectionGap = new Distance(5);
                    gInfoWidth = new Distance(65);
                }
                else
                {
                    another_font_size = 7;
                    default_font_size = 9;
                    gSectionGap = new Distance(2);
                }

                // Path.Combine with a single argument yields the bare file name.
                // FindTheScriptsFiles then points the spec at the first searched folder where the
                // file exists.
                FileSpec file = new FileSpec(System.IO.Path.Combine(gkstrINIFileName + "." + gkstrINIFileExt.ToString()));
                FindTheScriptsFiles(file);

                PrefList prefs = new PrefList();
                prefs.LoadPreferences(file.ToString());

                // A non-interactive run turns prompting off and saves false. An interactive run
                // reads the stored flag and then saves true. For example, a non-interactive run
                // saves false; the next interactive run reads false, uses the stored NamedView
                // without a dialog and saves true, so the run after that prompts again.
                if ( ! (theSection.IsInteractive )  )
                {
                    gPromptFlag = false;
                    prefs.SetPrefBoolean(false, gkstrINISection, gkstrINIPromptFlag, 1, 1);
                    prefs.SavePreferences(file.ToString());
                }
                else
                {
                    gPromptFlag = prefs.GetPrefBoolean(gkstrINISection, gkstrINIPromptFlag, 1, 1);
                    prefs.SetPrefBoolean(true, gkstrINISection, gkstrINIPromptFlag, 1, 1);
                    prefs.SavePreferences(file.ToString());
                }

                // Set before GetAdjustedPageSize is called. GetCurrentPageAndPos later reads the
                // top margin back to turn field positions into offsets.
                theSection.SetPageMargins(new Distance(10), new Distance(10), new Distance(10), new Distance(10));

                theSection.GetAdjustedPageSize(ref gPageWidth, ref gPageHeight );

                // Divisor for every font size: 1 when the page is at least as wide as tall, 2 when
                // taller. With integer division on a small tall page, 7/2 gives 3 and 9/2 gives 4.
                int landscape = 1;
                if ( gPageWidth < gPageHeight )
                {
                    landscape = 2;
                }

                gDefaultFont = new LFont(theSection);

                if ( gDefaultFont != null )
                {
                    gDefaultFont.SetFamily(Constants.kSSFont_Helvetica);
                    gDefaultFont.SetSize(another_font_size/landscape);
                    theSection.SetDefaultFont(gDefaultFont);
                }

                gHeadingFont = new LFont(theSection);

                if ( gHeadingFont != null )
                {
                    gHeadingFont.SetFamily(Constants.kSSFont_Helvetica);
                    gHeadingFont.SetSize(default_font_size/landscape);
                    gHeadingFont.SetBold(true);
                }

                gBoldNormal = new LFont(theSection);

                if ( gBoldNormal != null )
                {
                    gBoldNormal.SetFamily(Constants.kSSFont_Helvetica);
                    gBoldNormal.SetSize(another_font_size/landscape);
                    gBoldNormal.SetBold(true);
                }


                // On a tall page the usable height is halved, which halves the view and info box
                // heights and moves the page-break limit. A two-line centred notice is then placed
                // at the bottom right, offset by the halved height plus 10.
                if ( gPageWidth < gPageHeight )
                {
                    gPageHeight = gPageHeight / 2.0;

                    LFont large_font = new LFont(theSection);
                    large_font.SetSize(18);
                    large_font.SetBold(true);

                    LTextField text1 = new LTextField(theSection, "- PREVIEW MODE -", large_font);
                    LTextField text2 = new LTextField(theSection, "- ( USE LANDSCAPE MODE TO PRINT ) -", large_font);

                    text1.SetJustification(EJustification.Centre);
                    text2.SetJustification(EJustification.Centre);
                    
                    LTableField table = new LTableField(theSection,1);
                    table.SetColumnWidth(1, gPageWidth);
                    table.SetCell(1, 1, text1); 
                    table.SetCell(1, 2, text2);

                    theSection.AddPageRelative(gMasterPage, LSection.EPosition.RelBR, table, LSection.EPosition.RelBR, true, new Distance(0), gPageHeight + new Distance(10));
                }
            }

            return bContinue;
        }

        public static Boolean DisplayNamedView(Room _object, LSection theSection)
        {
            // The width leaves room for the info column and gap, and the height is the full
            // gPageHeight. It draws gstrNameView as gViewType, so it must run after GetUserView.
            LGraphicViewField field = new LGraphicViewField(theSection, _object, gPageWidth - gInfoWidth - gInfoGap, gPageHeight, gViewType, gstrNameView);
            theSection.AddPageRelative(gMasterPage, LSection.EPosition.RelTL, field, LSection.EPosition.RelTL,
                true, new Distance(0), new Distance(0));

            return true;
        }

        /// <summary>
        /// Returns false only when an existing file cannot be loaded or a new one cannot be
        /// created. Both cases also turn prompting off.
        /// </summary>
        public static Boolean GetINIFileDetails(Room _object)
        {
            Boolean bRetVal = true;

            PrefList prefs = new PrefList();

            FileSpec file = new FileSpec(gkstrINIFileName + "." + gkstrINIFileExt.ToString());
            FindTheScriptsFiles(file);

            // A successful load copies PromptFlag and NamedView into the statics. On failure, the
            // branch depends on whether the file exists at the searched location.
            if ( prefs.LoadPreferences(file.ToString()) )
            {
                gPromptFlag    = prefs.GetPrefBoolean(gkstrINISection, gkstrINIPromptFlag, 1, 1);
                gNamedView     = prefs.GetPrefString(gkstrINISection,  gkstrININamedView, 1, 1);
            }
            else if ( file.FileExists() )
            {
                // The file exists but does not load. The message says whether it is read-only, and
                // the false result stops the report.
                if ( file.ReadOnly )
                {
                    _object.OK("Error: " + gkstrINIFileName + "." + gkstrINIFileExt + " file is read only!");
                }
                else
                {
                    _object.OK("Error: Could not open " + gkstrINIFileName + "." + gkstrINIFileExt + " file!");
                }
                
                gPromptFlag = false;
                bRetVal = false;
            }
            else
            {
                // No file was found in any searched folder. The spec is pointed back at the user
                // app data folder before creating the file there, because FindTheScriptsFiles
                // leaves it at the last folder it tried.
                LegacyFile LF = new LegacyFile();

                SetFileSpecAppDataFolder(file);
                if ( !LF.NewFile(file.ToString()) )
                {
                    _object.OK("Error: Could not create file " + gkstrINIFileName + "." + gkstrINIFileExt + "!!");
                    gPromptFlag = false;
                    bRetVal = false;
                }
                else
                {
                    String quote = gkNullChar;
                    quote = '\"'.ToString();

                    // Writes the section header, PromptFlag set to a quoted 1, and an empty quoted
                    // NamedView. The result stays true, but gPromptFlag and gNamedView keep their
                    // current values because nothing is loaded here.
                    LF.WriteString("[" + gkstrINISection + "]", true);

                    LF.WriteString(gkstrINIPromptFlag + "=" + quote + "1" + quote, true);
                    LF.WriteString(gkstrININamedView  + "=" + quote + quote + "",  true);

                }
            }

            return bRetVal;
        }

        public static Boolean GetUserView(Room _object, LSection theSection)
        {
            Boolean bRetVal = true;

            // With prompting on, the user chooses from the room's named views and the choice is
            // saved. With it off, the stored name is used.
            if ( gPromptFlag  )
            {
                List<String> namedViews = new List<string>();

                if( GetAllRoomNamedViews(_object, namedViews) )
                {
                    gstrNameView = GetUserViewChoice(_object, namedViews, "Choose Named View");
                    // The type is resolved before the name is saved, so gViewType matches the
                    // chosen name for DisplayNamedView.
                    GetTypeOfNamedView(_object, theSection);

                    FileSpec file = new FileSpec(gkstrINIFileName + "." + gkstrINIFileExt.ToString());
                    FindTheScriptsFiles(file);

                    PrefList prefs = new PrefList();
                    prefs.LoadPreferences(file.ToString());
                    // Saving the choice as NamedView lets a later run with prompting off reuse it.
                    prefs.SetPrefString(gstrNameView, gkstrINISection, gkstrININamedView, 1, 1);
                    prefs.SavePreferences(file.ToString());
                }
                else
                {
                    bRetVal = false;
                }
            }
            else
            {
                // The stored name is used as read. If it matches no named view, GetTypeOfNamedView
                // leaves gViewType at its previous value.
                gstrNameView = gNamedView;
                GetTypeOfNamedView(_object, theSection);
            }

            return bRetVal;
        }

        /// <summary>
        /// Extension on Room that appends the names of one type and state in the order returned,
        /// with no de-duplication.
        /// </summary>
        private static void AddNamedViews(this Room _object, List<String> namedViews, EViewType viewType, ENVState state)
        {
            foreach (NamedViewSettings setting in _object.GetNamedViewSettings(viewType, state))
            {
                namedViews.Add(setting.Name);
            }
        }

        /// <summary>
        /// Collects names across eleven type and state pairs in a fixed order: Plan, then
        /// Elevation2, then ViewPerspective. This order is the dialog's list order and decides
        /// which name test mode picks.
        /// </summary>
        public static Boolean GetAllRoomNamedViews(Room _object, List<String> namedViews)
        {
            Boolean bRetVal = true;

            _object.AddNamedViews(namedViews, EViewType.Plan,  ENVState.Full);
            _object.AddNamedViews(namedViews, EViewType.Plan,  ENVState.Cutaway);
            _object.AddNamedViews(namedViews, EViewType.Elevation2,  ENVState.Full);
            _object.AddNamedViews(namedViews, EViewType.Elevation2,  ENVState.Cutaway);
            _object.AddNamedViews(namedViews, EViewType.Elevation2,  ENVState.N100);
            _object.AddNamedViews(namedViews, EViewType.Elevation2,  ENVState.N95);
            _object.AddNamedViews(namedViews, EViewType.Elevation2,  ENVState.N90);
            _object.AddNamedViews(namedViews, EViewType.ViewPerspective, ENVState.Full);
            _object.AddNamedViews(namedViews, EViewType.ViewPerspective, ENVState.Cutaway);
            _object.AddNamedViews(namedViews, EViewType.ViewPerspective, ENVState.N95);
            _object.AddNamedViews(namedViews, EViewType.ViewPerspective, ENVState.N90);

            return bRetVal;
        }

        public static String GetUserViewChoice(Room _object, List<String> namedViews, String promptStr)
        {
            String retStr = gkNullChar;

            // Test mode opens no dialog. It returns the first collected name, or the empty string
            // when the list is empty.
            if ( _object.GetSystem().GetTestMode() )
            {
                if ( namedViews.Count > 0 )
                {
                    retStr = namedViews[0];
                }
            }
            else
            {
                using (UserDialog userDialog = _object.GetSystem().CreateUserDialog(promptStr))
                {
                    // One column group holds two rows. The top row has a label column and a list
                    // column; the bottom row has the OK button column and one empty column.
                    int hControlGroup = userDialog.AddColumnToControlGroup(Constants.kuiBaseDialog, true, false);

                    int vTopGroup = userDialog.AddRowToControlGroup(hControlGroup, false, false);
                    int vBottomGroup = userDialog.AddRowToControlGroup(hControlGroup, false, false);

                    int hLabelGroup= userDialog.AddColumnToControlGroup(vTopGroup, false, false);
                    int hListGroup = userDialog.AddColumnToControlGroup(vTopGroup, false, false);

                    int hOkButtonGroup = userDialog.AddColumnToControlGroup(vBottomGroup, false, false);
                    userDialog.AddColumnToControlGroup(vBottomGroup, false, false);

                    userDialog.AddLabel(hLabelGroup, true, "Select:");
                    int hStringList = userDialog.AddStringList(hListGroup, true, namedViews, 1, 40, 80, false); 

                    int hOkButton = userDialog.AddPushButton(hOkButtonGroup, true, "OK");

                    userDialog.Open();
                    userDialog.SetDefaultButton(hOkButton);

                    Boolean selected = false;

                    // Waits on ControlHit until the OK button is hit and ignores every other
                    // control. The result is whichever list item is selected at that moment.
                    while ( !selected )
                    {
                        int hControl = userDialog.ControlHit();
                        if ( hOkButton == hControl )
                        {
                            int ii = userDialog.GetStringListSelected(hStringList);
                            retStr = userDialog.StringListGetItem(hStringList, ii);

                            selected = true;
                        }
                    }
                }
            }

            return retStr;
        }

        /// <summary>
        /// Loads logo.bmp from the first searched folder that has it, puts it in a one-column table
        /// gInfoWidth wide, and places that table at the bottom left of page 1 with zero offsets.
        /// </summary>
        public static Boolean DisplayLogo(Room _object, LSection theSection, LTableField infoTable)
        {
            LTableField logo_table = new LTableField(theSection,1);
            logo_table.SetColumnWidth(1, gInfoWidth);

            FileSpec file = new FileSpec("logo.bmp");
            FindTheScriptsFiles(file);

            LBitMapField logo = new LBitMapField(theSection, file.ToString(), gInfoWidth, gLogoHeight);
            logo_table.SetCell(1,1, logo);

            logo_table.SetBorders(false,false,true,false);
            theSection.AddPageRelative(1, LSection.EPosition.RelBL, logo_table,
                LSection.EPosition.RelBL, true, new Distance(0), new Distance(0));

            return true;
        }

        /// <summary>
        /// The dealer block has three parts: a heading table with the dealer name, two boxes sized
        /// to that heading, and a centred table of address and contact lines placed after the
        /// boxes.
        /// </summary>
        public static bool DisplayDealersDetails(Room _object, LSection theSection)
        {
            String sAdress = gkNullChar;
            String sCity = gkNullChar;
            String sPostCode = gkNullChar;
            String sState = gkNullChar;
            String sCountry = gkNullChar;
            String sName = gkNullChar;

            String sPhone = gkNullChar;
            String sMobile = gkNullChar;
            String sWebsite = gkNullChar;

            _object.GetDealerDeliveryAddress(ref sAdress, ref sCity, ref sPostCode, ref sState, ref sCountry, ref sName);
            _object.GetDealerPhoneNums(ref sPhone, ref sMobile, ref sWebsite);

            LTableField dealer_table = new LTableField(theSection, 1, gInfoWidth);
            LTextField text = new LTextField(theSection, sName);
            text.SetFont(gHeadingFont);
            text.SetJustification(EJustification.Centre);

            dealer_table.SetRowGap(1, gRowGap);
            dealer_table.SetCell(1, 1, text);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            // v is the offset where the logo ends, and the heading table is placed there.
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, dealer_table,
                LSection.EPosition.RelBL, true, new Distance(0), v);

            Distance v1 = new Distance(0);
            // Measuring again after adding the heading gives its depth as v1 - v. For example, v
            // 30 and v1 42 give depth 12. The outer box is then 12 deep at v, and the inner box is
            // 10 deep and 2 narrower, offset by -1 across and +1 down.
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v1);

            Distance tbl_depth = new Distance(v1 - v);

            LBoxField box = new LBoxField(theSection, gInfoWidth, tbl_depth);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, box,
                LSection.EPosition.RelBL, true, new Distance(0), v);

            LBoxField titlebox = new LBoxField(theSection, gInfoWidth - new Distance(2), tbl_depth - new Distance(2));
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, titlebox,
                LSection.EPosition.RelBL, true, new Distance(-1), v + new Distance(1));

            LTableField tbl1 = new LTableField(theSection, 1, gInfoWidth);
            // Reset so the address rows start at row 1 whatever earlier use left in the counter.
            gRowIndex = 1;

            LTextField adress = new LTextField(theSection, sAdress);
            LTextField city = new LTextField(theSection, sCity);
            LTextField state = new LTextField(theSection, sState);
            LTextField country = new LTextField(theSection, sCountry);
            // The postcode row carries the postcode and the country, separated by two spaces.
            LTextField postcode = new LTextField(theSection, sPostCode + "  " + sCountry);

            adress.SetJustification(EJustification.Centre);
            city.SetJustification(EJustification.Centre);
            state.SetJustification(EJustification.Centre);
            country.SetJustification(EJustification.Centre);
            postcode.SetJustification(EJustification.Centre);

            tbl1.SetCell(1, gRowIndex, adress);
            gRowIndex++;
            tbl1.SetCell(1, gRowIndex, city);
            gRowIndex++;
            tbl1.SetCell(1, gRowIndex, state);
            gRowIndex++;
            tbl1.SetCell(1, gRowIndex, postcode);
            gRowIndex++;

            // Phone, website and mobile are each added only when non-empty, in that order, and
            // each takes the next row.
            if (!String.IsNullOrEmpty(sPhone))
            {
                LTextField phone = new LTextField(theSection, "Phone: " + sPhone);
                phone.SetJustification(EJustification.Centre);
                tbl1.SetCell(1, gRowIndex, phone);
                gRowIndex++;
            }
            if (!String.IsNullOrEmpty(sWebsite))
            {
                LTextField web = new LTextField(theSection, sWebsite);
                web.SetJustification(EJustification.Centre);
                tbl1.SetCell(1, gRowIndex, web);
                gRowIndex++;
            }
            if (!String.IsNullOrEmpty(sMobile))
            {
                LTextField mobile = new LTextField(theSection, "Mobile: " + sMobile);
                mobile.SetJustification(EJustification.Centre);
                tbl1.SetCell(1, gRowIndex, mobile);
                gRowIndex++;
            }

            tbl1.SetRowGap(1, gRowGap, new Distance(0));
            tbl1.SetRowGap(gRowIndex, gRowGap);

            tbl1.SetBorders(true, false, true, false);

            // Re-measured after the boxes were added, so the address table is placed from the
            // inner box, 2 further on.
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, tbl1,
                LSection.EPosition.RelBL, true, new Distance(0), v + new Distance(2));

            return true;
        }

        /// <summary>
        /// Same layout as the dealer block, but the heading is offset by an extra 1 and the body
        /// lists the customer address lines.
        /// </summary>
        public static Boolean DisplayCustomerDetails(Room _object, LSection theSection)
        {
            LTableField customer_table = new LTableField(theSection, 1, gInfoWidth); 
            String sName = _object.CustomerName;
            LTextField text = new LTextField(theSection, sName);
            text.SetFont(gHeadingFont);
            text.SetJustification(EJustification.Centre);

            customer_table.SetRowGap(1, gRowGap);
            customer_table.SetCell(1, 1, text);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);
            v  = v + new Distance(1);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, customer_table,
                LSection.EPosition.RelBL, true, new Distance(0), v);

            Distance v1 = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v1);

            Distance tbl_depth = new Distance(v1 - v);

            LBoxField box = new LBoxField(theSection, gInfoWidth, tbl_depth);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, box, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            LBoxField titlebox = new LBoxField(theSection, gInfoWidth - new Distance(2), tbl_depth - new Distance(2));
            theSection.AddPageRelative(pageNum,LSection.EPosition.RelBL, titlebox,
                LSection.EPosition.RelBL, true, new Distance(-1), v + new Distance(1));

            LTableField tbl1 = new LTableField(theSection, 1, gInfoWidth);
            Int32 j = 1;
            
            LegacyArray<String> address = new LegacyArray<string>();
            address = _object.GetCustomerAddress();

            Int32 vmax = address.Count();
            // The address array is read from index 1 to Count inclusive, one centred row per line.
            // When it has no lines, tbl1 gets no cells.
            for ( Int32 ii = 1; ii <= vmax; ii = ii + 1 )
            {
                String vmore = address[ii];

                LTextField text1;
                text1 = new LTextField(theSection, vmore);
                text1.SetJustification(EJustification.Centre);
                tbl1.SetCell(1, j, text1);
                j = j + 1;
            } 

            tbl1.SetRowGap(1, gRowGap);
            tbl1.SetRowGap(j, gRowGap);
            tbl1.SetBorders(true, false, true, false);

            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, tbl1,
                LSection.EPosition.RelBL, true, new Distance(0), v + new Distance(2));

            return true;
        }

        /// <summary>
        /// Placed only when the main catalogue reference and its catalogue are both non-null.
        /// Otherwise nothing is added, and the next section measures from the customer block. It
        /// returns true either way.
        /// </summary>
        public static Boolean ManufacturerDetails(Room _object, LSection theSection)
        {
            String  vMain = "  Manufacturer";
            CatRef _catref = null;

            _catref = _object.GetMainCatRef();
            if ( _catref != null )
            {
                Catalogue _cat = null;
                _cat = _catref.GetCat();
                if ( _cat != null )
                {
                    LTableField tbl = new LTableField(theSection, 1, gInfoWidth); 
                    LTextField text = new LTextField(theSection, vMain);
                    text.SetFont(gHeadingFont);
                    text.SetJustification(EJustification.Left);
                    tbl.SetCell(1, 1, text);

                    String catman = _cat.CatManfName;

                    catman = gkPaddingStr + catman;

                    LTextField text1 = new LTextField(theSection, catman);
                    text1.SetJustification(EJustification.Left);
                    tbl.SetCell(1, 2, text1);

                    Int32 pageNum = 1;
                    Distance v = new Distance(0);
                    GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);
                
                    // Offset from the end of the last field plus gSectionGap, the same spacing
                    // used by the Range, Trim, Room, View and Date tables.
                    v  = v + gSectionGap;

                    tbl.SetBorders(true, false, true, false);
                    tbl.SetRowGap(1, gRowGap, new Distance(0));
                    tbl.SetRowGap(2, new Distance(0), gRowGap);
                    theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, tbl, LSection.EPosition.RelBL,
                        true, new Distance(0), v);
                }
            }

            return true;
        }

        /// <summary>
        /// Range and Trim go into two separate tables. The Trim position is measured after the
        /// Range table is added, so it follows that table. Either value stays empty when
        /// GetDefaultDLTInfo does not set it.
        /// </summary>
        public static Boolean DisplayDLTInfo(Room _object, LSection theSection)
        {
            String c1 = "Range";
            String c2 = "Trim";
            String vRange = gkNullChar;
            String vTrim = gkNullChar;

            GetDefaultDLTInfo(_object, ref vRange, ref vTrim);

            LTableField t1 = new LTableField(theSection, 1, gInfoWidth);
            LTextField text1 = new LTextField(theSection, "  " + c1);
            text1.SetFont(gHeadingFont);
            text1.SetJustification(EJustification.Left);
            t1.SetCell(1, 1, text1);

            String vf1 = vRange;

            vf1 = gkPaddingStr + vf1;
            LTextField frange = new LTextField(theSection, vf1);

            frange.SetJustification(EJustification.Left);
            t1.SetCell(1, 2, frange);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            v = v + gSectionGap;

            t1.SetBorders(true, false, true, false);
            t1.SetRowGap(1, gRowGap, new Distance(0));
            t1.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t1, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            LTextField text2 = new LTextField(theSection, c2);
            text2.SetFont(gHeadingFont);

            LTableField t2 = new LTableField(theSection, 1, gInfoWidth);
            LTextField text3 = new LTextField(theSection, "  " + c2);
            text3.SetFont(gHeadingFont);
            text3.SetJustification(EJustification.Left);
            t2.SetCell(1, 1, text3);

            String vf2 = vTrim;
            vf2 = gkPaddingStr + vf2;
            LTextField ftrim = new LTextField(theSection, vf2);
            ftrim.SetJustification(EJustification.Left);
            t2.SetCell(1, 2, ftrim);

            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            v  = v + gSectionGap;

            t2.SetBorders(true, false, true, false);
            t2.SetRowGap(1, gRowGap, new Distance(0));
            t2.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t2, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            return true;
        }


        /// <summary>
        /// Room title laid out in the same heading-and-value table as the other single-value
        /// sections.
        /// </summary>
        public static Boolean DisplayRoomName(Room _object, LSection theSection)
        {
            String c1 = "  Room";

            LTableField t1 = new LTableField(theSection, 1, gInfoWidth);
            LTextField text1 = new LTextField(theSection, c1);
            text1.SetFont(gHeadingFont);
            text1.SetJustification(EJustification.Left);
            t1.SetCell(1, 1, text1);

            String vf1 = _object.RoomTitle;

            vf1 = gkPaddingStr + vf1;
            LTextField frange = new LTextField(theSection, vf1);

            frange.SetJustification(EJustification.Left);
            t1.SetCell(1, 2, frange);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            v  = v + gSectionGap;

            t1.SetBorders(true, false, true, false);
            t1.SetRowGap(1, gRowGap, new Distance(0));
            t1.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t1, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            return true;
        }
        
        /// <summary>
        /// Shows gstrNameView, which is the name set by GetUserView, or the placeholder if it was
        /// never set.
        /// </summary>
        public static Boolean DisplayViewDetails(Room _object, LSection theSection)
        {
            String c1 = "  View";

            LTableField t1 = new LTableField(theSection, 1, gInfoWidth);
            LTextField text1 = new LTextField(theSection, c1);
            text1.SetFont(gHeadingFont);
            text1.SetJustification(EJustification.Left);
            t1.SetCell(1, 1, text1);

            String vf1 = gstrNameView;

            vf1 = gkPaddingStr + vf1;
            LTextField frange = new LTextField(theSection, vf1);

            frange.SetJustification(EJustification.Left);
            t1.SetCell(1, 2, frange);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            v  = v + gSectionGap;

            t1.SetBorders(true, false, true, false);
            t1.SetRowGap(1, gRowGap, new Distance(0));
            t1.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t1, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            return true;
        }

        /// <summary>
        /// Takes the current date from kSystem and formats it as day / month / year without zero
        /// padding. Day 5, month 3 gives "5 / 3 / " followed by the year. The value uses
        /// gBoldNormal.
        /// </summary>
        public static Boolean DisplayDate(Room _object, LSection theSection)
        {
            String c1 = "  Date";

            System.DateTime dt = kSystem.CurrentDateTime;
            int year = 0;
            int month = 0;
            int day = 0;
            dt.GetCDate(ref year, ref month, ref day);

            LTableField t1 = new LTableField(theSection, 1, gInfoWidth);
            LTextField text1 = new LTextField(theSection, c1);
            text1.SetFont(gHeadingFont);
            text1.SetJustification(EJustification.Left);
            t1.SetCell(1, 1, text1);

            String vd = System.Convert.ToString(day) + " / " + System.Convert.ToString(month) + " / " + System.Convert.ToString(year);

            vd = gkPaddingStr + vd;
            LTextField vdate = new LTextField(theSection, vd);

            vdate.SetFont(gBoldNormal);
            vdate.SetJustification(EJustification.Left);
            t1.SetCell(1, 2, vdate);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            v  = v + gSectionGap;

            t1.SetBorders(true, false, true, false);
            t1.SetRowGap(1, gRowGap);
            t1.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t1, LSection.EPosition.RelBL,
                true, new Distance(0), v);

            return true;
        }

        /// <summary>
        /// Notes heading over the room's general text stored under Notes. The table is 1 narrower
        /// than gInfoWidth and is placed at the last field's offset with no section gap and no
        /// borders.
        /// </summary>
        public static Boolean DisplayNotes(Room _object, LSection theSection)
        {
            String c1 = "Notes";

            Distance tableMoreWidth = new Distance(1);
            LTableField t1 = new LTableField(theSection, 1, gInfoWidth - tableMoreWidth);
            LTextField text1 = new LTextField(theSection, c1);
            text1.SetFont(gHeadingFont);
            text1.SetJustification(EJustification.Left);
            t1.SetCell(1, 1, text1);

            String vf1 = _object.GetGeneralText("Notes");

            LTextField explanation = new LTextField(theSection, vf1);

            t1.SetCell(1, 2, explanation);

            Int32 pageNum = 1;
            Distance v = new Distance(0);
            GetCurrentPageAndPos(_object, theSection, ref pageNum, ref v);

            t1.SetRowGap(1, gRowGap, new Distance(0));
            t1.SetRowGap(2, new Distance(0), gRowGap);
            theSection.AddPageRelative(pageNum, LSection.EPosition.RelBL, t1, LSection.EPosition.RelBL, true, new Distance(0), v);

            return true;
        }

        /// <summary>
        /// Uses the field index FieldCount, which is the most recently added field. It returns that
        /// field's page and its bottom minus the top margin as the offset for the next field. For
        /// example, a bottom of 60 with a top margin of 10 gives v = 50.
        /// </summary>
        public static Boolean GetCurrentPageAndPos(Room _object, LSection theSection, ref Int32 VARpageNum, ref Distance VARv)
        {
            Distance left = new Distance(0);
            Distance top = new Distance(0);
            Distance right = new Distance(0);
            Distance bottom = new Distance(0);
            Int32 refnum = 0;
            Int32 pagenum = 0;
            Int32 icount = theSection.FieldCount;

            theSection.GetFieldLoc(icount, ref refnum, ref pagenum, ref left, ref top, ref right, ref bottom);

            Distance lm = new Distance(0);
            Distance rm = new Distance(0);
            Distance tm = new Distance(0);
            Distance bm = new Distance(0);

            theSection.GetPageMargins(ref lm, ref rm, ref tm, ref bm);

            VARpageNum = pagenum;
            // If less than 10 remains before gPageHeight, the next field goes to the following
            // page at offset 0. For example, gPageHeight 95 and v 90 leave 5, so the page number
            // increases by one and v becomes 0. The method returns true in every case.
            VARv = bottom - tm;

            //Check if we are too close to bottom of page

            Distance checkDist = new Distance( gPageHeight - VARv);
            Distance limitDist = new Distance(10);
            if ( checkDist < limitDist )
            {
                VARv = new Distance(0);
                VARpageNum = VARpageNum + 1;
            }

            return true;
        }

        /// <summary>
        /// For each named view index, steps the view type down by one from Elevation2 to Plan and
        /// sets gViewType wherever that type's nth name equals gstrNameView. The last match found
        /// wins, and with no match gViewType is unchanged.
        /// </summary>
        public static Boolean GetTypeOfNamedView(Room _object, LSection theSection)
        {
            for (Int32 j = 1, loopTo = _object.NameViewsCount(); j <= loopTo; j = j + 1)
            {
                for (EViewType v = EViewType.Elevation2; v >= EViewType.Plan; v = v - 1)
                {
                    if (_object.NameViewsGetNthNameOfType(j, v) == gstrNameView)
                    {
                        gViewType = v;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Returns true once the main DLT block is found, even if the range and trim stay
        /// untouched. The range is taken from entry 1 only when entry 1 has a non-empty type
        /// description.
        /// </summary>
        public static Boolean GetDefaultDLTInfo(Room _object, ref String VARrange, ref String VARtrim)
        {
            Boolean bRetVal = false;

            String vTrim = "Trim";
            
            DLTBlock _mainDLTBlock = null;
            if ( GetMainDLTBlock(_object, ref _mainDLTBlock) )
            {
                bRetVal = true;

                if (_mainDLTBlock != null && !String.IsNullOrEmpty(_mainDLTBlock.GetNthDLTTypeDescription(1)))
                {
                    VARrange = _mainDLTBlock.GetNthDLTEntryName(1);
                    Int32 maxcount = _mainDLTBlock.CountDLTEntries();
                    for ( Int32 i=1; i <= maxcount; i = i + 1)
                    {
                        // The first entry whose MidString(1, 4) of its type description equals
                        // "Trim" supplies the trim. Setting i to maxcount ends the loop after that
                        // match.
                        if ( (_mainDLTBlock.GetNthDLTTypeDescription(i)).MidString(1, 4) == vTrim )
                        {
                            VARtrim = _mainDLTBlock.GetNthDLTEntryName(i);
                            i = maxcount;
                            bRetVal = true;
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Gets a DLT block by creating a temporary room object from the first non-null unit of the
        /// main catalogue, reading the block from it, and deleting the object. It returns true only
        /// when the block is non-null.
        /// </summary>
        public static Boolean GetMainDLTBlock(Room _object, ref DLTBlock VARmainDLTBlock)
        {
            Boolean bRetVal = false;

            Int32 hCatid = _object.MainCatId;

            CatRef _mainCatRef = null;

            _mainCatRef = _object.GetMainCatRef();

            if ( _mainCatRef != null )
            {
                Catalogue _mainCat = null;
                _mainCat = _mainCatRef.GetCat();

                if ( _mainCat != null )
                {
                    Unit _mainUnit = null;
                    Int32  ucount = _mainCat.CountUnits();

                    for ( Int32 j=1; j <= ucount; j = j + 1 )
                    {
                        _mainUnit = _mainCat.GetNthUnit(j);
                        if ( _mainUnit != null )
                        {
                            // Setting j to ucount ends the loop at the first non-null unit.
                            j = ucount;
                        }
                    }

                    if ( _mainUnit != null )
                    {
                        String partCode = _mainUnit.UnitName;
                        // The object is created with zero position and size values, and the
                        // returned handle is used to look it up.
                        Int32 hroomobj = _object.CreateObject(hCatid, partCode, new Distance(0), new Distance(0), new Distance(0), new Distance(0), new Distance(0), new Distance(0), 0.0);
                        RoomObj _tempRobj = null;
                        _tempRobj = _object.GetObjectByRef(hroomobj);
                        if ( _tempRobj != null )
                        {
                            VARmainDLTBlock = _tempRobj.GetObjectDLTBlockObj();

                            if ( VARmainDLTBlock != null )
                            {
								bRetVal = true;
							}
                        }
                        // Runs whether or not a block was found, so the temporary object is
                        // deleted every time one is created.
                        _object.DeleteRoomObject(hroomobj);
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Fills sPath from the scripts folder spec. It returns false when that path is empty;
        /// otherwise it returns the result of SetFilePath.
        /// </summary>
        public static Boolean SetFileSpecScriptsFolder(FileSpec _object)
        {
            Boolean bRetVal = false;
            String sPath = String.Empty;
            
            ((FileSpec)kSystem.ScriptFileSpec).GetDetails(System.Convert.ToString(String.Empty), System.Convert.ToString(String.Empty), ref sPath);

            if (sPath != String.Empty)
            {
                bRetVal = _object.SetFilePath(sPath);
            }

            return bRetVal;
        }

        public static Boolean SetFileSpecApplicationFolder(FileSpec _object)
        {
            Boolean bRetVal = false;
            String sPath = String.Empty;
            
            ((FileSpec)kSystem.ApplicationFolder).GetDetails(System.Convert.ToString(String.Empty), System.Convert.ToString(String.Empty), ref sPath);

            if (sPath != String.Empty)
            {
                bRetVal = _object.SetFilePath(sPath);
            }
            
            return bRetVal;
        }

        /// <summary>
        /// Tries the user app data, scripts and application folders in that order and returns
        /// whether the file exists in the last one tried. When the file is missing everywhere, the
        /// spec keeps the last folder that was applied.
        /// </summary>
        public static Boolean FindTheScriptsFiles(FileSpec _object)
        {
            Boolean bRetVal = false;
            bRetVal = SetFileSpecAppDataFolder(_object);
            bRetVal = _object.FileExists();
            if ( !bRetVal )
            {
                bRetVal = SetFileSpecScriptsFolder(_object);
                bRetVal = _object.FileExists();
            }
            if ( !bRetVal )
            {
                bRetVal = SetFileSpecApplicationFolder(_object);
                bRetVal = _object.FileExists();
            }

            return bRetVal;
        }

        /// <summary>
        /// Same pattern for the user app data folder. GetINIFileDetails also calls this directly to
        /// choose where a new preferences file is created.
        /// </summary>
        public static Boolean SetFileSpecAppDataFolder(FileSpec _object)
        {
            Boolean bRetVal = false;
            String sPath = String.Empty;
            
            ((FileSpec)kSystem.UserAppDataFolder).GetDetails(System.Convert.ToString(String.Empty), System.Convert.ToString(String.Empty), ref sPath);

            if (sPath != String.Empty)
            {
                bRetVal = _object.SetFilePath(sPath);
            }
            
            return bRetVal;
        }
    }
}
