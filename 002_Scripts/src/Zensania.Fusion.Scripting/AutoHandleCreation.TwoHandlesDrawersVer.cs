/*
 * Builds handle drawings in a Catalogue by renumbering an existing drawing and rebuilding it as
 * one or two alias surfaces that refer back to the drawing's old number. Every method runs the
 * same sequence: look up the drawing by group and number, give it the new number and pass it to
 * RepladDrawing, read its max dims, delete all its surfaces and extend its description. It then
 * adds an alias surface, appends four placeholder points and overwrites them one by one before
 * calling RepladDrawing again. The sizes written to the points are the same in every method: half
 * the original X width either way, half the original Z depth either way, and the full original Y
 * height. The methods differ in the groups used, the fixed point positions, the description text,
 * the max dims they set and the number of surfaces.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Renumbers the drawing found under gkGlassDoorHandlesdrwGrp515 with drawingnumber2Value
        /// to drawingnumber10Value in the same group. It rebuilds the drawing as one alias surface
        /// of its old number, and is the only method here that also calls SetFlipped. Both number
        /// strings go through Convert.ToInt32, so a non-numeric string throws FormatException, an
        /// out-of-range one throws OverflowException, and null becomes 0. The result is true on
        /// every path, including when no drawing is found, so callers cannot use it to detect a
        /// missing drawing.
        /// </summary>
        public static bool CreateDrawingforCupDropforWallHORUnitsGrp515(Catalogue _object, string drawingnumber10Value, string drawingnumber2Value)
        {
            Drawing drawingnumber2;
            //Get drawing
            drawingnumber2 = _object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));
            // When the lookup gives null nothing is changed, RepladDrawing is never called, and
            // the method still returns true.
            if (drawingnumber2 != null)
            {
                Drawing drawingObject = null;
                // drawingObject is assigned from drawingnumber2 and is what both RepladDrawing
                // calls receive, while every edit below goes through drawingnumber2.
                drawingObject = drawingnumber2;
                if (drawingnumber2 != null)
                {
                    //Set Thise Drading Number      
                    drawingnumber2.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber10Value));
                    // The first RepladDrawing call receives the drawing under its new number but
                    // still holding its old surfaces and description; the call at the end receives
                    // it after the rebuild.
                    _object.RepladDrawing(drawingObject);

                    //Data for Full width Unit Glass door handle
                    Distance fwX1 = new Distance(0.0);
                    Distance fwY1 = new Distance(0.0);
                    Distance fwZ1 = new Distance(0.0);
                    // The extents must be read here, before the point loop: that loop calls
                    // SetMaxDims with fixed sizes, and all the offsets below are meant to come
                    // from the drawing's own extents. fwX1, fwY1 and fwZ1 keep X, Y and Z for that
                    // maths.
                    drawingnumber2.GetMaxDims(ref fwX1, ref fwY1, ref fwZ1);

                    // Deleting from the last index down to 1 means no deletion can change the
                    // index of a surface still waiting to be deleted, even if later surfaces shift
                    // down. With no surfaces the loop does not run.
                    for (int surfaceNumber = drawingnumber2.CountSurfaces(); surfaceNumber > 0; surfaceNumber--)
                    {
                        drawingnumber2.DeleteNthSurface(surfaceNumber);
                    }
                    string strDecription = drawingnumber2.Description;
                    // The suffix is gkGlh2 when fHorColourCodeBoth is set and gkGlh1 otherwise. It
                    // is appended to the existing description, so each run on the same drawing
                    // adds another suffix.
                    drawingnumber2.SetDescription(strDecription + (fHorColourCodeBoth ? gkGlh2 : gkGlh1));
                    Surface drawingnumber2Surface = null;
                    // If GetNewSurface returns null, the drawing is left with no surfaces, since
                    // all were deleted above, and is still passed to RepladDrawing at the end.
                    drawingnumber2Surface = drawingnumber2.GetNewSurface();
                    if (drawingnumber2Surface != null)
                    {
                         drawingnumber2Surface.SetType(ESurfaceType.ESurface_Alias);
                         // Of the three flags, the first and third allow flipping and the second
                         // does not. SetFlipped then marks only the third as flipped.
                         drawingnumber2Surface.SetFlipable(true, false, true);
                         drawingnumber2Surface.SetFlipped(false, false, true);

                         // The alias target is the group and number used for the lookup, not the
                         // new number. As a result, the renumbered drawing's only surface refers
                         // back to the old drawing number.
                         drawingnumber2Surface.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));

                        PointsList drawingnumber2PointsList = null;
                        Distance borderX = new Distance(0.0);
                        Distance borderY = new Distance(0.0);
                        Distance borderZ = new Distance(0.0);
                        Distance borderWidth = new Distance(0.0);
                        Distance borderHeight = new Distance(0.0);
                        Distance borderDepth = new Distance(0.0);
                        Boolean borderNoBore = false;
                        // The four all-zero points appended next only reserve slots. The loop
                        // below overwrites each one by its 1-based index.
                        drawingnumber2PointsList = drawingnumber2Surface.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 2nd Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 3rd Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 4th Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        if (drawingnumber2PointsList != null)
                        {
                            // The loop length comes from CountPoints. Any index above 4 matches no
                            // branch below, so such a point is written back with exactly the
                            // values GetNthPoint just read.
                            int drawingnumber2PointsListCount = drawingnumber2PointsList.CountPoints();

                            for (int drawingnumber2PointsListNumber = 1; drawingnumber2PointsListNumber <= drawingnumber2PointsListCount; drawingnumber2PointsListNumber++)
                            {
                                // GetNthPoint refills all seven locals. borderNoBore is set by no
                                // branch, so it is written back with the value the point already
                                // held.
                                drawingnumber2PointsList.GetNthPoint(drawingnumber2PointsListNumber, ref borderX, ref borderY, ref borderZ, ref borderWidth, ref borderHeight, ref borderDepth, ref borderNoBore);

                                #region  Drawer Handle          
                                // These fixed sizes are rebuilt on every pass. glassdrwWidth and
                                // glassdrwDepth also become the X and Z position of each point
                                // below, so all four points sit at 600, 0, 600.
                                Distance glassdrwWidth = new Distance(600.0);
                                Distance glassdrwHieght = new Distance(1.0);
                                Distance glassdrwDepth = new Distance(600.0);
                                // SetMaxDims is called once per point with the same 600 by 1 by
                                // 600 extents. Because fwX1, fwY1 and fwZ1 were captured before
                                // the loop, these calls do not feed into the offsets computed
                                // next.
                                drawingnumber2.SetMaxDims(glassdrwWidth, glassdrwHieght, glassdrwDepth); 
                                #endregion                              
                                #region OTHER VARS
                                // Worked example with captured extents X 500, Y 20 and Z 40: fwX5
                                // = 40 / 2 = 20, fwX6 = 500 / 2 = 250, fwX7 = 250 - 500 = -250,
                                // fwX8 = 20 and fwX9 = 20 - 40 = -20. Here fwX5 halves Z and fwX6
                                // halves X, the reverse of how tvX5 and tvX6 are used in the next
                                // method.
                                Distance fwX5 = fwZ1 / 2.0;
                                Distance fwX6 = fwX1 / 2.0;
                                Distance fwX7 = fwX6 - fwX1;
                                Distance fwX8 = fwY1;
                                Distance fwX9 = fwX5 - fwZ1; 
                                #endregion
                                #region Border points
                                // With the example numbers, the width, height and depth of the
                                // four points become (-250, 0, -20), (250, 0, -20), (-250, 20,
                                // -20) and (-250, 0, 20). The first two differ only in the sign of
                                // the half width, the third adds the full Y height, and the fourth
                                // flips the depth to plus half Z.
                                if (drawingnumber2PointsListNumber == 1)
                                {
                                    borderX = glassdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = glassdrwDepth;
                                    borderWidth = fwX7;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = fwX9;
                                }
                                else if (drawingnumber2PointsListNumber == 2)
                                {
                                    borderX = glassdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = glassdrwDepth;
                                    borderWidth = fwX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = fwX9;
                                }
                                else if (drawingnumber2PointsListNumber == 3)
                                {
                                    borderX = glassdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = glassdrwDepth;
                                    borderWidth = fwX7;
                                    borderHeight = fwX8;
                                    borderDepth = fwX9;
                                }
                                else if (drawingnumber2PointsListNumber == 4)
                                {
                                    borderX = glassdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = glassdrwDepth;
                                    borderWidth = fwX7;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = fwX5;
                                } 
                                #endregion
                                // Each point is written back at the same 1-based index it was read
                                // from, so the list keeps its length.
                                drawingnumber2PointsList.SetNthPoint(drawingnumber2PointsListNumber, borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);
                            }
                        }
                    }
                    // The second RepladDrawing call receives the drawing with its rebuilt surface.
                    // It also runs when GetNewSurface gave null.
                    _object.RepladDrawing(drawingObject);
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps as the Grp515 method, but for gkHandlesdrwGrp500. The drawing
        /// numbered drawingnumber1Value is renumbered to drawingnumber11Value in that group and
        /// rebuilt as one alias surface of its old number. The description text comes from
        /// fVerColourCodeBoth, gkHan2 and gkHan1, and SetFlipped is not called. Convert.ToInt32
        /// errors propagate unchanged, and the result is true whether or not the drawing was found.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp500(Catalogue _object, string drawingnumber11Value, string drawingnumber1Value)
        {
            Drawing drawingnumber1;
            //Get drawing
            drawingnumber1 = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            // A null lookup returns true with no change and no RepladDrawing call.
            if (drawingnumber1 != null)
            {
                Drawing drawingObject = null;
                drawingObject = drawingnumber1;
                if (drawingnumber1 != null)
                {
                    //Set Thise Drading Number      
                    drawingnumber1.SetDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber11Value));
                    // At this point the drawing already has its new number in gkHandlesdrwGrp500
                    // but still has its old surfaces.
                    _object.RepladDrawing(drawingObject);

                    //Get MAX dims of the VERTICAL Door for position of the handle 500
                    Distance tvX1 = new Distance(0.0);
                    Distance tvY1 = new Distance(0.0);
                    Distance tvZ1 = new Distance(0.0);
                    // tvX1, tvY1 and tvZ1 must be read before the loop, because the loop's
                    // SetMaxDims calls set fixed sizes. These three captured values are the only
                    // input to the offsets.
                    drawingnumber1.GetMaxDims(ref tvX1, ref tvY1, ref tvZ1);

                    // Counting down from CountSurfaces to 1 removes every surface without an
                    // earlier deletion moving one still to be removed.
                    for (int surfaceNumber = drawingnumber1.CountSurfaces(); surfaceNumber > 0; surfaceNumber--)
                    {
                        drawingnumber1.DeleteNthSurface(surfaceNumber);
                    }
                    string strDecription = drawingnumber1.Description;
                    // The suffix is gkHan2 when fVerColourCodeBoth is set and gkHan1 otherwise. It
                    // is appended to whatever description the drawing already carries.
                    drawingnumber1.SetDescription( strDecription + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface drawingnumber1Surface = null;
                    // If no surface is created, the drawing stays with zero surfaces but is still
                    // passed to RepladDrawing below.
                    drawingnumber1Surface = drawingnumber1.GetNewSurface();
                    if (drawingnumber1Surface != null)
                    {
                        drawingnumber1Surface.SetType(ESurfaceType.ESurface_Alias);
                        // The flags match the Grp515 method, but the surface is left without a
                        // SetFlipped call.
                        drawingnumber1Surface.SetFlipable(true, false, true);
                        // The alias uses the lookup's group and old number drawingnumber1Value,
                        // not drawingnumber11Value.
                        drawingnumber1Surface.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList drawingnumber1PointsList = null;
                        Distance borderX = new Distance(0.0);
                        Distance borderY = new Distance(0.0);
                        Distance borderZ = new Distance(0.0);
                        Distance borderWidth = new Distance(0.0);
                        Distance borderHeight = new Distance(0.0);
                        Distance borderDepth = new Distance(0.0);
                        Boolean borderNoBore = false;
                        // Four zero points are appended next as slots for the loop to overwrite.
                        drawingnumber1PointsList = drawingnumber1Surface.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 2nd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 3rd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 4th Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        if (drawingnumber1PointsList != null)
                        {
                            // Loop indices run from 1 to this count. Any index past 4 falls
                            // through every branch and is rewritten with the values just read.
                            int drawingnumber1PointsListCount = drawingnumber1PointsList.CountPoints();

                            for (int drawingnumber1PointsListNumber = 1; drawingnumber1PointsListNumber <= drawingnumber1PointsListCount; drawingnumber1PointsListNumber++)
                            {
                                // Reading the point first keeps borderNoBore at its stored value,
                                // since no branch assigns it.
                                drawingnumber1PointsList.GetNthPoint(drawingnumber1PointsListNumber, ref borderX, ref borderY, ref borderZ, ref borderWidth, ref borderHeight, ref borderDepth, ref borderNoBore);

                                #region  Drawer Handle          
                                Distance doordrwWidth = new Distance(600.0);
                                Distance doordrwHieght = new Distance(1.0);
                                Distance doordrwDepth = new Distance(600.0);
                                // These fixed 600 by 1 by 600 extents are applied on every
                                // iteration. Point X and Z below reuse doordrwWidth and
                                // doordrwDepth.
                                drawingnumber1.SetMaxDims(doordrwWidth, doordrwHieght, doordrwDepth);
                                #endregion
                                #region OTHER VARS
                                // Worked example with X 400, Y 30 and Z 60: tvX5 = 200, tvX6 = 30,
                                // tvX7 = 200 - 400 = -200, tvX8 = 30 and tvX9 = 30 - 60 = -30.
                                Distance tvX5 = tvX1 / 2.0;
                                Distance tvX6 = tvZ1 / 2.0;
                                Distance tvX7 = tvX5 - tvX1;
                                Distance tvX8 = tvY1;
                                Distance tvX9 = tvX6 - tvZ1;
                                #endregion
                                #region Border points
                                // With the example numbers, every point sits at 600, 0, 600, with
                                // sizes (-200, 0, -30), (200, 0, -30), (-200, 30, -30) and (-200,
                                // 0, 30). These match the Grp515 pattern.
                                if (drawingnumber1PointsListNumber == 1)
                                {
                                    borderX = doordrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doordrwDepth;
                                    borderWidth = tvX7;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 2)
                                {
                                    borderX = doordrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doordrwDepth;
                                    borderWidth = tvX5;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 3)
                                {
                                    borderX = doordrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doordrwDepth;
                                    borderWidth = tvX7;
                                    borderHeight = tvX8;
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 4)
                                {
                                    borderX = doordrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doordrwDepth;
                                    borderWidth = tvX7;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX6;
                                }
                                  #endregion
                                // Each point is written back at its own 1-based index.
                                drawingnumber1PointsList.SetNthPoint(drawingnumber1PointsListNumber, borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);
                            }
                        }
                    }
                    // This second RepladDrawing call receives the rebuilt drawing, or one with no
                    // surfaces if GetNewSurface gave null.
                    _object.RepladDrawing(drawingObject);
                }
            }
            return true;
        }

        /// <summary>
        /// Looks the drawing up in gkHandlesdrwGrp500 but renumbers it into gkHandlesCIHdrwGrp505,
        /// so the source and target groups differ. Its alias surface still refers to the old number
        /// in gkHandlesdrwGrp500. Otherwise it follows the Grp500 method, with the derived values
        /// arranged differently but giving the same sizes. The number strings are parsed with
        /// Convert.ToInt32, and true is returned on every path.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp505(Catalogue _object, string drawingnumber11Value, string drawingnumber1Value)
        {
            Drawing drawingnumber1;
            //Get drawing
            drawingnumber1 = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            // Without a drawing in gkHandlesdrwGrp500 under drawingnumber1Value, nothing is
            // renumbered and true is still returned.
            if (drawingnumber1 != null)
            {
                Drawing drawingObject = null;
                drawingObject = drawingnumber1;
                if (drawingnumber1 != null)
                {
                    //Set Thise Drading Number      
                    drawingnumber1.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber11Value));
                    // From here on, the drawing carries a number in gkHandlesCIHdrwGrp505 while
                    // its content still comes from the gkHandlesdrwGrp500 entry.
                    _object.RepladDrawing(drawingObject);

                    //Get MAX dims of the VERTICAL Door for position of the handle 505
                    Distance tvX1 = new Distance(0.0);
                    Distance tvY1 = new Distance(0.0);
                    Distance tvZ1 = new Distance(0.0);
                    // The extents are captured before the loop overwrites them with fixed sizes,
                    // because the point sizes below derive only from these values.
                    drawingnumber1.GetMaxDims(ref tvX1, ref tvY1, ref tvZ1);

                    // Every existing surface is removed, highest index first, so the drawing is
                    // rebuilt from nothing.
                    for (int surfaceNumber = drawingnumber1.CountSurfaces(); surfaceNumber > 0; surfaceNumber--)
                    {
                        drawingnumber1.DeleteNthSurface(surfaceNumber);
                    }
                    string strDecription = drawingnumber1.Description;
                    // The description suffix is chosen the same way as in the Grp500 method, from
                    // fVerColourCodeBoth.
                    drawingnumber1.SetDescription(strDecription + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface drawingnumber1Surface = null;
                    // A null surface leaves the renumbered drawing with no surfaces. It still goes
                    // to RepladDrawing below.
                    drawingnumber1Surface = drawingnumber1.GetNewSurface();
                    if (drawingnumber1Surface != null)
                    {
                        drawingnumber1Surface.SetType(ESurfaceType.ESurface_Alias);
                        drawingnumber1Surface.SetFlipable(true, false, true);
                        // The alias group and number are the ones used for the lookup,
                        // gkHandlesdrwGrp500 and drawingnumber1Value, not the renumbered ones.
                        drawingnumber1Surface.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList drawingnumber1PointsList = null;
                        Distance borderX = new Distance(0.0);
                        Distance borderY = new Distance(0.0);
                        Distance borderZ = new Distance(0.0);
                        Distance borderWidth = new Distance(0.0);
                        Distance borderHeight = new Distance(0.0);
                        Distance borderDepth = new Distance(0.0);
                        Boolean borderNoBore = false;
                        // Four zero points are appended next so the loop has four 1-based slots to
                        // overwrite.
                        drawingnumber1PointsList = drawingnumber1Surface.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 2nd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 3rd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 4th Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        if (drawingnumber1PointsList != null)
                        {
                            // Points past the fourth, if the count is larger, are read and written
                            // back unchanged.
                            int drawingnumber1PointsListCount = drawingnumber1PointsList.CountPoints();

                            for (int drawingnumber1PointsListNumber = 1; drawingnumber1PointsListNumber <= drawingnumber1PointsListCount; drawingnumber1PointsListNumber++)
                            {
                                // borderNoBore keeps its stored value because only the six size
                                // and position locals are reassigned below.
                                drawingnumber1PointsList.GetNthPoint(drawingnumber1PointsListNumber, ref borderX, ref borderY, ref borderZ, ref borderWidth, ref borderHeight, ref borderDepth, ref borderNoBore);

                                #region  Drawer Handle          
                                Distance doorHIdrwWidth = new Distance(600.0);
                                Distance doorHIdrwHieght = new Distance(1.0);
                                Distance doorHIdrwDepth = new Distance(600.0);
                                // These fixed extents are applied on every pass and reused as the
                                // X and Z position of the points.
                                drawingnumber1.SetMaxDims(doorHIdrwWidth, doorHIdrwHieght, doorHIdrwDepth);                                 
                                #endregion
                                #region OTHER VARS
                                // Here tvX6 is the negative half width and tvX8 the positive half
                                // depth. For example, with X 500, Y 25 and Z 50: tvX5 = 250, tvX6
                                // = 250 - 500 = -250, tvX7 = 25, tvX8 = 25 and tvX9 = 25 - 50 =
                                // -25.
                                Distance tvX5 = tvX1 / 2.0;
                                Distance tvX6 = tvX5 - tvX1;
                                Distance tvX7 = tvY1;
                                Distance tvX8 = tvZ1 / 2.0;
                                Distance tvX9 = tvX8 - tvZ1;
                                #endregion
                                #region Border points
                                // With the example numbers, the sizes become (-250, 0, -25), (250,
                                // 0, -25), (-250, 25, -25) and (-250, 0, 25), all at position 600,
                                // 0, 600.
                                if (drawingnumber1PointsListNumber == 1)
                                {
                                    borderX = doorHIdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 2)
                                {
                                    borderX = doorHIdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX5;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 3)
                                {
                                    borderX = doorHIdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = tvX7;
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 4)
                                {
                                    borderX = doorHIdrwWidth;
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX8;
                                }
                                #endregion
                                // Each point is written back to the index it came from.
                                drawingnumber1PointsList.SetNthPoint(drawingnumber1PointsListNumber, borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);
                            }
                        }
                    }
                    // The final RepladDrawing call receives the drawing under its
                    // gkHandlesCIHdrwGrp505 number with the rebuilt alias surface.
                    _object.RepladDrawing(drawingObject);
                }
            }
            return true;
        }

        /// <summary>
        /// Matches the Grp505 method step for step, except that it renumbers into
        /// gkHandlesCIHdrwGrp506. It also places every point at X 300 rather than reusing the 600
        /// width set by SetMaxDims. The lookup and the alias still use gkHandlesdrwGrp500 with the
        /// old number, and true is returned on every path.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp506(Catalogue _object, string drawingnumber11Value, string drawingnumber1Value)
        {
            Drawing drawingnumber1;
            //Get drawing
            drawingnumber1 = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            // A missing drawing leaves the catalogue untouched and still returns true.
            if (drawingnumber1 != null)
            {
                Drawing drawingObject = null;
                drawingObject = drawingnumber1;
                if (drawingnumber1 != null)
                {
                    //Set Thise Drading Number      
                    drawingnumber1.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber11Value));
                    // The drawing now has its number in gkHandlesCIHdrwGrp506 while keeping the
                    // content found in gkHandlesdrwGrp500.
                    _object.RepladDrawing(drawingObject);

                    //Get MAX dims of the VERTICAL Door for position of the handle 506
                    Distance tvX1 = new Distance(0.0);
                    Distance tvY1 = new Distance(0.0);
                    Distance tvZ1 = new Distance(0.0);
                    // These extents must be taken before the loop's SetMaxDims calls, because all
                    // point sizes derive from them.
                    drawingnumber1.GetMaxDims(ref tvX1, ref tvY1, ref tvZ1);

                    // All surfaces go, last index first, so that no deletion shifts a surface
                    // still to be removed.
                    for (int surfaceNumber = drawingnumber1.CountSurfaces(); surfaceNumber > 0; surfaceNumber--)
                    {
                        drawingnumber1.DeleteNthSurface(surfaceNumber);
                    }
                    string strDecription = drawingnumber1.Description;
                    // The suffix is gkHan2 or gkHan1, chosen by fVerColourCodeBoth, and is added
                    // after the existing text.
                    drawingnumber1.SetDescription(strDecription + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface drawingnumber1Surface = null;
                    // If this gives null, the drawing ends with zero surfaces and is still handed
                    // to RepladDrawing.
                    drawingnumber1Surface = drawingnumber1.GetNewSurface();
                    if (drawingnumber1Surface != null)
                    {
                        drawingnumber1Surface.SetType(ESurfaceType.ESurface_Alias);
                        drawingnumber1Surface.SetFlipable(true, false, true);
                        // The alias points at the lookup's group and old number, as in the Grp505
                        // method.
                        drawingnumber1Surface.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList drawingnumber1PointsList = null;
                        Distance borderX = new Distance(0.0);
                        Distance borderY = new Distance(0.0);
                        Distance borderZ = new Distance(0.0);
                        Distance borderWidth = new Distance(0.0);
                        Distance borderHeight = new Distance(0.0);
                        Distance borderDepth = new Distance(0.0);
                        Boolean borderNoBore = false;
                        // Four zero points are appended next as placeholders for the loop.
                        drawingnumber1PointsList = drawingnumber1Surface.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 2nd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 3rd Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 4th Points to list
                        drawingnumber1PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        if (drawingnumber1PointsList != null)
                        {
                            // Only indices 1 to 4 are changed. Any further points are written back
                            // as read.
                            int drawingnumber1PointsListCount = drawingnumber1PointsList.CountPoints();

                            for (int drawingnumber1PointsListNumber = 1; drawingnumber1PointsListNumber <= drawingnumber1PointsListCount; drawingnumber1PointsListNumber++)
                            {
                                // The read fills every local, so borderNoBore is carried over
                                // unchanged.
                                drawingnumber1PointsList.GetNthPoint(drawingnumber1PointsListNumber, ref borderX, ref borderY, ref borderZ, ref borderWidth, ref borderHeight, ref borderDepth, ref borderNoBore);

                                #region Drawer Handle             
                                Distance doorHIdrwWidth = new Distance(600.0);
                                Distance doorHIdrwHieght = new Distance(1.0);
                                Distance doorHIdrwDepth = new Distance(600.0);
                                // The extents are set to 600 by 1 by 600 on every pass. Only
                                // doorHIdrwDepth is reused for point positions here.
                                drawingnumber1.SetMaxDims(doorHIdrwWidth, doorHIdrwHieght, doorHIdrwDepth);                                
                                #endregion
                                #region OTHER VARS
                                // The same derivation as the Grp505 method. With X 500, Y 25 and Z
                                // 50 it gives tvX5 = 250, tvX6 = -250, tvX7 = 25, tvX8 = 25 and
                                // tvX9 = -25.
                                Distance tvX5 = tvX1 / 2.0;
                                Distance tvX6 = tvX5 - tvX1;
                                Distance tvX7 = tvY1;
                                Distance tvX8 = tvZ1 / 2.0;
                                Distance tvX9 = tvX8 - tvZ1;
                                #endregion
                                #region Border points
                                // All four points sit at X 300, half the 600 width, with Z at the
                                // 600 depth. With the example numbers, their sizes are (-250, 0,
                                // -25), (250, 0, -25), (-250, 25, -25) and (-250, 0, 25).
                                if (drawingnumber1PointsListNumber == 1)
                                {                                 
                                    borderX = new Distance(300.0);
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 2)
                                {                                    
                                    borderX = new Distance(300.0);
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX5;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 3)
                                {                                    
                                    borderX = new Distance(300.0);
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = tvX7;
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber1PointsListNumber == 4)
                                {                                    
                                    borderX = new Distance(300.0);
                                    borderY = new Distance(0.0);
                                    borderZ = doorHIdrwDepth;
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX8;
                                }
                                #endregion
                                // Each point is written back to its own 1-based index.
                                drawingnumber1PointsList.SetNthPoint(drawingnumber1PointsListNumber, borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);
                            }
                        }
                    }

                    // RepladDrawing receives the gkHandlesCIHdrwGrp506 drawing with its single
                    // rebuilt surface, or with none if GetNewSurface gave null.
                    _object.RepladDrawing(drawingObject);
                }
            }
            return true;
        }

        /// <summary>
        /// Renumbers a gkDrawerHandlesdrwGrp510 drawing from drawingnumber2Value to
        /// drawingnumber11Value. Unlike the other methods, it rebuilds the drawing with two alias
        /// surfaces of the old number, one with its points at X 150 and one at X 450. The
        /// description gets a leading "2 " as well as the suffix. Parsing errors from
        /// Convert.ToInt32 propagate, and the result is true on every path.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp510(Catalogue _object, string drawingnumber11Value, string drawingnumber2Value)
        {
            Drawing drawingnumber2;
            //Get drawing
            drawingnumber2 = _object.GetDrawing(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
            // A null lookup skips all changes and still returns true.
            if (drawingnumber2 != null)
            {
                Drawing drawingObject = null;
                drawingObject = drawingnumber2;
                if (drawingnumber2 != null)
                {
                    //Set Thise Drading Number      
                    drawingnumber2.SetDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber11Value));
                    // The drawing has its new number in gkDrawerHandlesdrwGrp510 but still has its
                    // old surfaces when first passed to RepladDrawing.
                    _object.RepladDrawing(drawingObject);

                    //Get MAX dims of the VERTICAL Door for position of the handle 510
                    Distance tvX1 = new Distance(0.0);
                    Distance tvY1 = new Distance(0.0);
                    Distance tvZ1 = new Distance(0.0);
                    // These extents are captured once and used by both surfaces' loops. Both loops
                    // call SetMaxDims, so this read must stay ahead of them.
                    drawingnumber2.GetMaxDims(ref tvX1, ref tvY1, ref tvZ1);

                    // All old surfaces are deleted, highest index first, before the two new ones
                    // are added.
                    for (int surfaceNumber = drawingnumber2.CountSurfaces(); surfaceNumber > 0; surfaceNumber--)
                    {
                        drawingnumber2.DeleteNthSurface(surfaceNumber);
                    }
                    String strDecription =  drawingnumber2.Description;
                    // With a stored description D and fVerColourCodeBoth false, the new
                    // description is "2 " + D + gkDrh1. The prefix and suffix pile up if the same
                    // drawing is processed again.
                    drawingnumber2.SetDescription("2 " + strDecription + (fVerColourCodeBoth ? gkDrh2 : gkDrh1));
                    Surface drawingnumber2Surface = null;
                    // If this first surface fails, the method still goes on to create the second
                    // one below.
                    drawingnumber2Surface = drawingnumber2.GetNewSurface();
                    if (drawingnumber2Surface != null)
                    {
                        drawingnumber2Surface.SetType(ESurfaceType.ESurface_Alias);
                        drawingnumber2Surface.SetFlipable(true, false, true);
                        // The alias targets the lookup's group and old number. The second surface
                        // uses the same target.
                        drawingnumber2Surface.SetAliasDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

                        PointsList drawingnumber2PointsList = null;
                        Distance borderX = new Distance(0.0);
                        Distance borderY = new Distance(0.0);
                        Distance borderZ = new Distance(0.0);
                        Distance borderWidth = new Distance(0.0);
                        Distance borderHeight = new Distance(0.0);
                        Distance borderDepth = new Distance(0.0);
                        Boolean borderNoBore = false;
                        // Four zero points are appended next as slots for the loop.
                        drawingnumber2PointsList = drawingnumber2Surface.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 2nd Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 3rd Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        //Add 4th Points to list
                        drawingnumber2PointsList.AddPoint(borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);

                        if (drawingnumber2PointsList != null)
                        {
                            // This loop reads its length from CountPoints, while the second
                            // surface's loop uses a fixed 4.
                            int drawingnumber2PointsListCount = drawingnumber2PointsList.CountPoints();

                            for (int drawingnumber2PointsListNumber = 1; drawingnumber2PointsListNumber <= drawingnumber2PointsListCount; drawingnumber2PointsListNumber++)
                            {
                                // Reading first keeps borderNoBore at its stored value for the
                                // write at the end of the pass.
                                drawingnumber2PointsList.GetNthPoint(drawingnumber2PointsListNumber, ref borderX, ref borderY, ref borderZ, ref borderWidth, ref borderHeight, ref borderDepth, ref borderNoBore);

                                #region Drawer A Handle             
                                Distance drawerDrawerAIdrwWidth = new Distance(600.0);
                                Distance drawerDrawerAIdrwHieght = new Distance(1.0);
                                Distance drawerDrawerAIdrwDepth = new Distance(1.0);
                                // The extents here are 600 by 1 by 1, not 600 by 1 by 600 as in
                                // the other methods. The second surface's loop sets the same
                                // values again.
                                drawingnumber2.SetMaxDims(drawerDrawerAIdrwWidth, drawerDrawerAIdrwHieght, drawerDrawerAIdrwDepth);
                                #endregion
                                #region OTHER VARS
                                // The same derivation is repeated in the second loop with
                                // identical inputs, so both surfaces get identical sizes. For
                                // example, X 500, Y 25 and Z 50 give tvX5 = 250, tvX6 = -250, tvX7
                                // = 25, tvX8 = 25 and tvX9 = -25.
                                Distance tvX5 = tvX1 / 2.0;
                                Distance tvX6 = tvX5 - tvX1;
                                Distance tvX7 = tvY1;
                                Distance tvX8 = tvZ1 / 2.0;
                                Distance tvX9 = tvX8 - tvZ1;
                                #endregion
                                #region Border points
                                // On the first surface every point is at X 150. Point 3 moves Y to
                                // 1 and point 4 moves Z to 1, while the others keep Y and Z at 0.
                                // The sizes follow the usual pattern, for example (-250, 25, -25)
                                // for point 3.
                                if (drawingnumber2PointsListNumber == 1)
                                {
                                    borderX = new Distance(150.0);
                                    borderY = new Distance(0.0);
                                    borderZ = new Distance(0.0);
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber == 2)
                                {
                                    borderX = new Distance(150.0);
                                    borderY = new Distance(0.0);
                                    borderZ = new Distance(0.0);
                                    borderWidth = tvX5;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber == 3)
                                {
                                    borderX = new Distance(150.0);
                                    borderY = new Distance(1.0);
                                    borderZ = new Distance(0.0);
                                    borderWidth = tvX6;
                                    borderHeight = tvX7;
                                    borderDepth = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber == 4)
                                {
                                    borderX = new Distance(150.0);
                                    borderY = new Distance(0.0);
                                    borderZ = new Distance(1.0);
                                    borderWidth = tvX6;
                                    borderHeight = new Distance(0.0);
                                    borderDepth = tvX8;
                                }
                                #endregion
                                // Each point is written back at the index it came from.
                                drawingnumber2PointsList.SetNthPoint(drawingnumber2PointsListNumber, borderX, borderY, borderZ, borderWidth, borderHeight, borderDepth, borderNoBore);
                            }
                        }
                    }
                    
                    Surface drawingnumber2Surface2 = null;
                    // A second alias surface is created whether or not the first one was. If both
                    // fail, the drawing is left with no surfaces.
                    drawingnumber2Surface2 = drawingnumber2.GetNewSurface();
                    if (drawingnumber2Surface2 != null)
                    {
                        drawingnumber2Surface2.SetType(ESurfaceType.ESurface_Alias);
                        drawingnumber2Surface2.SetFlipable(true, false, true);
                        // Both surfaces alias the same old drawing number and group. Only the
                        // fixed X of their points differs, 150 versus 450.
                        drawingnumber2Surface2.SetAliasDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

                        PointsList drawingnumber2PointsList2 = null;
                        Distance borderX2 = new Distance(0.0);
                        Distance borderY2 = new Distance(0.0);
                        Distance borderZ2 = new Distance(0.0);
                        Distance borderWidth2 = new Distance(0.0);
                        Distance borderHeight2 = new Distance(0.0);
                        Distance borderDepth2 = new Distance(0.0);
                        Boolean borderNoBore2 = false;
                        // This surface uses its own set of locals, so nothing from the first
                        // surface's last pass carries into its points.
                        drawingnumber2PointsList2 = drawingnumber2Surface2.GetPointsList();

                        //Add 1st Points to list
                        drawingnumber2PointsList2.AddPoint(borderX2, borderY2, borderZ2, borderWidth2, borderHeight2, borderDepth2, borderNoBore2);

                        //Add 2nd Points to list
                        drawingnumber2PointsList2.AddPoint(borderX2, borderY2, borderZ2, borderWidth2, borderHeight2, borderDepth2, borderNoBore2);

                        //Add 3rd Points to list
                        drawingnumber2PointsList2.AddPoint(borderX2, borderY2, borderZ2, borderWidth2, borderHeight2, borderDepth2, borderNoBore2);

                        //Add 4th Points to list
                        drawingnumber2PointsList2.AddPoint(borderX2, borderY2, borderZ2, borderWidth2, borderHeight2, borderDepth2, borderNoBore2);

                        if (drawingnumber2PointsList2 != null)
                        {
                            // The loop length is fixed at 4 here instead of coming from
                            // CountPoints, so any points beyond the fourth are never visited.
                            int drawingnumber2PointsListCount2 = 4;

                            for (int drawingnumber2PointsListNumber2 = 1; drawingnumber2PointsListNumber2 <= drawingnumber2PointsListCount2; drawingnumber2PointsListNumber2++)
                            {
                                // The read fills every local before the branches run, keeping
                                // borderNoBore2 at its stored value.
                                drawingnumber2PointsList2.GetNthPoint(drawingnumber2PointsListNumber2, ref borderX2, ref borderY2, ref borderZ2, ref borderWidth2, ref borderHeight2, ref borderDepth2, ref borderNoBore2);

                                #region Drawer B Handle            
                                Distance drawerDrawerBIdrwWidth = new Distance(600.0);
                                Distance drawerDrawerBIdrwHieght = new Distance(1.0);
                                Distance  drawerDrawerBIdrwDepth = new Distance(1.0);
                                // These are the same 600 by 1 by 1 extents already set in the
                                // first surface's loop.
                                drawingnumber2.SetMaxDims(drawerDrawerBIdrwWidth, drawerDrawerBIdrwHieght, drawerDrawerBIdrwDepth);                                
                                #endregion
                                #region OTHER VARS
                                // This derivation is identical to the first surface's, from the
                                // same captured tvX1, tvY1 and tvZ1.
                                Distance tvX5 = tvX1 / 2.0;
                                Distance tvX6 = tvX5 - tvX1;
                                Distance tvX7 = tvY1;
                                Distance tvX8 = tvZ1 / 2.0;
                                Distance tvX9 = tvX8 - tvZ1;
                                #endregion
                                #region Border points
                                // The second surface repeats the first one's pattern at X 450.
                                // With the example numbers, point 3 becomes position (450, 1, 0)
                                // with sizes (-250, 25, -25), and point 4 becomes (450, 0, 1) with
                                // sizes (-250, 0, 25).
                                if (drawingnumber2PointsListNumber2 == 1)
                                {
                                    borderX2 = new Distance(450.0);
                                    borderY2 = new Distance(0.0);
                                    borderZ2 = new Distance(0.0);
                                    borderWidth2 = tvX6;
                                    borderHeight2 = new Distance(0.0);
                                    borderDepth2 = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber2 == 2)
                                {
                                    borderX2 = new Distance(450.0);
                                    borderY2 = new Distance(0.0);
                                    borderZ2 = new Distance(0.0);
                                    borderWidth2 = tvX5;
                                    borderHeight2 = new Distance(0.0);
                                    borderDepth2 = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber2 == 3)
                                {
                                    borderX2 = new Distance(450.0);
                                    borderY2 = new Distance(1.0);
                                    borderZ2 = new Distance(0.0);
                                    borderWidth2 = tvX6;
                                    borderHeight2 = tvX7;
                                    borderDepth2 = tvX9;
                                }
                                else if (drawingnumber2PointsListNumber2 == 4)
                                {
                                    borderX2 = new Distance(450.0);
                                    borderY2 = new Distance(0.0);
                                    borderZ2 = new Distance(1.0);
                                    borderWidth2 = tvX6;
                                    borderHeight2 = new Distance(0.0);
                                    borderDepth2 = tvX8;
                                }
                                #endregion
                                // Each point goes back to the index it was read from on the second
                                // surface's list.
                                drawingnumber2PointsList2.SetNthPoint(drawingnumber2PointsListNumber2, borderX2, borderY2, borderZ2, borderWidth2, borderHeight2, borderDepth2, borderNoBore2);

                            }
                        }
                    }
                    // The final RepladDrawing call receives the drawing with up to two rebuilt
                    // surfaces under its new number.
                    _object.RepladDrawing(drawingObject);
                }
            }
            return true;
        }
    }
}
