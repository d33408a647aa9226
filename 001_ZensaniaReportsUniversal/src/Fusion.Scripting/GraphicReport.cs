/*
 * Builds a graphical room report section: a plan view of the room on the left and a boxed info
 * table to its right, holding a logo and the customer name and address, with a numbered list of
 * annotated room objects below that table. ReportSection drives the sequence. InitialiseReport
 * sizes fonts and columns from the page width, a named plan view is picked, and then
 * DisplayPlanNamedView, DisplayCustomerDetails and DisplayItemList place their fields, partly
 * relative to the last field added, so call order fixes the positions. Layout state lives in
 * static fields that every method shares, notably page size, column widths, gRowIndex and
 * gCurrentPage, and ReportSection resets part of it on each run. When the item table spills onto
 * more pages, the plan view is repeated on each new page.
 */
using Fusion.Scripting;
using System;
using System.Windows.Forms;

namespace Fusion.Scripting
{
    public static class GraphicReport
    {
        /// <summary>
        /// Name of the plan view picked by ReportSection, kept here so DisplayItemList can draw the
        /// same view again on overflow pages.
        /// </summary>
        private static string fPlanViewName;
        /// <summary>
        /// Printable page height after margins, filled by InitialiseReport; in portrait it is
        /// halved so the preview message can sit below the used area.
        /// </summary>
        public static Distance gPageHeight = new Distance(Distance.EUnit.VSInternal,0d);
        public static Distance gPageWidth = new Distance(Distance.EUnit.VSInternal, 0d);
        /// <summary>
        /// Page number used for the portrait preview message; it stays 0 unless InitialiseReport
        /// finds a portrait page and sets it to 1.
        /// </summary>
        public static int gMasterPage = 0;
        /// <summary>
        /// Page that DisplayPlanNamedView draws on; DisplayItemList advances it once per page added
        /// by the item table.
        /// </summary>
        public static int gCurrentPage = 1;
        /// <summary>
        /// Info table width, always the sum of the three column widths below, set per page size in
        /// InitialiseReport.
        /// </summary>
        public static Distance gInfoWidth = new Distance(Distance.EUnit.VSInternal, 0d);
        public static Distance gInfoPosCol = new Distance(Distance.EUnit.VSInternal, 0d);
        public static Distance gInfoUnitNameCol = new Distance(Distance.EUnit.VSInternal, 0d);
        public static Distance gInfoUnitDscCol = new Distance(Distance.EUnit.VSInternal, 0d);
        public static Distance gInfoGap = new Distance(Distance.EUnit.VSInternal, 2d);
        public static Distance gLogoHeight = new Distance(Distance.EUnit.VSInternal, 28d);
        /// <summary>
        /// Next free row of the info table; ReportSection and DisplayCustomerDetails both advance
        /// it, so it must be reset before each layout.
        /// </summary>
        public static int gRowIndex = 1;
        public static LFont gDefaultFont = null;
        public static LFont gHeadingFont = null;
        public static string kLogoFileName = "logo.bmp";
        public static string kLogoFileExt = "bmp";
        public static string kPreview1Str = "- PREVIEW MODE -";
        public static string kPreview2Str = "- ( USE LANDSCAPE MODE TO PRINT ) -";

