/*
 * Turns a catalogue drawing into one whose only added content is an alias surface that refers back
 * to where that drawing was read from. Each method reads a drawing by group constant and numeric
 * string, gives that same object a new number, and records its original extents. It then deletes
 * its surfaces, appends a colour-code suffix to its description and adds one alias surface
 * pointing at the source group and number. That surface gets four points whose offsets come from
 * the recorded extents, and the drawing's maximum dimensions are reset to fixed constants. The
 * methods differ only in groups, flag and suffix constants and fixed coordinates; each returns
 * true unless an exception is thrown.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        #region VerSurfStuffGrp515
        /// <summary>
        /// Reads the drawing numbered drawingnumber2Value in group gkGlassDoorHandlesdrwGrp515,
        /// gives it the number drawingnumber12Value in the same group, and rebuilds it around one
        /// alias surface that refers back to drawingnumber2Value. Returns true on every path that
        /// does not throw, including when no drawing is found, so the result does not tell the
        /// caller whether anything was changed.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersHORGrp515(Catalogue _object, string drawingnumber12Value, string drawingnumber2Value)
        {


            Drawing drawingObject = null;

            // Convert.ToInt32 turns a null string into 0 and throws FormatException or
            // OverflowException for text that is not a valid Int32, so a bad number stops the
            // method before the catalogue is touched.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));
            // With no drawing at that number nothing is edited and control falls through to return
            // true.
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                // Drawing is a reference type, since it is assigned and compared with null, so
                // drawingNew and drawingObject are the same object; every edit made through
                // drawingNew changes the drawing that was just fetched and renumbered.
                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // Renumbering comes before any content change, while the alias set up below
                    // still uses the old number drawingnumber2Value.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber12Value));

                    // First of two RepladDrawing calls: this one receives the renumbered drawing
                    // before its surfaces and dimensions change, and the call at the end receives
                    // it again after all edits.
                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // The extents must be read here, before the surfaces are deleted and before
                    // SetMaxDims writes 600, 1, 600 below; every point offset is derived from
                    // these original values, so reading them later would yield offsets based on
                    // the new dimensions instead.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Surfaces are deleted from the highest 1-based index down to 1, so removing
                    // one cannot shift the index of a surface still waiting to be deleted; with no
                    // surfaces the loop body never runs.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;
                    // Appends gkGlh2 when the static flag fHorColourCodeBoth is set and gkGlh1
                    // otherwise, keeping the existing description as the prefix.
                    drawingNew.SetDescription(des + (fHorColourCodeBoth ? AutoHandleCreation.gkGlh2 : AutoHandleCreation.gkGlh1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        // The new surface is made an alias surface, whose target drawing is given
                        // by the group and number set two lines below.
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // The alias target is the source number drawingnumber2Value, not the new
                        // number given to this drawing above.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Four zero points with advFilters false are added as slots 1 to 4 for the
                        // loop below to overwrite; the real coordinates are written by
                        // SetNthPoint.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            // Points are walked with 1-based indexes from 1 to CountPoints; only
                            // indexes 1 to 4 get new values, and any further point would be
                            // written back exactly as it was read.
                            int count = plist.CountPoints();
                            int i = 1;
                            for (i = 1; i <= count; i++)
                            {

                                // GetNthPoint fills all seven ref variables; the coordinates are
                                // replaced below for points 1 to 4, but advFilters is passed back
                                // to SetNthPoint as read.
                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Sets the drawing's maximum dimensions to 600 by 1 by 600; this
                                // repeats with the same constants on each pass and only happens
                                // when the list has at least one point, and it does not change the
                                // offsets below, which use maxx, maxy and maxz read earlier.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                // Offsets centre the points on the original extents. Example with
                                // maxx 400, maxy 20, maxz 100, taking the Distance operators as
                                // ordinary arithmetic: ymid and ymididx are 200, yedge is 200 -
                                // 400 = -200, zpos is 20 and zedge is 50 - 100 = -50.
                                Distance ymid = maxx / 2;
                                Distance ymididx = ymid;
                                Distance yedge = ymid - maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz / 2 - maxz;
                                // All four points get x 600, y 0, z 600 and differ only in s1, s2,
                                // s3. Point 1 is (yedge, 0, zedge) and points 2, 3 and 4 each
                                // change exactly one of those three: with the example numbers they
                                // are (-200, 0, -50), then (200, 0, -50), (-200, 20, -50) and
                                // (-200, 0, 50).
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = zpos;
                                    s3 = zedge;
                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = maxz / 2;
                                }
                                // Writes the point back at the index it was read from, so the list
                                // keeps its length and order.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Second RepladDrawing call, made after the description, surface and point
                    // edits; it sits inside only the drawing null check, so it runs whether or not
                    // GetNewSurface returned a surface.
                    _object.RepladDrawing(drawingNew);
                }
            }


            return true;
        }

        #endregion

        #region VerSurfStuff
        /// <summary>
        /// Does the same work as CreateDrawingforTwoHandlesforDrawersHORGrp515, but the lookup, the
        /// new number and the alias all use group gkHandlesdrwGrp500, the source number is
        /// drawingnumber1Value, the new number is drawingnumber13Value, and the suffix is chosen by
        /// fVerColourCodeBoth.
        /// </summary>
        public static bool CreateDrawingforVERDPulloutsGrp500(Catalogue _object, string drawingnumber13Value, string drawingnumber1Value)
        {


            Drawing drawingObject = null;

            // A null drawingnumber1Value becomes 0 through Convert.ToInt32, while non-numeric text
            // throws before anything is changed.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                // Same object as drawingObject, so the renumbering below applies to the drawing
                // that every later step edits.
                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // Old and new numbers are both in gkHandlesdrwGrp500 here, whereas the Grp505
                    // and Grp506 methods put the new number in a different group.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber13Value));

                    // Receives the renumbered drawing now and again at the end once its contents
                    // have been rebuilt.
                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // Read before the surfaces are deleted and before SetMaxDims overwrites them,
                    // so the offsets reflect the source drawing's own size.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Descending 1-based deletion keeps each remaining index valid while surfaces
                    // are removed.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;
                    // Chooses gkHan2 when fVerColourCodeBoth is set and gkHan1 otherwise.
                    drawingNew.SetDescription(des + (fVerColourCodeBoth ? AutoHandleCreation.gkHan2 : AutoHandleCreation.gkHan1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // Alias target is the source number, not the number just assigned.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Placeholder points only; their zero values are all replaced for indexes
                        // 1 to 4 in the loop below.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            // Indexes run from 1 to CountPoints inclusive, matching the 1-based
                            // GetNthPoint and SetNthPoint.
                            int count = plist.CountPoints();
                            int i = 1;
                            for (i = 1; i <= count; i++)
                            {

                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Same fixed 600 by 1 by 600 maximum dimensions on every pass; the
                                // offsets below still use the earlier maxx, maxy and maxz.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                // Example with maxx 500, maxy 30, maxz 80: ymid and ymididx are
                                // 250, yedge is -250, zpos is 30 and zedge is 40 - 80 = -40, so
                                // the points get (s1, s2, s3) of (-250, 0, -40), (250, 0, -40),
                                // (-250, 30, -40) and (-250, 0, 40), each with x 600, y 0, z 600.
                                Distance ymid = maxx / 2;
                                Distance ymididx = ymid;
                                Distance yedge = ymid - maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz / 2 - maxz;
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = zpos;
                                    s3 = zedge;
                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = maxz / 2;
                                }
                                // Stored back at index i, keeping the advFilters value read for
                                // that point.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Second RepladDrawing call, after the surface and description edits.
                    _object.RepladDrawing(drawingNew);
                }
            }


            return true;
        }

        #endregion

        #region VerSurfStuffGrp505
        /// <summary>
        /// Reads the source in gkHandlesdrwGrp500 and aliases back there, but gives the fetched
        /// drawing its new number in gkHandlesCIHdrwGrp505, so the renumbered drawing leaves the
        /// source group. Its offsets are computed with different variable names from the Grp500
        /// method but come out to the same numbers.
        /// </summary>
        public static bool CreateDrawingforVERDPulloutsGrp505(Catalogue _object, string drawingnumber13Value, string drawingnumber1Value)
        {


            Drawing drawingObject = null;

            // Lookup is in gkHandlesdrwGrp500 even though the drawing is renumbered into
            // gkHandlesCIHdrwGrp505 below.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // Target group differs from the lookup group, so both the group and the number
                    // of the fetched drawing change.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber13Value));

                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // Original extents, needed for the offsets before deletion and before
                    // SetMaxDims.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Surfaces are removed from the last 1-based index down to the first.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;
                    // Suffix gkHan2 when fVerColourCodeBoth is set, gkHan1 otherwise.
                    drawingNew.SetDescription(des + (fVerColourCodeBoth? AutoHandleCreation.gkHan2: AutoHandleCreation.gkHan1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // Alias points to group gkHandlesdrwGrp500 and the source number, not to
                        // the new group gkHandlesCIHdrwGrp505.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Four zero points give the loop slots 1 to 4 to fill.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            int count = plist.CountPoints();
                            int i = 1;
                            // Only indexes 1 to 4 get new values; any further point is written
                            // back as read.
                            for (i = 1; i <= count; i++)
                            {

                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Fixed maximum dimensions 600 by 1 by 600, set on each pass with
                                // the same values.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                Distance ymid = maxx / 2;
                                // Here ymididx is the negative half width (ymid - maxx), taking
                                // the part yedge plays in the Grp500 method, while zedge is the
                                // positive half depth and zpose the negative one. Example with
                                // maxx 400, maxy 20, maxz 100: ymid 200, ymididx -200, zpos 20,
                                // zedge 50, zpose -50.
                                Distance ymididx = ymid- maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz/2;
                                Distance zpose = zedge - maxz;
                                // Point 1 is (ymididx, 0, zpose), and points 2, 3 and 4 replace s1
                                // with ymid, s2 with zpos and s3 with zedge in turn; with the
                                // example that is (-200, 0, -50), (200, 0, -50), (-200, 20, -50)
                                // and (-200, 0, 50), all at x 600, y 0, z 600.
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymid;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = zpos;
                                    s3 = zpose;
                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                // Point written back at its own index.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Second RepladDrawing call with the rebuilt drawing.
                    _object.RepladDrawing(drawingNew);
                }
            }


            return true;
        }

        #endregion


        #region VerSurfStuffGrp506
        /// <summary>
        /// Same as CreateDrawingforVERDPulloutsGrp505 except that the drawing is renumbered into
        /// gkHandlesCIHdrwGrp506 and all four points get x 300 instead of 600; s1, s2 and s3 follow
        /// the same pattern.
        /// </summary>
        public static bool CreateDrawingforVERDPulloutsGrp506(Catalogue _object, string drawingnumber13Value, string drawingnumber1Value)
        {


            Drawing drawingObject = null;

            // Source lookup in gkHandlesdrwGrp500; null text becomes number 0 and non-numeric text
            // throws here.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // New number goes into gkHandlesCIHdrwGrp506 while the alias below still
                    // targets gkHandlesdrwGrp500.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber13Value));

                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // Must precede the surface deletion and SetMaxDims so the offsets use the
                    // source drawing's original extents.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Highest index first, so deletions do not disturb the indexes still to be
                    // removed.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;
                    // Appends gkHan2 or gkHan1 depending on fVerColourCodeBoth.
                    drawingNew.SetDescription(des + (fVerColourCodeBoth? AutoHandleCreation.gkHan2: AutoHandleCreation.gkHan1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // Alias target is the source group and number.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Placeholder points overwritten in the loop.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            int count = plist.CountPoints();
                            int i = 1;
                            // 1-based walk over the points; indexes past 4 would be written back
                            // unchanged.
                            for (i = 1; i <= count; i++)
                            {

                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Resets the maximum dimensions to 600 by 1 by 600, independent of
                                // the offsets computed next.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                // Example with maxx 600, maxy 25, maxz 60: ymid 300, yedge -300,
                                // zpos 25, zedge 30, zpose -30.
                                Distance ymid = maxx / 2;
                                Distance yedge = ymid - maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz / 2;
                                Distance zpose = zedge - maxz;
                                // Points get x 300, y 0, z 600 and (s1, s2, s3) of (yedge, 0,
                                // zpose), (ymid, 0, zpose), (yedge, zpos, zpose) and (yedge, 0,
                                // zedge); with the example that is (-300, 0, -30), (300, 0, -30),
                                // (-300, 25, -30) and (-300, 0, 30).
                                if (i == 1)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymid;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = zpos;
                                    s3 = zpose;
                                }
                                else if (i == 4)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                // Written back at index i with the advFilters value read for it.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Second RepladDrawing call after all edits.
                    _object.RepladDrawing(drawingNew);
                }
            }


            return true;
        }

        #endregion


        #region VerSurfStuffGrp510
        /// <summary>
        /// Uses gkDrawerHandlesdrwGrp510 for the lookup, the new number and the alias. Its points
        /// use x 300 held in xhand and y 0 held in yhand, except point 3, whose y is 1.
        /// </summary>
        public static bool CreateDrawingforVERDPulloutsGrp510(Catalogue _object, string drawingnumber13Value, string drawingnumber1Value)
        {


            Drawing drawingObject = null;

            // Source lookup; Convert.ToInt32 gives 0 for null and throws for non-numeric text.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber1Value));
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // Renumbered within the same group it was read from.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber13Value));

                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // Original extents, read before deletion and before SetMaxDims.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Reverse-order deletion keeps the remaining 1-based indexes valid.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;

                    // Appends gkHan2 when fVerColourCodeBoth is set, otherwise gkHan1.
                    drawingNew.SetDescription(des + (fVerColourCodeBoth ? AutoHandleCreation.gkHan2: AutoHandleCreation.gkHan1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // Alias refers back to the source number in the same group.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber1Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Four zero placeholder points for the loop to fill.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            int count = plist.CountPoints();
                            int i = 1;
                            // Points 1 to 4 get new values; any later point is written back as
                            // read.
                            for (i = 1; i <= count; i++)
                            {

                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Fixed maximum dimensions 600 by 1 by 600, repeated on every
                                // pass.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                // Example with maxx 400, maxy 20, maxz 100: ymid 200, yedge -200,
                                // zpos 20, zedge 50, zpose -50.
                                Distance ymid = maxx / 2;
                                Distance yedge = ymid - maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz / 2;
                                Distance zpose = zedge - maxz;
                                // xhand and yhand hold the x and y shared by the points; changing
                                // them moves every point, except that point 3 sets its own y.
                                Distance xhand = new Distance(300.0);
                                Distance yhand = new Distance(0.0);
                                // Points 1, 2 and 4 are (yedge, 0, zpose), (ymid, 0, zpose) and
                                // (yedge, 0, zedge) in s1, s2, s3; with the example that is (-200,
                                // 0, -50), (200, 0, -50) and (-200, 0, 50), all with x 300, y 0, z
                                // 600.
                                if (i == 1)
                                {
                                    x = xhand;
                                    y = yhand;
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 2)
                                {
                                    x = xhand;
                                    y = yhand;
                                    z = new Distance(600.0);
                                    s1 = ymid;
                                    s2 = new Distance(0.0);
                                    s3 = zpose;
                                }
                                else if (i == 3)
                                {
                                    x = xhand;
                                    // Point 3 is the only point in these methods with y other than
                                    // 0; it also takes zpos as s2, so it differs from point 1 in
                                    // both y and s2, giving (-200, 20, -50) with the example.
                                    y = new Distance(1.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = zpos;
                                    s3 = zpose;
                                }
                                else if (i == 4)
                                {
                                    x = xhand;
                                    y = yhand;
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                // Written back at the same index.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Second RepladDrawing call with the rebuilt drawing.
                    _object.RepladDrawing(drawingNew);
                }
            }


            return true;
        }

        #endregion

        #region VerSurfStuffGrp515
        /// <summary>
        /// Same lookup group, alias group, suffix constants and point values as
        /// CreateDrawingforTwoHandlesforDrawersHORGrp515, except that the suffix choice reads
        /// fVerColourCodeBoth instead of fHorColourCodeBoth, and the numbers come from
        /// drawingnumber1Value and drawingnumber13Value.
        /// </summary>
        public static bool CreateDrawingforVERDPulloutsGrp515(Catalogue _object, string drawingnumber13Value, string drawingnumber1Value)
        {


            Drawing drawingObject = null;

            // Source lookup in gkGlassDoorHandlesdrwGrp515; null text becomes 0 and invalid text
            // throws.
            drawingObject = _object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
            if (drawingObject != null)
            {

                Drawing drawingNew = null;

                drawingNew = drawingObject;
                if (drawingObject != null)
                {

                    // Renumbered within gkGlassDoorHandlesdrwGrp515.
                    drawingObject.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber13Value));

                    _object.RepladDrawing(drawingNew);

                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);

                    // Extents captured before deletion and before the fixed dimensions are set.
                    drawingNew.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Deleting from the top index down keeps lower indexes unchanged.
                    for (int i = drawingNew.CountSurfaces(); 0 < i; i--)
                    {
                        drawingNew.DeleteNthSurface(i);
                    }
                    string des = drawingNew.Description;

                    // Suffix gkGlh2 when fVerColourCodeBoth is set, gkGlh1 otherwise.
                    drawingNew.SetDescription(des + (fVerColourCodeBoth ? AutoHandleCreation.gkGlh2 : AutoHandleCreation.gkGlh1));


                    Surface surfaceNew = null;

                    surfaceNew = drawingNew.GetNewSurface();
                    if (surfaceNew != null)
                    {
                        surfaceNew.SetType(ESurfaceType.ESurface_Alias);
                        surfaceNew.SetFlipable(true, false, true);
                        // Alias targets the source number drawingnumber1Value.
                        surfaceNew.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));


                        PointsList plist = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance s1 = new Distance(0.0);
                        Distance s2 = new Distance(0.0);
                        Distance s3 = new Distance(0.0);
                        bool advFilters = false;
                        plist = surfaceNew.GetPointsList();
                        // Placeholders, replaced for indexes 1 to 4 below.
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);
                        plist.AddPoint(x, y, z, s1, s2, s3, advFilters);


                        if (plist != null)
                        {
                            int count = plist.CountPoints();
                            int i = 1;
                            // 1-based loop over every point in the list.
                            for (i = 1; i <= count; i++)
                            {

                                plist.GetNthPoint(i, ref x, ref y, ref z, ref s1, ref s2, ref s3, ref advFilters);

                                Distance maxxn = new Distance(600.0);
                                Distance maxyn = new Distance(1.0);
                                Distance maxzn = new Distance(600.0);
                                // Maximum dimensions reset to 600 by 1 by 600 on each pass.
                                drawingNew.SetMaxDims(maxxn, maxyn, maxzn);

                                // Example with maxx 300, maxy 10, maxz 40: ymid and ymididx 150,
                                // yedge -150, zpos 10, zedge 20 - 40 = -20.
                                Distance ymid = maxx / 2;
                                Distance ymididx = ymid;
                                Distance yedge = ymid - maxx;
                                Distance zpos = maxy;
                                Distance zedge = maxz / 2 - maxz;
                                // Points at x 600, y 0, z 600 get (s1, s2, s3) of (-150, 0, -20),
                                // (150, 0, -20), (-150, 10, -20) and (-150, 0, 20) with the
                                // example; point 4 uses maxz / 2 directly as its positive s3.
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = ymididx;
                                    s2 = new Distance(0.0);
                                    s3 = zedge;
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = zpos;
                                    s3 = zedge;
                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    s1 = yedge;
                                    s2 = new Distance(0.0);
                                    s3 = maxz / 2;
                                }
                                // Point stored back at index i.
                                plist.SetNthPoint(i, x, y, z, s1, s2, s3, advFilters);

                            }

                        }

                    }
                    // Final RepladDrawing call after the rebuild.
                    _object.RepladDrawing(drawingNew);
                }
            }


            // Returned whether or not a drawing was found.
            return true;
        }

        #endregion

    }
}
