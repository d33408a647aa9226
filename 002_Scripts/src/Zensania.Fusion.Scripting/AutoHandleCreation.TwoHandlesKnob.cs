/*
 * Turns an existing knob handle drawing in a catalogue into a new drawing made of alias surfaces
 * that point back at the number it was found under. Each method runs the same steps. It looks the
 * source drawing up by group and drawingnumber3Value, renumbers that same object and passes it to
 * RepladDrawing. It then captures the drawing's max dims, deletes its surfaces and extends its
 * description. Next it adds one or two alias surfaces with four points each, whose offsets come
 * from the captured half width, half height and depth, and it calls RepladDrawing again. The
 * variants differ in group constants, description suffix, surface count and the fixed x, z and
 * max-dimension values; all read the shared flag fKnobColourCodeBoth and return true unless
 * parsing or a catalogue call throws.
 */
using Fusion.Scripting;
using System;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Renumbers the drawing found under drawingnumber3Value in gkDrawerHandlesdrwGrp510 to
        /// drawingnumber11Value in the same group and gives it two alias surfaces, both targeting
        /// drawingnumber3Value, one with x 150 on every point and one with x 450. The method
        /// returns true whether or not the source drawing exists. A string that Convert.ToInt32
        /// cannot parse throws a FormatException before anything is changed, and a null string
        /// parses as 0.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp510Knob(Catalogue _object, string drawingnumber11Value, string drawingnumber3Value)
        {
            Drawing drawH = null;
            // drawingnumber3Value is the lookup key here and is parsed again later as the alias
            // target for both surfaces, so the two uses always agree. If the lookup returns null,
            // nothing else runs and the method still returns true, so callers cannot tell a
            // missing drawing from a built one.
            drawH = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
            if (drawH != null)
            {
                Drawing nH = null;
                // nH and drawH are the same object, not a copy, so the renumbering through drawH
                // and every later change through nH act on one drawing.
                nH = drawH;
                if (drawH != null)
                {
                    // The group stays gkDrawerHandlesdrwGrp510; only the number changes, from the
                    // looked-up value to drawingnumber11Value. This happens before any surface or
                    // description is touched.
                    drawH.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber11Value));
                    // RepladDrawing is called twice: here, right after the renumber while the
                    // original surfaces are still present, and again at the end once the alias
                    // surfaces are built.
                    _object.RepladDrawing(nH);
                    Distance width = new Distance(0.0);
                    Distance depth = new Distance(0.0);
                    Distance height = new Distance(0.0);
                    // The source extents are copied into locals before the surfaces are deleted
                    // and before SetMaxDims below sets 600 by 1 by 1. Every offset on both
                    // surfaces is derived from these three captured values, so moving this call
                    // after SetMaxDims would base the offsets on 600, 1 and 1 instead of the
                    // source size.
                    nH.GetMaxDims(ref width, ref depth, ref height);
                    // Surface indices are 1-based and deletion runs from the highest down, so each
                    // delete leaves the lower indices where they were; with three surfaces the
                    // calls are DeleteNthSurface(3), (2), then (1), and with none the loop body
                    // never runs.
                    for (int i3 = nH.CountSurfaces(); 0 < i3; i3--)
                    {
                        nH.DeleteNthSurface(i3);
                    }
                    // For this group the description becomes "2 " in front of the old text,
                    // followed by gkDrh2 when fKnobColourCodeBoth is true and gkDrh1 otherwise.
                    // The other methods in this class add only the suffix.
                    var ccode = nH.Description;
                    nH.SetDescription("2 " + ccode + ((fKnobColourCodeBoth == true) ? gkDrh2 : gkDrh1));
                    Surface newSurface3 = null;
                    // When GetNewSurface returns null, this first surface is skipped and the code
                    // goes on to the second surface.
                    newSurface3 = nH.GetNewSurface();
                    if (newSurface3 != null)
                    {
                        // The surface is made an alias whose target is the source group and
                        // drawingnumber3Value. The renumbered drawing therefore refers to the
                        // number it was looked up under. The same flip flags are used on every
                        // surface in this class.
                        newSurface3.SetType(ESurfaceType.ESurface_Alias);
                        newSurface3.SetFlipable(true, false, true);
                        newSurface3.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsLis3 = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance xoff = new Distance(0.0);
                        Distance yoff = new Distance(0.0);
                        Distance zoff = new Distance(0.0);
                        bool cut = false;
                        pointsLis3 = newSurface3.GetPointsList();
                        // Four zero points are added first so the loop below can address points 1
                        // to 4 through GetNthPoint and SetNthPoint; the loop then overwrites each
                        // of them.
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);

                        if (pointsLis3 != null)
                        {
                            // The loop runs to whatever CountPoints reports. Any point past the
                            // fourth matches no branch, so it is written back with the values
                            // GetNthPoint just read.
                            var count = pointsLis3.CountPoints();
                            for (int i = 1; i <= count; i++)
                            {
                                // For points 1 to 4 the values read here are replaced, because
                                // every branch assigns all six distances. Only cut, which no
                                // branch changes, passes through unchanged to SetNthPoint.
                                pointsLis3.GetNthPoint(i, ref x, ref y, ref z, ref xoff, ref yoff, ref zoff, ref cut);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                Distance zv = new Distance(1.0);
                                // SetMaxDims gets the same 600 by 1 by 1 on every pass, so the
                                // effect equals setting it once. width, depth and height were
                                // captured earlier and do not change.
                                nH.SetMaxDims(xv, yv, zv);
                                // lDrg is +width/2 and lDrGlen is width/2 - width = -width/2;
                                // lDrGhei is +height/2, lDrGhea is -height/2, and lDrGdep is the
                                // full depth. With width 40, depth 30 and height 20 these come to
                                // 20, -20, 10, -10 and 30.
                                Distance lDrg = width / 2;
                                Distance lDrGlen = lDrg - width;
                                Distance lDrGdep = depth;
                                Distance lDrGhei = height / 2 ;
                                Distance lDrGhea = lDrGhei - height;

                                // Point 1 sits at offset (-width/2, 0, -height/2), and each later
                                // point differs from it on one axis only. Point 2 moves x to
                                // +width/2, point 3 sets y to 1 and the y offset to depth, and
                                // point 4 sets z to 1 and the z offset to +height/2. With the
                                // example sizes the offsets are (-20,0,-10), (20,0,-10),
                                // (-20,30,-10) and (-20,0,10); x stays 150 on all four.
                                if (i == 1)
                                {
                                    x = new Distance(150.0);
                                    y = new Distance(0.0);
                                    z = new Distance(0.0);
                                    xoff = (lDrGlen);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhea);
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(150.0);
                                    y = new Distance(0.0);
                                    z = new Distance(0.0);
                                    xoff = ((lDrg));
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhea);
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(150.0);
                                    y = new Distance(1.0);
                                    z = new Distance(0.0);
                                    xoff = (lDrGlen);
                                    yoff = (lDrGdep);
                                    zoff = (lDrGhea);

                                }
                                else if (i == 4)
                                {
                                    x = new Distance(150.0);
                                    y = new Distance(0.0);
                                    z = new Distance(1.0);
                                    xoff = (lDrGlen);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhei);
                                }

                                // All seven values are written back at index i, with cut still as
                                // it was read.
                                pointsLis3.SetNthPoint(i, x, y, z, xoff, yoff, zoff, cut);
                            }
                        }
                    }
                    // The second surface repeats the first, with the same flags, the same alias
                    // target and the same offsets; only its x is 450 instead of 150.
                    Surface newSurface4 = null;
                    newSurface4 = nH.GetNewSurface();
                    if (newSurface4 != null)
                    {
                        newSurface4.SetType(ESurfaceType.ESurface_Alias);
                        newSurface4.SetFlipable(true, false, true);
                        newSurface4.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsLis4 = null;
                        Distance x1 = new Distance(0.0);
                        Distance y1 = new Distance(0.0);
                        Distance z1 = new Distance(0.0);
                        Distance xoff1 = new Distance(0.0);
                        Distance yoff1 = new Distance(0.0);
                        Distance zoff1 = new Distance(0.0);
                        bool cut1 = false;
                        pointsLis4 = newSurface4.GetPointsList();
                        pointsLis4.AddPoint(x1, y1, z1, xoff1, yoff1, zoff1, cut1);
                        pointsLis4.AddPoint(x1, y1, z1, xoff1, yoff1, zoff1, cut1);
                        pointsLis4.AddPoint(x1, y1, z1, xoff1, yoff1, zoff1, cut1);
                        pointsLis4.AddPoint(x1, y1, z1, xoff1, yoff1, zoff1, cut1);

                        if (pointsLis4 != null)
                        {
                            // Here the bound is fixed at 4 rather than read from CountPoints, so
                            // exactly the four points added above are visited, however many the
                            // list holds.
                            var count = 4;
                            for (int i = 1; i <= count; i++)
                            {
                                pointsLis4.GetNthPoint(i, ref x1, ref y1, ref z1, ref xoff1, ref yoff1, ref zoff1, ref cut1);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                Distance zv = new Distance(1.0);
                                nH.SetMaxDims(xv, yv, zv);
                                Distance lDrg = width / 2;
                                Distance lDrGlen = lDrg - width;
                                Distance lDrGdep = depth;
                                Distance lDrGhei = height / 2;
                                Distance lDrGhea = lDrGhei - height;

                                // The corner pattern is the same as on the first surface: offsets
                                // (-width/2,0,-height/2), (+width/2,0,-height/2),
                                // (-width/2,depth,-height/2) and (-width/2,0,+height/2), with y 1
                                // on point 3 and z 1 on point 4. The example sizes give the same
                                // offsets as before.
                                if (i == 1)
                                {
                                    x1 = new Distance(450.0);
                                    y1 = new Distance(0.0);
                                    z1 = new Distance(0.0);
                                    xoff1 = (lDrGlen);
                                    yoff1 = new Distance(0.0);
                                    zoff1 = (lDrGhea);
                                }
                                else if (i == 2)
                                {
                                    x1 = (new Distance(450.0));
                                    y1 = new Distance(0.0);
                                    z1 = new Distance(0.0);
                                    xoff1 = ((lDrg));
                                    yoff1 = new Distance(0.0);
                                    zoff1 = (lDrGhea);
                                }
                                else if (i == 3)
                                {
                                    x1 = (new Distance(450.0));
                                    y1 = new Distance(1.0);
                                    z1 = new Distance(0.0);
                                    xoff1 = (lDrGlen);
                                    yoff1 = (lDrGdep);
                                    zoff1 = (lDrGhea);

                                }
                                else if (i == 4)
                                {
                                    x1 = (new Distance(450.0));
                                    y1 = new Distance(0.0);
                                    z1 = new Distance(1.0);
                                    xoff1 = (lDrGlen);
                                    yoff1 = new Distance(0.0);
                                    zoff1 = (lDrGhei);
                                }

                                pointsLis4.SetNthPoint(i, x1, y1, z1, xoff1, yoff1, zoff1, cut1);
                            }
                        }
                    }
                    // This second RepladDrawing call follows the renumbering, the new description,
                    // the max dims and both alias surfaces on nH.
                    _object.RepladDrawing(nH);
                }
            }
            // Every path that does not throw reaches this return, whether the drawing was found or
            // not.
            return true;
        }
        /// <summary>
        /// Runs the same steps as the Grp510 method for gkGlassDoorHandlesdrwGrp515, but builds one
        /// alias surface. The description gets only a suffix, gkGlh2 or gkGlh1, with no "2 "
        /// prefix, and the max dims become 600 by 1 by 600. The method returns true whether or not
        /// the drawing is found; an unparsable number string throws.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersVERGrp515Knob(Catalogue _object, string drawingnumber11Value, string drawingnumber3Value)
        {
            Drawing drawH = null;
            // A null result skips all changes; the method still returns true.
            drawH = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
            if (drawH != null)
            {
                Drawing nH = null;
                nH = drawH;
                if (drawH != null)
                {
                    // Lookup, renumber and alias target all use gkGlassDoorHandlesdrwGrp515, so
                    // the drawing stays in its group and only its number moves from
                    // drawingnumber3Value to drawingnumber11Value.
                    drawH.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber11Value));
                    // This is the first of two RepladDrawing calls; the second comes after the
                    // surface is rebuilt.
                    _object.RepladDrawing(nH);
                    Distance width = new Distance(0.0);
                    Distance depth = new Distance(0.0);
                    Distance height = new Distance(0.0);
                    // The extents are captured before the surfaces are deleted and before
                    // SetMaxDims(600, 1, 600) in the loop, so the offsets reflect the source
                    // drawing's size.
                    nH.GetMaxDims(ref width, ref depth, ref height);
                    // Deletion runs from the last surface down to index 1, which keeps the
                    // remaining indices valid while it runs.
                    for (int i3 = nH.CountSurfaces(); 0 < i3; i3--)
                    {
                        nH.DeleteNthSurface(i3);
                    }
                    var ccode = nH.Description;
                    // Only a suffix is appended here: gkGlh2 when fKnobColourCodeBoth is true,
                    // gkGlh1 otherwise.
                    nH.SetDescription(ccode + ((fKnobColourCodeBoth == true) ? gkGlh2 : gkGlh1));
                    Surface newSurface3 = null;
                    newSurface3 = nH.GetNewSurface();
                    if (newSurface3 != null)
                    {
                        newSurface3.SetType(ESurfaceType.ESurface_Alias);
                        newSurface3.SetFlipable(true, false, true);
                        // The alias target is the source number in the same glass-door group.
                        newSurface3.SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsLis3 = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance xoff = new Distance(0.0);
                        Distance yoff = new Distance(0.0);
                        Distance zoff = new Distance(0.0);
                        bool cut = false;
                        pointsLis3 = newSurface3.GetPointsList();
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        if (pointsLis3 != null)
                        {
                            // Points beyond the fourth, if CountPoints reports any, match no
                            // branch and are written back as read.
                            var count = pointsLis3.CountPoints();
                            for (int i = 1; i <= count; i++)
                            {
                                pointsLis3.GetNthPoint(i, ref x, ref y, ref z, ref xoff, ref yoff, ref zoff, ref cut);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                // Unlike the Grp510 method, z is 600 here, matching the z of 600
                                // placed on every point below.
                                Distance zv = new Distance(600.0);
                                nH.SetMaxDims(xv, yv, zv);
                                // With width 40, height 20 and depth 30, lDrg is 20, lDrGlen is
                                // -20, lDrGhei is 10, lDrGhea is -10 and lDrGdep is 30.
                                Distance lDrg = width / 2;
                                Distance lDrGlen = lDrg-width;
                                Distance lDrGdep = depth;
                                Distance lDrGhei = height / 2;
                                Distance lDrGhea = lDrGhei - height;

                                // Every point here has x 600, y 0 and z 600, so the four points
                                // differ only in their offsets. Those offsets follow the Grp510
                                // pattern: (-20,0,-10), (20,0,-10), (-20,30,-10) and (-20,0,10)
                                // for the example sizes. Unlike that method, point 3 keeps y 0 and
                                // point 4 keeps z 600.
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0);
                                    z = new Distance(600.0);
                                    xoff = (lDrGlen);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhea);
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0);
                                    z = new Distance(600.0);
                                    xoff = (lDrg);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhea);
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0);
                                    z = new Distance(600.0);
                                    xoff = (lDrGlen);
                                    yoff = (lDrGdep);
                                    zoff = (lDrGhea);

                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0);
                                    z = new Distance(600.0);
                                    xoff = (lDrGlen);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrGhei);
                                }

                                // cut passes through unchanged from GetNthPoint.
                                pointsLis3.SetNthPoint(i, x, y, z, xoff, yoff, zoff, cut);
                            }
                        }
                    }
                    // This second RepladDrawing call comes after the single alias surface,
                    // description and max dims are set.
                    _object.RepladDrawing(nH);
                }
            }
            return true;
        }
        /// <summary>
        /// Handles gkHandlesdrwGrp500: the source is looked up, renumbered to drawingnumber12Value
        /// and aliased back, all within that one group. It builds a single alias surface, appends
        /// gkHan2 or gkHan1 to the description and sets max dims to 600 by 1 by 600. The method
        /// returns true whether or not the drawing exists.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersHORGrp500Knob(Catalogue _object, string drawingnumber12Value, string drawingnumber3Value)
        {
            Drawing drawH = null;
            // A missing drawing leaves the catalogue untouched and the method still returns true.
            drawH = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            if (drawH != null)
            {
                Drawing nH = null;
                nH = drawH;
                if (drawH != null)
                {
                    // The group is unchanged; only the number moves from drawingnumber3Value to
                    // drawingnumber12Value.
                    drawH.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber12Value));
                    _object.RepladDrawing(nH);
                    Distance width = new Distance(0.0);
                    Distance depth = new Distance(0.0);
                    Distance height = new Distance(0.0);
                    // The extents are captured before the surfaces are deleted and before
                    // SetMaxDims replaces them, so every offset below comes from the source size.
                    nH.GetMaxDims(ref width, ref depth, ref height);
                    for (int i3 = nH.CountSurfaces(); 0 < i3; i3--)
                    {
                        nH.DeleteNthSurface(i3);
                    }
                    var ccode = nH.Description;
                    // The suffix choice depends only on the shared fKnobColourCodeBoth flag; the
                    // old description is kept in front.
                    nH.SetDescription(ccode + ((fKnobColourCodeBoth == true) ? gkHan2 : gkHan1));
                    Surface newSurface3 = null;
                    newSurface3 = nH.GetNewSurface();

                    if (newSurface3 != null)
                    {
                        newSurface3.SetType(ESurfaceType.ESurface_Alias);
                        newSurface3.SetFlipable(true, false, true);
                        // The alias points at the number the drawing was found under, in the same
                        // group.
                        newSurface3.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsLis3 = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance xoff = new Distance(0.0);
                        Distance yoff = new Distance(0.0);
                        Distance zoff = new Distance(0.0);
                        bool cut = false;
                        pointsLis3 = newSurface3.GetPointsList();
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);

                        if (pointsLis3 != null)
                        {
                            // Points past the fourth keep the values they are read with.
                            var count = pointsLis3.CountPoints();
                            for (int i = 1; i <= count; i++)
                            {
                                pointsLis3.GetNthPoint(i, ref x, ref y, ref z, ref xoff, ref yoff, ref zoff, ref cut);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                Distance zv = new Distance(600.0);
                                nH.SetMaxDims(xv, yv, zv);
                                // lDrgRA is +height/2 and lDrgRT = height/2 - height = -height/2,
                                // while lDrgRG is +width/2 and lDrgRL is -width/2. With width 40
                                // and height 20 these are 10, -10, 20 and -20, the same values the
                                // Grp510 method holds under other names.
                                Distance lDrgRA = height / 2;
                                Distance lDrgRG = width / 2;
                                Distance lDrgRL = lDrgRG - width;
                                Distance lDrGdep = depth;
                                Distance lDrgRT = lDrgRA - height;
                                // The corner pattern is point 1 at (-width/2,0,-height/2), point 2
                                // shifted to +width/2, point 3 shifted by depth in y and point 4
                                // shifted to +height/2 in z through lDrgRA. x and z stay 600 and y
                                // stays 0 on every point.
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgRT);
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRG);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgRT);
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = (lDrGdep);
                                    zoff = (lDrgRT);

                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgRA);
                                }

                                pointsLis3.SetNthPoint(i, x, y, z, xoff, yoff, zoff, cut);
                            }
                        }
                    }
                    // This second RepladDrawing call comes after the surface is rebuilt.
                    _object.RepladDrawing(nH);
                }
            }
            return true;
        }
        /// <summary>
        /// Finds the source in gkHandlesdrwGrp500 but renumbers it into gkHandlesCIHdrwGrp505. Its
        /// single alias surface still targets group 500 and drawingnumber3Value, so the result sits
        /// in a different group from the drawing it references. Description, max dims and point
        /// values match the Grp500 method, and it returns true whether or not the drawing is found.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersHORGrp505Knob(Catalogue _object, string drawingnumber12Value, string drawingnumber3Value)
        {
            Drawing drawH = null;
            // The lookup is in group 500, not 505; a null result ends the method with true and no
            // change.
            drawH = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            if (drawH != null)
            {
                Drawing nH = null;
                nH = drawH;
                if (drawH != null)
                {
                    // This call changes the group as well as the number: the same drawing object
                    // moves from gkHandlesdrwGrp500 to gkHandlesCIHdrwGrp505 under
                    // drawingnumber12Value.
                    drawH.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber12Value));
                    _object.RepladDrawing(nH);
                    Distance width = new Distance(0.0);
                    Distance depth = new Distance(0.0);
                    Distance height = new Distance(0.0);
                    // The extents are captured before the surfaces are deleted and before
                    // SetMaxDims(600, 1, 600), so the offsets come from the source drawing's size.
                    nH.GetMaxDims(ref width, ref depth, ref height);
                    for (int i3 = nH.CountSurfaces(); 0 < i3; i3--)
                    {
                        nH.DeleteNthSurface(i3);
                    }
                    var ccode = nH.Description;
                    // The suffix gkHan2 or gkHan1 is the same one the Grp500 method uses.
                    nH.SetDescription(ccode + ((fKnobColourCodeBoth == true) ? gkHan2 : gkHan1));
                    Surface newSurface3 = null;
                    newSurface3 = nH.GetNewSurface();
                    if (newSurface3 != null)
                    {
                        newSurface3.SetType(ESurfaceType.ESurface_Alias);
                        newSurface3.SetFlipable(true, false, true);
                        // The alias target is the group-500 source number, not the new 505 group.
                        newSurface3.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsLis3 = null;
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance xoff = new Distance(0.0);
                        Distance yoff = new Distance(0.0);
                        Distance zoff = new Distance(0.0);
                        bool cut = false;
                        pointsLis3 = newSurface3.GetPointsList();
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);

                        if (pointsLis3 != null)
                        {
                            // Any point beyond the fourth matches no branch and is written back
                            // unchanged.
                            var count = pointsLis3.CountPoints();
                            for (int i = 1; i <= count; i++)
                            {
                                pointsLis3.GetNthPoint(i, ref x, ref y, ref z, ref xoff, ref yoff, ref zoff, ref cut);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                Distance zv = new Distance(600.0);
                                nH.SetMaxDims(xv, yv, zv);
                                // Here lDrgRA is +width/2, not half the height as in the Grp500
                                // method, and lDrgRT is +height/2 with lDrgTA = -height/2. With
                                // width 40 and height 20 that gives lDrgRA 20, lDrgRL -20, lDrgRT
                                // 10 and lDrgTA -10, so the offsets end up equal to the Grp500
                                // ones.
                                Distance lDrgRA = width / 2;
                                Distance lDrgRL = lDrgRA - width;
                                Distance lDrGdep = depth;
                                Distance lDrgRT = height / 2;
                                Distance lDrgTA = lDrgRT - height;

                                // For width 40, depth 30 and height 20 the offsets are
                                // (-20,0,-10), (20,0,-10), (-20,30,-10) and (-20,0,10). Every
                                // point has x 600, y 0 and z 600.
                                if (i == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgTA);
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRA);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgTA);
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = (lDrGdep);
                                    zoff = (lDrgTA);

                                }
                                else if (i == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgRT);
                                }

                                pointsLis3.SetNthPoint(i, x, y, z, xoff, yoff, zoff, cut);
                            }
                        }
                    }
                    // This second RepladDrawing call follows the surface rebuild; the first came
                    // right after the move into group 505.
                    _object.RepladDrawing(nH);
                }
            }
            return true;
        }
        /// <summary>
        /// Works like the Grp505 method, but renumbers the group-500 source into
        /// gkHandlesCIHdrwGrp506 and puts x 300 on every point instead of 600. The alias still
        /// targets group 500 and drawingnumber3Value, and the method returns true whether or not
        /// the drawing is found.
        /// </summary>
        public static bool CreateDrawingforTwoHandlesforDrawersHORGrp506Knob(Catalogue _object, string drawingnumber12Value, string drawingnumber3Value)
        {
            Drawing drawH = null;
            // The source is looked up in group 500; a null result leaves everything unchanged.
            drawH = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
            if (drawH != null)
            {
                Drawing nH = null;
                nH = drawH;
                if (drawH != null)
                {
                    // As in the Grp505 method, both the group and the number change here.
                    drawH.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber12Value));
                    _object.RepladDrawing(nH);
                    Distance width = new Distance(0.0);
                    Distance depth = new Distance(0.0);
                    Distance height = new Distance(0.0);
                    // These extents feed every offset below; they are read before the deletion and
                    // before SetMaxDims overwrites the drawing's dims.
                    nH.GetMaxDims(ref width, ref depth, ref height);
                    // delete all of the surfaces for new drawing
                    for (int i3 = nH.CountSurfaces(); 0 < i3; i3--)
                    {
                        nH.DeleteNthSurface(i3);
                    }
                    var ccode = nH.Description;
                    // gkHan2 is appended when fKnobColourCodeBoth is true and gkHan1 otherwise.
                    nH.SetDescription(ccode + ((fKnobColourCodeBoth == true) ? gkHan2 : gkHan1));
                    Surface newSurface3 = null;
                    newSurface3 = nH.GetNewSurface();
                    // we need to double check that it exists in the drawing
                    if (newSurface3 != null)
                    {
                        // set the surface parameters
                        newSurface3.SetType(ESurfaceType.ESurface_Alias);
                        newSurface3.SetFlipable(true, false, true);
                        // The alias refers back to the group-500 source, not to group 506.
                        newSurface3.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
                        // and the points of the surface
                        PointsList pointsLis3 = null;
                        // we need to set the values for the points on the surface.
                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);
                        Distance xoff = new Distance(0.0);
                        Distance yoff = new Distance(0.0);
                        Distance zoff = new Distance(0.0);
                        bool cut = false;
                        // add the new points to the surface . we need 4 point to create a square.
                        pointsLis3 = newSurface3.GetPointsList();
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);
                        pointsLis3.AddPoint(x, y, z, xoff, yoff, zoff, cut);

                        if (pointsLis3 != null)
                        {
                            // Points beyond the fourth keep the values read by GetNthPoint.
                            var count = pointsLis3.CountPoints();
                            for (int i = 1; i <= count; i++)
                            {
                                // get the current values
                                pointsLis3.GetNthPoint(i, ref x, ref y, ref z, ref xoff, ref yoff, ref zoff, ref cut);
                                Distance xv = new Distance(600.0);
                                Distance yv = new Distance(1.0);
                                Distance zv = new Distance(600.0);
                                // The max x stays 600 even though the points use 300.
                                nH.SetMaxDims(xv, yv, zv);
                                // With width 40 and height 20, lDrgRA is 20, lDrgRL is -20, lDrgRT
                                // is 10 and lDrgTA is -10; lDrGdep is the full depth.
                                Distance lDrgRA = width / 2;
                                Distance lDrgRL = lDrgRA - width;
                                Distance lDrGdep = depth;
                                Distance lDrgRT = height / 2;
                                Distance lDrgTA = lDrgRT - height;

                                if (i == 1)
                                {
                                    // x 300 is the only difference from the Grp505 points; the
                                    // offsets follow the same pattern, (-20,0,-10), (20,0,-10),
                                    // (-20,depth,-10) and (-20,0,10) for the example sizes.
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgTA);
                                }
                                else if (i == 2)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRA);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgTA);
                                }
                                else if (i == 3)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = (lDrGdep);
                                    zoff = (lDrgTA);

                                }
                                else if (i == 4)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);
                                    xoff = (lDrgRL);
                                    yoff = new Distance(0.0);
                                    zoff = (lDrgRT);
                                }

                                // cut passes through unchanged from GetNthPoint.
                                pointsLis3.SetNthPoint(i, x, y, z, xoff, yoff, zoff, cut);
                            }
                        }
                    }
                    // This second RepladDrawing call comes after the alias surface and description
                    // are set.
                    _object.RepladDrawing(nH);
                }
            }
            // Reached whether or not the drawing was found, as long as nothing threw.
            return true;
        }
    }
}