        /// <summary>
        /// Entry point for the section; it lays out the plan view first, because the info table and
        /// item list are later placed relative to the last field added.
        /// </summary>
        [ReportSection()]
        public static bool ReportSection(Room _object, LSection theSection)
        {

            // A) Default init of elements

            // FOLDED to allow for collapsible code blocks
            {
                string aPlanViewName = "AnotPlan";
                string bPlanViewName = "*Plan";
                bool isPlanViewAnnotated = false;

                // Defaults to the first candidate name, so fPlanViewName holds a value even when
                // no view qualifies.
                fPlanViewName = aPlanViewName;
                // Statics keep their values between runs, so row and page counters are reset here
                // before any layout starts.
                gRowIndex = 1;
                gCurrentPage = 1;

                // InitialiseReport must run first, since every later step reads the page size,
                // fonts and column widths it sets.
                if (InitialiseReport(_object, theSection))
                {
                    // B) Check for existence of the plan view
                    if (NamedPlanViewExists(_object, aPlanViewName))
                    {
                        // C) IF exists check if the plan view has been annotated
                        if (IsPlanViewAnnotated(_object, aPlanViewName))
                        {
                            // C1) Set a flag to active annotation
                            isPlanViewAnnotated = true;
                            // The fallback name is tried only when the first name is absent, so an
                            // existing first view always wins.
                            fPlanViewName = aPlanViewName;
                        }
                    }
                    else
                    {
                        // D) IF does not exist check for the active plan view
                        if (NamedPlanViewExists(_object, bPlanViewName))
                        {
                            // D1) If exists check if the plan view has been annotated
                            if (IsPlanViewAnnotated(_object, bPlanViewName))
                            {
                                // D2) Set a flag to active annotation
                                isPlanViewAnnotated = true;
                                fPlanViewName = bPlanViewName;
                            }
                        }
                    }

                    // E) IF the plan view have been annotated THEN
                    if (isPlanViewAnnotated)
                    {
                        // F) Layout the plan view
                        DisplayPlanNamedView(_object, theSection, fPlanViewName);

                        // G) Layout the customer info field
                        LTableField infoTable = new LTableField(theSection, 1, gInfoWidth);
                        // Row 1 gets the logo, row 2 an empty spacer text, and the customer name
                        // starts at row 3.
                        infoTable.SetJustification(EJustification.Left);
                        FileSpec logoFileSpec = new FileSpec(kLogoFileName.ToString());
                        // Points the logo at the scripts directory; if no directory is found the
                        // file spec keeps its bare file name.
                        SetScriptsDir(logoFileSpec);
                        LBitMapField logoBmp = new LBitMapField(theSection, logoFileSpec.ToString(), gInfoWidth, gLogoHeight);
                        // Only the third border flag is set, giving the logo a single rule that
                        // separates it from the rows below.
                        logoBmp.SetBorders(false, false, true, false);
                        infoTable.SetCell(1, gRowIndex, logoBmp);
                        gRowIndex++;
                        infoTable.SetCell(1, gRowIndex, new LTextField(theSection, string.Empty));
                        gRowIndex++;
                        DisplayCustomerDetails(_object, theSection, infoTable);
                        infoTable.SetBoxTable(true);
                        // The info table's top-left is attached to the top-right of the last field
                        // added, the plan view, with a horizontal gap of gInfoGap.
                        theSection.AddFieldRelative(System.Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelTR,
                            infoTable, LSection.EPosition.RelTL, true, gInfoGap, new Fusion.Scripting.Distance(0.0) );

                        // H) Layout the annotation detail
                        DisplayItemList(_object, theSection);
                    }
                }
            }
            // The result is false on every path, whatever was laid out.
            return false;
        }

