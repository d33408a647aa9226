/*
 * Checks whether a drawing number exists in three handle drawing groups of a Catalogue, and turns
 * an existing handle drawing into a knob drawing whose single surface aliases that drawing. The
 * three CheckforAlias methods parse the number and scan gkHandlesdrwGrp500,
 * gkDrawerHandlesdrwGrp510 and gkGlassDoorHandlesdrwGrp515 in that order, reporting misses through
 * OK and returning whether any group matched. Each CreateDrawingforKnobs method takes a source
 * number (drawingnumber3Value) and a target number (drawingnumber4Value). It first gives the
 * source drawing the target group and number and passes it to RepladDrawing. It then fetches the
 * drawing at the target, removes its surfaces, extends its description and adds one alias surface
 * whose four points are computed from the drawing's max dims, before handing it back to
 * RepladDrawing. Group constants and flags such as fKnobColourCodeBoth live elsewhere in the
 * partial class AutoHandleCreation.
 */
using Fusion.Scripting;
using System;

namespace Zensania.Fusion.Scripting
{
    static public partial class AutoHandleCreation
    {
        /// <summary>
        /// Returns true when the number in drawingnumber1Value is found in any of the three groups
        /// scanned below. fHaveBase is never reset between groups, so once a group matches, the
        /// later scans cannot change the result and their messages are suppressed. A miss in an
        /// earlier group is still reported even when a later group matches. Example: number 12
        /// present only in the drawer group gives one message naming gkHandlesdrwGrp500, no further
        /// messages, and a result of true.
        /// </summary>
        public static bool CheckforAliasVER(Catalogue _object, string drawingnumber1Value)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
            // outside the int range. A null string converts to 0, which can never match because a
            // match requires a positive drawing number.
            int i_temp = Convert.ToInt32(drawingnumber1Value);
            bool fHaveBase = false;
            // When GetDrawingGroup returns null the whole group is skipped and fHaveBase keeps its
            // value, so a missing group counts the same as a group without the number.
            if (_object.GetDrawingGroup(gkHandlesdrwGrp500) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkHandlesdrwGrp500);
                // Drawing positions inside a group are read 1-based, from 1 up to and including
                // the count, and an empty group runs no iterations.
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkHandlesdrwGrp500, i);
                    // Zero or negative numbers returned for a position are never treated as a
                    // match, even if the parsed value is also zero or negative.
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        // Setting i to the count makes the loop's own increment end it, so
                        // scanning stops at the first matching position.
                        i = iDrawings;
                    }
                }
            }
            // False here means only that the first group had no match or was absent. The message
            // names both the number and the group searched.
            if (!fHaveBase)
            {
                _object.OK("Alias VER: No drawing present at " + drawingnumber1Value + " in group " + Convert.ToString(gkHandlesdrwGrp500));
            }
            //510
            if (_object.GetDrawingGroup(gkDrawerHandlesdrwGrp510) != null)
            {
                // This scan only matters when the first group had no match; otherwise it still
                // runs but cannot change fHaveBase.
                int iDrawings = _object.CountDrawingsFromGroup(gkDrawerHandlesdrwGrp510);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkDrawerHandlesdrwGrp510, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            // False at this point means neither the first group nor the drawer group matched.
            if (!fHaveBase)
            {
                _object.OK("Alias VER: No drawing present at " + drawingnumber1Value + " in group " + Convert.ToString(gkDrawerHandlesdrwGrp510));
            }
            // The glass-door group is scanned last and follows the same skip-if-absent rule as the
            // two groups before it.
            if (_object.GetDrawingGroup(gkGlassDoorHandlesdrwGrp515) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkGlassDoorHandlesdrwGrp515);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkGlassDoorHandlesdrwGrp515, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            // Reached with false only when none of the three groups matched, and in that case all
            // three messages have been emitted.
            if (!fHaveBase)
            {
                _object.OK("Alias VER: No drawing present at " + drawingnumber1Value + " in group " + Convert.ToString(gkGlassDoorHandlesdrwGrp515));
            }
            // The result is true if any group matched, regardless of which messages were shown
            // along the way.
            return fHaveBase;
        }//CheckforAliasVER

        /// <summary>
        /// Same three-group scan, message rules and early loop exit as CheckforAliasVER; only the
        /// message prefix differs. Returns true if drawingnumber2Value is found in any group.
        /// </summary>
        public static bool CheckforAliasHOR(Catalogue _object, string drawingnumber2Value)
        {
            // Parsing behaves as in the VER check. A value of 0 or less can never match, so it
            // produces a message for every group and a false result.
            int i_temp = Convert.ToInt32(drawingnumber2Value);
            bool fHaveBase = false;

            if (_object.GetDrawingGroup(gkHandlesdrwGrp500) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkHandlesdrwGrp500);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkHandlesdrwGrp500, i);
                    // A positive number must match exactly; drawing numbers are compared as ints,
                    // so leading zeros in the input string make no difference.
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        // Ends the scan of this group at the first match.
                        i = iDrawings;
                    }
                }
            }
            // Reported when the first group had no match, even if a later group supplies one.
            if (!fHaveBase)
            {
                _object.OK("Alias HOR: No drawing present at " + drawingnumber2Value + " in group " + Convert.ToString(gkHandlesdrwGrp500));
            }
            //510
            if (_object.GetDrawingGroup(gkDrawerHandlesdrwGrp510) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkDrawerHandlesdrwGrp510);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkDrawerHandlesdrwGrp510, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            if (!fHaveBase)
            {
                // Only emitted if neither the first group nor the drawer group contained the
                // number.
                _object.OK("Alias HOR: No drawing present at " + drawingnumber2Value + " in group " + Convert.ToString(gkDrawerHandlesdrwGrp510));
            }
            if (_object.GetDrawingGroup(gkGlassDoorHandlesdrwGrp515) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkGlassDoorHandlesdrwGrp515);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkGlassDoorHandlesdrwGrp515, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            // Only emitted when all three scans failed.
            if (!fHaveBase)
            {
                _object.OK("Alias HOR: No drawing present at " + drawingnumber2Value + " in group " + Convert.ToString(gkGlassDoorHandlesdrwGrp515));
            }
            return fHaveBase;
        }//CheckforAliasHOR

        /// <summary>
        /// Knob variant of the same check, applied to drawingnumber3Value, the number that the
        /// CreateDrawingforKnobs methods use as their source and alias target. It uses the same
        /// groups, order and message rules as the two methods above.
        /// </summary>
        public static bool CheckforAliasKnobs(Catalogue _object, string drawingnumber3Value)
        {
            // A non-numeric value throws before any group is scanned, so no message is emitted in
            // that case.
            int i_temp = Convert.ToInt32(drawingnumber3Value);
            bool fHaveBase = false;

            if (_object.GetDrawingGroup(gkHandlesdrwGrp500) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkHandlesdrwGrp500);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkHandlesdrwGrp500, i);
                    // Match rule: a positive drawing number equal to the parsed value.
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        // Stops scanning this group once the number is found.
                        i = iDrawings;
                    }
                }
            }
            if (!fHaveBase)
            {
                _object.OK("Alias Knobs: No drawing present at " + drawingnumber3Value + " in group " + Convert.ToString(gkHandlesdrwGrp500));
            }
            //510
            if (_object.GetDrawingGroup(gkDrawerHandlesdrwGrp510) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkDrawerHandlesdrwGrp510);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkDrawerHandlesdrwGrp510, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            // False here means the number is in neither the first group nor the drawer group.
            if (!fHaveBase)
            {
                _object.OK("Alias Knobs: No drawing present at " + drawingnumber3Value + " in group " + Convert.ToString(gkDrawerHandlesdrwGrp510));
            }
            if (_object.GetDrawingGroup(gkGlassDoorHandlesdrwGrp515) != null)
            {
                int iDrawings = _object.CountDrawingsFromGroup(gkGlassDoorHandlesdrwGrp515);
                for (int i = 1; i <= iDrawings; i++)
                {
                    int iDrawingNum = _object.GetNthDrawingNumFromGroup(gkGlassDoorHandlesdrwGrp515, i);
                    if ((iDrawingNum > 0) && (iDrawingNum == i_temp))
                    {
                        fHaveBase = true;
                        i = iDrawings;
                    }
                }
            }
            if (!fHaveBase)
            {
                _object.OK("Alias Knobs: No drawing present at " + drawingnumber3Value + " in group " + Convert.ToString(gkGlassDoorHandlesdrwGrp515));
            }
            // True if any of the three groups holds the number.
            return fHaveBase;
        }//CheckforAliasKnobs

        /// <summary>
        /// Turns the drawing at drawingnumber3Value in gkHandlesdrwGrp500 into a knob drawing
        /// numbered drawingnumber4Value in the same group, with one alias surface pointing back to
        /// drawingnumber3Value. Always returns true. If the source lookup returns null, the
        /// renumbering is skipped, but a drawing already at the target number is still rebuilt. If
        /// neither lookup finds a drawing, nothing is changed.
        /// </summary>
        public static bool CreateDrawingforKnobsGrp500(Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {
            Drawing hhDraw;
            hhDraw = null;
            Drawing hhKnobsGrp500;
            hhKnobsGrp500 = null;

            // 1. All Handles Hole in Hole (500)
            hhDraw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            // Both numbers are parsed with Convert.ToInt32, so non-numeric input throws here or at
            // the second lookup instead of returning false.
            if (hhDraw != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhDraw;
                if (hhDrawNew != null)
                {
                    // The target number is set before RepladDrawing is called, so the lookup by
                    // drawingnumber4Value below can find this drawing.
                    hhDrawNew.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber4Value));

                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // Re-reads from the catalogue by the target number, so everything that follows works
            // on whatever drawing the catalogue holds at that number.
            hhKnobsGrp500 = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber4Value));
            if (hhKnobsGrp500 != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhKnobsGrp500;
                if (hhDrawNew != null)
                {
                    int i;
                    Distance dWidth = new Distance(0.0);
                    Distance dHeight = new Distance(0.0);
                    Distance dDepth = new Distance(0.0);
                    // Max dims are read first, before any surface is removed, and only width and
                    // height feed the point offsets below.
                    hhDrawNew.GetMaxDims(ref dWidth, ref dHeight, ref dDepth);
                    // Remove all existing surface and code-numbers
                    for (i = hhDrawNew.CountSurfaces(); i > 0; i--)
                    {
                        // Deleting from the highest index down keeps the remaining lower indices
                        // valid as each surface goes. A drawing with no surfaces skips the loop.
                        hhDrawNew.DeleteNthSurface(i);
                    }
                    string DrawingDescription = hhDrawNew.Description;
                    // Appends one of two suffixes chosen by fKnobColourCodeBoth to the current
                    // description. Running the method again on the same drawing appends the suffix
                    // a second time.
                    hhDrawNew.SetDescription(DrawingDescription + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

                    Surface hhGrp500;
                    hhGrp500 = null;
                    // *********************************************************
                    // Construct Handles Hole in Hole surface 1
                    // *********************************************************
                    hhGrp500 = hhDrawNew.GetNewSurface();

                    if (hhGrp500 != null)
                    {
                        // The single new surface is of alias type and refers to
                        // drawingnumber3Value in gkHandlesdrwGrp500.
                        hhGrp500.SetType(ESurfaceType.ESurface_Alias);
                        hhGrp500.SetFlipable(true, false, true);
                        hhGrp500.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

                        Distance pA = new Distance(0.0);
                        Distance pB = new Distance(0.0);
                        Distance pC = new Distance(0.0);
                        Distance pD = new Distance(0.0);
                        Distance pE = new Distance(0.0);
                        Distance pF = new Distance(0.0);
                        bool pG = false;
                        PointsList hhPointsListGrp500;
                        hhPointsListGrp500 = null;
                        hhPointsListGrp500 = hhGrp500.GetPointsList();
                        // Four placeholder points, all zero distances with the flag false, are
                        // added so the loop below can overwrite them by position 1 to 4.
                        hhPointsListGrp500.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp500.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp500.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp500.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        if (hhPointsListGrp500 != null)
                        {
                            // CountPoints sets the loop range. Any position beyond the fourth
                            // falls through every branch and is written back with the values just
                            // read.
                            int iPointCount = hhPointsListGrp500.CountPoints();
                            for (i = 1; i <= iPointCount; ++i)
                            {
                                // Reading the point fills pG, which is written back unchanged; the
                                // six distances are replaced by the branch for that position.
                                hhPointsListGrp500.GetNthPoint(i, ref pA, ref pB, ref pC, ref pD, ref pE, ref pF, ref pG);

                                // Example: width 40 and height 30 give dHandleWidth 20 and
                                // dHandleWidthNeg -20, then dHandleDepth 15 and dHandleDepthNeg
                                // -15. Both depth offsets are taken from dHeight.
                                Distance dHandleWidth = dWidth / 2.0;
                                Distance dHandleWidthNeg = dHandleWidth - dWidth;

                                Distance dHandleHeight = dHeight;

                                Distance dHandleDepth = dHeight / 2.0;
                                Distance dHandleDepthNeg = dHandleDepth - dHeight;

                                Distance dLength = new Distance(600.0);
                                Distance dUnitIncrement = new Distance(1.0);
                                Distance dSweep = new Distance(600.0);
                                // Called on every pass with the same 600, 1 and 600, so the
                                // surface ends with these max dims whatever the point count.
                                hhGrp500.SetMaxDims(dLength, dUnitIncrement, dSweep);

                                // With the example dims, the last three values of points 1 to 4
                                // become (-20,0,-15), (20,0,-15), (-20,30,-15) and (-20,0,15): one
                                // corner and one step from it along each axis. The first three
                                // values are 600, 0 and 600 for every point.
                                if (i == 1)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0.0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0.0); pF = dHandleDepthNeg;
                                }
                                else if (i == 2)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0.0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidth; pE = new Distance(0.0); pF = dHandleDepthNeg;
                                }
                                else if (i == 3)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0.0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = dHandleHeight; pF = dHandleDepthNeg;
                                }
                                else if (i == 4)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0.0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0.0); pF = dHandleDepth;
                                }

                                // Now write the above points back to this surface
                                hhPointsListGrp500.SetNthPoint(i, pA, pB, pC, pD, pE, pF, pG);
                            }
                        }
                    }
                    // Stores the rebuilt drawing. This runs whenever the target lookup succeeded,
                    // even if GetNewSurface returned null and no surface was added.
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // The result does not reflect whether either lookup found a drawing.
            return true;
        }//CreateDrawingforKnobsGrp500

        /// <summary>
        /// Same steps as the gkHandlesdrwGrp500 version, except that the source drawing is given
        /// the gkHandlesCIHdrwGrp505 group and fetched back from it. The alias still refers to
        /// drawingnumber3Value in gkHandlesdrwGrp500, and the point values are identical. Always
        /// returns true.
        /// </summary>
        public static bool CreateDrawingforKnobsGrp505(Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {
            Drawing hhDraw;
            hhDraw = null;
            Drawing hhKnobsGrp505;
            hhKnobsGrp505 = null;
            // 2. CIH (505)
            hhDraw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            if (hhDraw != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhDraw;
                if (hhDrawNew != null)
                {
                    // The group passed here differs from the group of the lookup above; the second
                    // lookup relies on the drawing now carrying gkHandlesCIHdrwGrp505 and the
                    // target number.
                    hhDrawNew.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber4Value));
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // If no drawing carries this group and number, the method returns true without
            // building a surface.
            hhKnobsGrp505 = _object.GetDrawing(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber4Value));
            if (hhKnobsGrp505 != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhKnobsGrp505;
                if (hhDrawNew != null)
                {
                    int i;
                    Distance dWidth = new Distance(0.0);
                    Distance dHeight = new Distance(0.0);
                    Distance dDepth = new Distance(0.0);
                    // Width and height are captured before the surfaces are removed and drive
                    // every offset below.
                    hhDrawNew.GetMaxDims(ref dWidth, ref dHeight, ref dDepth);
                    // Remove all existing surface and code-numbers
                    for (i = hhDrawNew.CountSurfaces(); i > 0; i--)
                    {
                        hhDrawNew.DeleteNthSurface(i);
                    }
                    string DrawingDescription = hhDrawNew.Description;
                    // Uses the same suffix pair as the gkHandlesdrwGrp500 version, chosen by
                    // fKnobColourCodeBoth.
                    hhDrawNew.SetDescription(DrawingDescription + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

                    Surface hhGrp505;
                    hhGrp505 = null;
                    // ********************************************
                    // Construct CIH Handles surface 1
                    // ********************************************
                    hhGrp505 = hhDrawNew.GetNewSurface();
                    if (hhGrp505 != null)
                    {
                        hhGrp505.SetType(ESurfaceType.ESurface_Alias);
                        hhGrp505.SetFlipable(true, false, true);
                        // The alias points at the handle group, not at gkHandlesCIHdrwGrp505 where
                        // this drawing now lives.
                        hhGrp505.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

                        Distance pA = new Distance(0.0);
                        Distance pB = new Distance(0.0);
                        Distance pC = new Distance(0.0);
                        Distance pD = new Distance(0.0);
                        Distance pE = new Distance(0.0);
                        Distance pF = new Distance(0.0);
                        bool pG = false;
                        PointsList hhPointsListGrp505;
                        hhPointsListGrp505 = null;
                        hhPointsListGrp505 = hhGrp505.GetPointsList();
                        // Four zeroed points are appended so that positions 1 to 4 exist for the
                        // loop to overwrite.
                        hhPointsListGrp505.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp505.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp505.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp505.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        if (hhPointsListGrp505 != null)
                        {
                            int iPointCount = hhPointsListGrp505.CountPoints();
                            for (i = 1; i <= iPointCount; ++i)
                            {
                                hhPointsListGrp505.GetNthPoint(i, ref pA, ref pB, ref pC, ref pD, ref pE, ref pF, ref pG);

                                // Half-width and half-height offsets, worked the same way as in
                                // the gkHandlesdrwGrp500 version: width 40 and height 30 give ±20
                                // and ±15.
                                Distance dHandleWidth = dWidth / 2.0;
                                Distance dHandleWidthNeg = dHandleWidth - dWidth;

                                Distance dHandleHeight = dHeight;

                                Distance dHandleDepth = dHeight / 2.0;
                                Distance dHandleDepthNeg = dHandleDepth - dHeight;

                                Distance dLength = new Distance(600.0);
                                Distance dUnitIncrement = new Distance(1.0);
                                Distance dSweep = new Distance(600.0);
                                // Max dims of 600, 1 and 600 are reapplied on each pass with
                                // unchanged values.
                                hhGrp505.SetMaxDims(dLength, dUnitIncrement, dSweep);

                                // Each branch keeps 600, 0 and 600 as the first three values and
                                // places the corner at (-w/2, 0, -h/2) with one step along each
                                // axis for points 2 to 4.
                                if (i == 1)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 2)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidth; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 3)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = dHandleHeight; pF = dHandleDepthNeg;
                                }
                                else if (i == 4)
                                {
                                    pA = new Distance(600.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepth;
                                }

                                // Now write the above points back to this surface
                                hhPointsListGrp505.SetNthPoint(i, pA, pB, pC, pD, pE, pF, pG);
                            }
                        }
                    }
                    // Stores the rebuilt drawing whenever the target lookup succeeded.
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            return true;
        }//CreateDrawingforKnobsGrp505
        /// <summary>
        /// Identical to the gkHandlesCIHdrwGrp505 version but targets gkHandlesCIHdrwGrp506. The
        /// only other difference is that the first value of every point is 300 instead of 600.
        /// Always returns true.
        /// </summary>
        public static bool CreateDrawingforKnobsGrp506(Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {
            Drawing hhDraw;
            hhDraw = null;
            Drawing hhKnobsGrp506;
            hhKnobsGrp506 = null;
            // 3. CIH (506)
            hhDraw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            if (hhDraw != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhDraw;
                if (hhDrawNew != null)
                {
                    // Gives the source drawing the gkHandlesCIHdrwGrp506 group and the target
                    // number before storing it, so the next lookup can find it.
                    hhDrawNew.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber4Value));
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // A null result skips all rebuilding and leaves the catalogue as changed by the
            // renumbering step only.
            hhKnobsGrp506 = _object.GetDrawing(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber4Value));
            if (hhKnobsGrp506 != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhKnobsGrp506;
                if (hhDrawNew != null)
                {
                    int i;
                    Distance dWidth = new Distance(0.0);
                    Distance dHeight = new Distance(0.0);
                    Distance dDepth = new Distance(0.0);
                    hhDrawNew.GetMaxDims(ref dWidth, ref dHeight, ref dDepth);
                    // Remove all existing surface and code-numbers
                    for (i = hhDrawNew.CountSurfaces(); i > 0; i--)
                    {
                        // Surfaces are removed from the last index down to 1, so each index stays
                        // valid as earlier ones shift.
                        hhDrawNew.DeleteNthSurface(i);
                    }
                    string DrawingDescription = hhDrawNew.Description;
                    // Adds the same suffix choice as the other handle-group knobs.
                    hhDrawNew.SetDescription(DrawingDescription + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

                    Surface hhGrp506;
                    hhGrp506 = null;
                    // ********************************************
                    // Construct CIH Handles surface 1
                    // ********************************************
                    hhGrp506 = hhDrawNew.GetNewSurface();
                    if (hhGrp506 != null)
                    {
                        hhGrp506.SetType(ESurfaceType.ESurface_Alias);
                        hhGrp506.SetFlipable(true, false, true);
                        // The alias reference stays on gkHandlesdrwGrp500 at drawingnumber3Value.
                        hhGrp506.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

                        Distance pA = new Distance(0.0);
                        Distance pB = new Distance(0.0);
                        Distance pC = new Distance(0.0);
                        Distance pD = new Distance(0.0);
                        Distance pE = new Distance(0.0);
                        Distance pF = new Distance(0.0);
                        bool pG = false;
                        PointsList hhPointsListGrp506;
                        hhPointsListGrp506 = null;
                        hhPointsListGrp506 = hhGrp506.GetPointsList();
                        // These zero points exist only to be overwritten by position in the loop
                        // below.
                        hhPointsListGrp506.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp506.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp506.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp506.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        if (hhPointsListGrp506 != null)
                        {
                            int iPointCount = hhPointsListGrp506.CountPoints();
                            for (i = 1; i <= iPointCount; ++i)
                            {
                                hhPointsListGrp506.GetNthPoint(i, ref pA, ref pB, ref pC, ref pD, ref pE, ref pF, ref pG);

                                // Offsets come from the dims read before surface deletion: half
                                // the width either side, and half the height either side for
                                // depth.
                                Distance dHandleWidth = dWidth / 2.0;
                                Distance dHandleWidthNeg = dHandleWidth - dWidth;

                                Distance dHandleHeight = dHeight;

                                Distance dHandleDepth = dHeight / 2.0;
                                Distance dHandleDepthNeg = dHandleDepth - dHeight;

                                Distance dLength = new Distance(600.0);
                                Distance dUnitIncrement = new Distance(1.0);
                                Distance dSweep = new Distance(600.0);
                                // Max dims stay at 600, 1 and 600 here, while the point values
                                // below use 300 as their first value.
                                hhGrp506.SetMaxDims(dLength, dUnitIncrement, dSweep);

                                // Example with width 40 and height 30: point 1 becomes (300, 0,
                                // 600, -20, 0, -15) and point 2 becomes (300, 0, 600, 20, 0, -15).
                                if (i == 1)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 2)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidth; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 3)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = dHandleHeight; pF = dHandleDepthNeg;
                                }
                                else if (i == 4)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(600.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepth;
                                }

                                // Now write the above points back to this surface
                                hhPointsListGrp506.SetNthPoint(i, pA, pB, pC, pD, pE, pF, pG);
                            }
                        }
                    }
                    // Stores the drawing even when no surface could be created.
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            return true;
        }//CreateDrawingforKnobsGrp506
        /// <summary>
        /// Drawer variant. Source and target both sit in gkDrawerHandlesdrwGrp510, and the alias
        /// points at drawingnumber3Value in that same group. The suffix comes from gkDrh1 or
        /// gkDrh2, and the first three point values and the sweep differ from the handle-group
        /// versions. Always returns true.
        /// </summary>
        public static bool CreateDrawingforKnobsGrp510(Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {
            Drawing hhDraw;
            hhDraw = null;
            Drawing hhKnobsGrp510;
            hhKnobsGrp510 = null;
            // 4. Drawer Handles (510)
            hhDraw = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
            if (hhDraw != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhDraw;
                if (hhDrawNew != null)
                {
                    // Keeps the group and changes only the number, so the drawing is looked up
                    // below at drawingnumber4Value in the drawer group.
                    hhDrawNew.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber4Value));
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // Fetched by the target number. A null result returns true with no surface built.
            hhKnobsGrp510 = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber4Value));
            if (hhKnobsGrp510 != null)
            {
                Drawing hhDrawNew;
                hhDrawNew = null;
                hhDrawNew = hhKnobsGrp510;
                if (hhDrawNew != null)
                {
                    int i;
                    Distance dWidth = new Distance(0.0);
                    Distance dHeight = new Distance(0.0);
                    Distance dDepth = new Distance(0.0);
                    // Only width and height feed the offsets; the depth value read here is not
                    // used in the point values.
                    hhDrawNew.GetMaxDims(ref dWidth, ref dHeight, ref dDepth);
                    // Remove all existing surface and code-numbers
                    for (i = hhDrawNew.CountSurfaces(); i > 0; i--)
                    {
                        // Deleting from the top index down keeps lower indices valid throughout
                        // the loop.
                        hhDrawNew.DeleteNthSurface(i);
                    }
                    string DrawingDescription = hhDrawNew.Description;
                    // The drawer group uses its own suffix pair, gkDrh1 and gkDrh2, instead of
                    // gkHan1 and gkHan2.
                    hhDrawNew.SetDescription(DrawingDescription + (fKnobColourCodeBoth ? gkDrh2 : gkDrh1));

                    Surface hhGrp510;
                    hhGrp510 = null;

                    // *********************************************************
                    // Construct Drawer Handles surface 1
                    // *********************************************************
                    hhGrp510 = hhDrawNew.GetNewSurface();

                    if (hhGrp510 != null)
                    {
                        hhGrp510.SetType(ESurfaceType.ESurface_Alias);
                        hhGrp510.SetFlipable(true, false, true);
                        // The alias refers to the drawer group itself at drawingnumber3Value.
                        hhGrp510.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));

                        Distance pA = new Distance(0.0);
                        Distance pB = new Distance(0.0);
                        Distance pC = new Distance(0.0);
                        Distance pD = new Distance(0.0);
                        Distance pE = new Distance(0.0);
                        Distance pF = new Distance(0.0);
                        bool pG = false;

                        PointsList hhPointsListGrp510;
                        hhPointsListGrp510 = null;
                        hhPointsListGrp510 = hhGrp510.GetPointsList();

                        // Four zeroed points are created first so positions 1 to 4 can be
                        // overwritten in place.
                        hhPointsListGrp510.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp510.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp510.AddPoint(pA, pB, pC, pD, pE, pF, pG);
                        hhPointsListGrp510.AddPoint(pA, pB, pC, pD, pE, pF, pG);

                        if (hhPointsListGrp510 != null)
                        {
                            int iPointCount = hhPointsListGrp510.CountPoints();
                            for (i = 1; i <= iPointCount; ++i)
                            {
                                hhPointsListGrp510.GetNthPoint(i, ref pA, ref pB, ref pC, ref pD, ref pE, ref pF, ref pG);


                                // Width 40 and height 30 again give ±20 across and ±15 for depth.
                                Distance dHandleWidth = dWidth / 2.0;
                                Distance dHandleWidthNeg = dHandleWidth - dWidth;

                                Distance dHandleHeight = dHeight;

                                Distance dHandleDepth = dHeight / 2.0;
                                Distance dHandleDepthNeg = dHandleDepth - dHeight;

                                Distance dLength = new Distance(600.0);
                                Distance dUnitIncrement = new Distance(1.0);
                                // The sweep here is 1.0 instead of 600, paired with length 600 and
                                // unit increment 1.
                                Distance dSweep = new Distance(1.0);
                                hhGrp510.SetMaxDims(dLength, dUnitIncrement, dSweep);

                                // The first three values are (300, 0, 0) for points 1 and 2, (300,
                                // 1, 0) for point 3 and (300, 0, 1) for point 4. The last three
                                // follow the same corner-plus-axis-step pattern as the other
                                // groups.
                                if (i == 1)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 2)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(0);
                                    pD = dHandleWidth; pE = new Distance(0); pF = dHandleDepthNeg;
                                }
                                else if (i == 3)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(1.0);
                                    pC = new Distance(0);
                                    pD = dHandleWidthNeg; pE = dHandleHeight; pF = dHandleDepthNeg;
                                }
                                else if (i == 4)
                                {
                                    pA = new Distance(300.0);
                                    pB = new Distance(0);
                                    pC = new Distance(1.0);
                                    pD = dHandleWidthNeg; pE = new Distance(0); pF = dHandleDepth;
                                }

                                // Now write the above points back to this surface
                                hhPointsListGrp510.SetNthPoint(i, pA, pB, pC, pD, pE, pF, pG);
                            }
                        }
                    }
                    // Stores the rebuilt drawer drawing whenever the target lookup succeeded.
                    _object.RepladDrawing(hhDrawNew);
                }
            }
            // Returns true in every case, like the other knob builders.
            return true;
        }//CreateDrawingforKnobsGrp510

    }//AutoHandleCreation
}//namespace Zensania.Fusion.Scripting