        /// <summary>
        /// Sets fonts, column widths, margins and the adjusted page size, and adds the portrait
        /// preview message; its result is always true.
        /// </summary>
        public static bool InitialiseReport(Room _object, LSection theSection)
        {
            {
                Distance PageWidth = new Distance(Distance.EUnit.VSInternal, 0);
                Distance PageHeight = new Distance(Distance.EUnit.VSInternal, 0);
                theSection.GetPageSize(ref PageWidth, ref PageHeight);

                // A) Sets custom paper size and page margins

                int defaultFontSize = 8;
                int defaultHeadingFontSize = 14;

                // Set appropriate default font sizes
                Distance PageWidth2 = PageWidth;
                // Converts the copy to millimetres so it can be compared with the 1170 threshold.
                PageWidth2.SetDistanceUnits(Distance.EUnit.MetricMM);
                // Adjust column sizes for current page width
                double nearestA3mlWidth = 1170;
                // Example: a width above 1170 mm gives fonts 11 and 16 and columns 6 + 17 + 50 =
                // 73 internal units; anything narrower gives fonts 7 and 9 and columns 5 + 15 + 30
                // = 50.
                if (PageWidth2.DistanceValue > nearestA3mlWidth)
                {
                    // A3 long width
                    defaultFontSize = 11;
                    defaultHeadingFontSize = 16;
                    gInfoPosCol = new Distance(Distance.EUnit.VSInternal, 6);
                    gInfoUnitNameCol = new Distance(Distance.EUnit.VSInternal, 17);
                    gInfoUnitDscCol = new Distance(Distance.EUnit.VSInternal, 50);
                    gInfoWidth = gInfoPosCol + gInfoUnitNameCol + gInfoUnitDscCol;
                }
                else
                {
                    // A4 width
                    defaultFontSize = 7;
                    defaultHeadingFontSize = 9;
                    gInfoPosCol = new Distance(Distance.EUnit.VSInternal, 5);
                    gInfoUnitNameCol = new Distance(Distance.EUnit.VSInternal, 15);
                    gInfoUnitDscCol = new Distance(Distance.EUnit.VSInternal, 30);
                    gInfoWidth = gInfoPosCol + gInfoUnitNameCol + gInfoUnitDscCol;
                }

                theSection.SetPageMargins(new Fusion.Scripting.Distance(10), new Fusion.Scripting.Distance(10), new Fusion.Scripting.Distance(10), new Fusion.Scripting.Distance(10));
                // Reads the page size left after the 10-unit margins on all four sides, which
                // later sizes the plan view.
                theSection.GetAdjustedPageSize(ref gPageWidth, ref gPageHeight);

                int tempWidth1 = 1;
                // A portrait page gets the divisor 2, so both font sizes are halved.
                if (gPageWidth < gPageHeight)
                {
                    tempWidth1 = 2;
                }

                gDefaultFont = new LFont(theSection);
                if (gDefaultFont != null)
                {
                    gDefaultFont.SetFamily(Constants.kSSFont_Helvetica);
                    // Integer division: with the A4 size of 7 in portrait, 7 / 2 gives 3.
                    gDefaultFont.SetSize(defaultFontSize / tempWidth1);
                    theSection.SetDefaultFont(gDefaultFont);
                }

                gHeadingFont = new LFont(theSection);
                if (gHeadingFont != null)
                {
                    gHeadingFont.SetFamily(Constants.kSSFont_Helvetica);
                    gHeadingFont.SetSize(defaultHeadingFontSize / tempWidth1);
                    gHeadingFont.SetBold(true);
                }

                // B) Create a master page to give the 'please use landscape' with of the A3 report
                if (gPageWidth < gPageHeight)
                {
                    // Halving the height confines the plan view to the top half, leaving room for
                    // the message placed below it.
                    gPageHeight = gPageHeight / 2.0;
                    gMasterPage = 1;

                    LFont tempFont = new LFont(theSection);
                    tempFont.SetSize(18);
                    tempFont.SetBold(true);

                    LTextField preview1Message = new LTextField(theSection, kPreview1Str, tempFont);
                    LTextField preview2Message = new LTextField(theSection, kPreview2Str, tempFont);
                    preview1Message.SetJustification(EJustification.Centre);
                    preview2Message.SetJustification(EJustification.Centre);
                    LTableField msgTable = new LTableField(theSection, 1);
                    msgTable.SetColumnWidth(1, gPageWidth);
                    msgTable.SetCell(1, 1, preview1Message);
                    msgTable.SetCell(1, 2, preview2Message);

                    // The message table is centred at the top of the master page and pushed down
                    // by the halved height plus 10, so it lands just under the report area.
                    theSection.AddPageRelative(gMasterPage, LSection.EPosition.RelTM, msgTable, LSection.EPosition.RelTM, true, new Fusion.Scripting.Distance(0.0), gPageHeight + new Fusion.Scripting.Distance(10.0));
                }
            }
            return true;
        }

        /// <summary>
        /// Compares viewName with each plan-type named view, counting from 1, and returns true if
        /// any name matches exactly.
        /// </summary>
        public static bool NamedPlanViewExists(Room _object, string viewName)
        {
            bool methodResult = false;
            int viewNameViewCount = _object.NameViewsCountOfType(EViewType.Plan);
            if (viewNameViewCount > 0)
            {
                var loopTo = viewNameViewCount;
                for (int i = 1; i <= loopTo; i++)
                {
                    string nameViewName = _object.NameViewsGetNthNameOfType(i, EViewType.Plan);
                    // A match does not stop the loop; later views are still read, but the result
                    // stays true.
                    if (viewName == nameViewName)
                    {
                        // plan view exists and is named
                        methodResult = true;
                    }
                }
            }
            return methodResult;
        }

        public static bool IsPlanViewAnnotated(Room _object, string viewName)
        {
            // The method is designed to be extensible allowing the feature to
            // be default set to true. Future 'planViewEntry' fieldName can be used

            bool methodResult = true;

            // With the result fixed at true, any existing named view is treated as annotated and
            // gets laid out.
            return methodResult;
        }

        public static bool DisplayPlanNamedView(Room _object, LSection theSection, string viewName)
        {
            // Width is the page width minus the info table and its gap, so the table fits to the
            // right; height keeps 5 units spare. Example: with an A4 info width of 50 and a gap of
            // 2, the view gets the page width minus 52.
            LGraphicViewField viewField = new LGraphicViewField(theSection, _object, (gPageWidth - gInfoWidth) - gInfoGap,
                    gPageHeight - new Fusion.Scripting.Distance(5.0), EViewType.Plan, viewName);

            // Pinned to the top-left of gCurrentPage, which also lets overflow pages receive their
            // own copy.
            theSection.AddPageRelative(gCurrentPage, LSection.EPosition.RelTL, viewField, LSection.EPosition.RelTL, true, new Fusion.Scripting.Distance(0.0), new Fusion.Scripting.Distance(0.0));
            return true;
        }

        /// <summary>
        /// Adds the customer name in the heading font and then one centred row per address line,
        /// moving gRowIndex past each row it fills.
        /// </summary>
        public static bool DisplayCustomerDetails(Room _object, LSection theSection, LTableField infoTable)
        {
            string customerName = _object.CustomerName;
            LTextField customerNameField = new LTextField(theSection, customerName);
            customerNameField.SetFont(gHeadingFont);
            customerNameField.SetJustification(EJustification.Centre);
            // Puts a 2-unit gap above and below the first row of the table.
            infoTable.SetRowGap(1, new Fusion.Scripting.Distance(2), new Fusion.Scripting.Distance(2));
            infoTable.SetCell(1, gRowIndex, customerNameField);
            gRowIndex = gRowIndex + 1;


            // Get the address - Note that the returned array has default lower index of 1
            LegacyArray<string> theAddress = new LegacyArray<string>();
            theAddress = _object.GetCustomerAddress();
            int addressFields = theAddress.Count();
            int I = 1;

            var loopTo = addressFields;
            for (; I <= loopTo; I++)
            {
                string addressField = theAddress[I];
                LTextField addressLine = new LTextField(theSection, addressField);
                addressLine.SetJustification(EJustification.Centre);
                infoTable.SetCell(1, gRowIndex, addressLine);
                gRowIndex = gRowIndex + 1;
            }
            // gRowIndex is now the first row after the address, so this gap falls after the last
            // address line.
            infoTable.SetRowGap(gRowIndex, new Fusion.Scripting.Distance(2), new Fusion.Scripting.Distance(0));

            return true;
        }

        /// <summary>
        /// Builds a three-column table of position number, unit name and description, one row per
        /// annotated object, and places it below the info table.
        /// </summary>
        public static bool DisplayItemList(Room _object, LSection theSection)
        {

            LegacyArray<string> itemList = new LegacyArray<string>();
            itemList = GetItemList(_object);
            // An empty list still passes this check and yields a table with no rows.
            if (!(itemList is null))
            {
                string itemDelimChar = ",";
                int itemCount = itemList.Count();
                int I = 1;

                LTableField itemTable = new LTableField(theSection, 3, gInfoWidth);
                itemTable.SetColumnWidth(1, gInfoPosCol);
                itemTable.SetColumnWidth(2, gInfoUnitNameCol);
                itemTable.SetColumnWidth(3, gInfoUnitDscCol);

                var loopTo = itemCount;
                for (; I <= loopTo; I++)
                {
                    // The position column shows the sorted row number, starting at 1, not the
                    // object's own annotation.
                    LTextField infoPosField = new LTextField(theSection, Convert.ToString(I), gDefaultFont);
                    var tempWidth2 = I;
                    // Each entry is read back as its first and second comma fields, reversing the
                    // join in GetItemList.
                    string elementValue = StringExtensions.NthDelimitedField(itemList[tempWidth2], itemDelimChar, 1);
                    var tempWidth3 = I;
                    string tempWidth678 = Convert.ToString(StringExtensions.NthDelimitedField(itemList[tempWidth3], itemDelimChar, 2));
                    LTextField infoUnitNameField = new LTextField(theSection, elementValue, gDefaultFont);
                    LTextField infoUnitDsc = new LTextField(theSection, tempWidth678, gDefaultFont);
                    itemTable.SetCell(1, I, infoPosField);
                    itemTable.SetCell(2, I, infoUnitNameField);
                    itemTable.SetCell(3, I, infoUnitDsc);
                }
                // Add table adjacent top right of level0 page without spanning pages
                int tempWidth1 = theSection.PageCount;
                // The item table's top-left is attached to the bottom-left of the info table, 10
                // units lower.
                theSection.AddFieldRelative(System.Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, itemTable, LSection.EPosition.RelTL, true, new Fusion.Scripting.Distance(0.0), new Fusion.Scripting.Distance(10.0));

                // Replicate the plan page layout if new pages have been created
                int newTempWidth = theSection.PageCount;
                // Example: one page before and three after gives loop values 1 and 2, so
                // gCurrentPage goes to 2 and then 3, and each of those pages gets a plan view.
                if (newTempWidth > tempWidth1)
                {
                    // Add new page plus plan view and plan view layout
                    var loopTo1 = tempWidth1;
                    for (; loopTo1 <= newTempWidth - 1; loopTo1++)
                    {
                        gCurrentPage++;
                        DisplayPlanNamedView(_object, theSection, fPlanViewName);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Appends to VARshownObjs every room object, counted from 1, whose annotation is
        /// non-empty; objects without an annotation are left out of the report. Its result is
        /// always true.
        /// </summary>
        public static bool GetShownRoomObj(Room _object, ref LegacyArray<RoomObj> VARshownObjs)
        {
            int nObj = _object.CountObjects();
            int I = 0;

            var loopTo = nObj;
            for (I = 1; I <= loopTo; I++)
            {
                RoomObj theObj = null;
                theObj = _object.GetNthObject(I);
                if (!(theObj is null))
                {
                    if (theObj.Annotation != string.Empty)
                    {
                        VARshownObjs.AddItem(theObj);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the shown objects as "UnitName,Description" strings in annotation order; with no
        /// shown objects it returns an empty list, never null.
        /// </summary>
        public static LegacyArray<string> GetItemList(Room _object)
        {

            LegacyArray<string> anItemList = new LegacyArray<string>();
            string delimChar = ",";
            // Could have used the flow count, but while same results in this method
            // object removal can upset the flow count i.e. get all the shown objects
            var shownObjs = new LegacyArray<RoomObj>();
            GetShownRoomObj(_object, ref shownObjs);
            if (shownObjs.Count() > 0)
            {
                // Sorting in place before the strings are built makes the list order, and so the
                // position numbers, follow the annotations.
                SortObjectsByAnnotation(_object, shownObjs);
                int objCount = shownObjs.Count();
                int I = 0;
                var loopTo = objCount;
                for (I = 1; I <= loopTo; I++)
                {
                    RoomObj obj = null;
                    obj = shownObjs[I];
                    if (!(obj is null))
                    {
                        string elementString = string.Empty;
                        elementString = obj.UnitName + delimChar + obj.Description;
                        anItemList.AddItem(elementString);
                    }
                }
            }

            return anItemList;

        }

        /// <summary>
        /// Sets the file spec's path to the directory of the running script file; returns false and
        /// leaves the spec unchanged when no directory comes back.
        /// </summary>
        public static bool SetScriptsDir(FileSpec _object)
        {
            bool methodResult = default;
            FusionSystem fus = new FusionSystem();
            methodResult = false;
            string scriptsDir = string.Empty;
            ((FileSpec)fus.ScriptFileSpec).GetDetails(Convert.ToString(string.Empty), Convert.ToString(string.Empty), ref scriptsDir);
            if (scriptsDir != string.Empty)
            {
                methodResult = _object.SetFilePath(scriptsDir);
            }
            return methodResult;
        }

        /// <summary>
        /// Bubble sort, in place and ascending, on each object's annotation read as an integer,
        /// using 1-based indexes; returns false only for an empty array.
        /// </summary>
        public static bool SortObjectsByAnnotation(Room _object, LegacyArray<RoomObj> objectsArray)
        {
            // A) Initialisation

            bool methodResult = true;

            int inputCount = objectsArray.Count();
            if (inputCount > 0)
            {
                int I = 0;
                bool swapped = false;

                // B) Sort the list

                for (I = inputCount - 1; I > 0; I--)
                {
                    int J = 0;
                    var loopTo = I;
                    for (J = 1; J <= loopTo; J++)
                    {
                        int x2 = 0;
                        // An annotation that does not parse counts as 0, so it sorts before every
                        // positive number.
                        int.TryParse(objectsArray[J + 1].Annotation, out x2);
                        int x1 = 0;
                        int.TryParse(objectsArray[J].Annotation, out x1);

                        if (x1 > x2)
                        {
                            objectsArray.Swap(J, J + 1);
                            swapped = true;
                        }
                    }

                    // A pass with no swaps means the array is in order. Example: for 3, 1, 2, the
                    // first pass swaps twice to get 1, 2, 3, and the next pass swaps nothing.
                    if (swapped)
                    {
                        swapped = false;
                    }
                    else
                    {
                        I = 0;
                    }
                }
            }
            else
            {
                // e.g. no objects in the room
                methodResult = false;
            }
            return methodResult;
        }
    }
}
