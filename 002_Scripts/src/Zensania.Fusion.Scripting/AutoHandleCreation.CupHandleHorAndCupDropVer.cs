/*
 * Builds handle drawings in a catalogue. Each method takes an existing drawing, gives it a new
 * group or number, and replaces its geometry with one alias surface that points back at the group
 * and number it was fetched under. Every method follows the same order: fetch, renumber and store
 * with RepladDrawing, capture the old maximum dimensions, delete all surfaces, append a
 * description suffix chosen by a class-level colour flag, then add four points whose offsets are
 * halves of the captured sizes, and store again. The horizontal methods read fHorColourCodeBoth,
 * and the vertical ones read fVerColourCodeBoth and also mark the surface flipped. The methods
 * differ in source and target groups, the fixed first three coordinates of each point, the
 * envelope passed to SetMaxDims, and whether the base point sits at minus or plus half the
 * original X size.
 */
using System;
using System.Windows.Forms;

using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        #region HorDrawingCreation

        /// <summary>
        /// Fetches drawingnumber2Value from gkHandlesdrwGrp500 and turns it into
        /// drawingnumber8Value in gkHandlesCIHdrwGrp506, aliased back to the source number. Both
        /// number strings go through Convert.ToInt32, so a non-numeric string throws
        /// FormatException, an out-of-range one throws OverflowException, and null becomes 0.
        /// Returns true on every path, including when no drawing is found or no surface is created.
        /// </summary>
        public static bool CreateDrawingforCupHandleHORLocationGrp506(Catalogue _object, string drawingnumber8Value, string drawingnumber2Value)
        {
            // drawing group number is 500

            Drawing drawingtoadd = null;
            drawingtoadd = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

            // With no drawing at this group and number, nothing is changed and the method still
            // returns true.
            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                // newDrawing and drawingtoadd refer to the same object, so renumbering through
                // drawingtoadd applies to newDrawing too.
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    // The renumbering is stored right away, before any geometry change. The alias
                    // surface built later still uses the old number drawingnumber2Value in
                    // gkHandlesdrwGrp500.
                    drawingtoadd.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber8Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    // Captures the source extents before the loop overwrites them with SetMaxDims.
                    // Every point offset below comes from these three values, so moving this call
                    // after SetMaxDims would base the offsets on 600, 1 and 600 instead.
                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    // Deletes from the highest index down to 1, so each deletion takes the current
                    // last surface and the lower indexes stay valid. With zero surfaces the loop
                    // does not run.
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    // gkHan2 is appended when fHorColourCodeBoth is true, and gkHan1 otherwise.
                    // The suffix is added to the current description rather than replacing it.
                    if (fHorColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkHan1);
                    else
                        newDrawing.SetDescription(originaldescription + gkHan2);

                    Surface newSurface = null;
                    // If no surface comes back, the drawing keeps its new number and description
                    // but has no surfaces when it is stored at the end.
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        // The surface becomes an alias instead of holding copied geometry.
                        // SetFlipable gets true, false, true, the same pattern as in every method
                        // here.
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        // The alias target is the source group and number, not the new ones given
                        // above.
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        // The four AddPoint calls seed four zero-valued points, which the loop
                        // then overwrites by index.
                        points = newSurface.GetPointsList();

                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            // Point indexes are 1-based, from 1 to CountPoints inclusive.
                            // GetNthPoint loads each point first, so tp and any point past index 4
                            // are written back exactly as read.
                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(600.0);

                                // Sets the drawing envelope to 600 by 1 by 600, with the same
                                // values on every pass.
                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                // Going by the arithmetic rather than the names: originalxmaxby2
                                // is +X/2, originalzmaxby2 is X/2 − X = −X/2, originalymaxby2 is
                                // the full Y, originalxmaxby2ormax is +Z/2 and
                                // originalzmaxby2ormax is Z/2 − Z = −Z/2. With original extents
                                // 400, 20, 60 these are +200, −200, 20, +30 and −30.
                                Distance originalxmaxby2 = originalxmax / 2;
                                Distance originalzmaxby2 = originalxmaxby2 - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalxmaxby2ormax = originalzmax / 2;

                                Distance originalzmaxby2ormax = originalxmaxby2ormax - originalzmax;

                                // Point 1 is the base corner (−X/2, 0, −Z/2) in ap, bp, cp, and
                                // each later point moves from it along one axis only. With the
                                // 400, 20, 60 example the base is (−200, 0, −30).
                                if (Points == 1)
                                {
                                    // The first three coordinates are the same constants, 300, 0,
                                    // 600, for all four points in this method.
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 2)
                                {
                                    // Point 2 moves the first value to +X/2, giving (200, 0, −30)
                                    // in the example.
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 3)
                                {
                                    // Point 3 raises the second value to the full original Y,
                                    // giving (−200, 20, −30).
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = originalymaxby2;
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 4)
                                {
                                    // Point 4 moves the third value to +Z/2, giving (−200, 0, 30).
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalxmaxby2ormax;
                                }

                                // Writes the point back at the same index it was read from.
                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    // Second RepladDrawing, after the surfaces, description and envelope have
                    // changed. The earlier call ran before any of those edits.
                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        /// <summary>
        /// Same order of steps as the method above, but source, target and alias all use
        /// gkDrawerHandlesdrwGrp510, the suffix is gkDrh1 or gkDrh2, and the third envelope size is
        /// 1. Returns true on every path.
        /// </summary>
        public static bool CreateDrawingforCupHandleHORLocationGrp510(Catalogue _object, string drawingnumber8Value, string drawingnumber2Value)
        {
            // drawing group number is 510

            Drawing drawingtoadd = null;
            drawingtoadd = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    // Renumbers within the same group, from drawingnumber2Value to
                    // drawingnumber8Value. The alias below keeps pointing at drawingnumber2Value.
                    drawingtoadd.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber8Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    // Read before any SetMaxDims below, which would otherwise make this return
                    // 600, 1, 1.
                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    // Counting down keeps each remaining index valid while surfaces are removed.
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    // gkDrh2 is appended when fHorColourCodeBoth is true, and gkDrh1 otherwise.
                    if (fHorColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkDrh1);
                    else
                        newDrawing.SetDescription(originaldescription + gkDrh2);

                    Surface newSurface = null;
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        newSurface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        points = newSurface.GetPointsList();

                        // Four zero placeholders, filled in by index in the loop.
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                // The envelope here is 600 by 1 by 1, not the 600 by 1 by 600 used
                                // by the other methods.
                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(1.0);

                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                // Same arithmetic under other names: originalxmaxby2 = +X/2,
                                // originalzmaxby2 = −X/2, originalymaxby2 = Y,
                                // originalymaxby2ormax = +Z/2, originalymaxby2bor = −Z/2. Extents
                                // of 400, 20, 60 give +200, −200, 20, +30, −30.
                                Distance originalxmaxby2 = originalxmax / 2;
                                Distance originalzmaxby2 = originalxmaxby2 - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalymaxby2ormax = originalzmax / 2;

                                Distance originalymaxby2bor = originalymaxby2ormax - originalzmax;

                                // The base corner is mirrored here: ap starts at +X/2, so point 1
                                // is (200, 0, −30) in the example. Its fixed coordinates are 300,
                                // 0, 0.
                                if (Points == 1)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(0.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalymaxby2bor;
                                }
                                else if (Points == 2)
                                {
                                    // Point 2 moves ap to −X/2, giving (−200, 0, −30).
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(0.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalymaxby2bor;
                                }
                                else if (Points == 3)
                                {
                                    // Point 3 sets its second fixed coordinate to 1, which matches
                                    // the envelope's second size, and bp takes the full Y: (200,
                                    // 20, −30).
                                    x = new Distance(300.0);
                                    y = new Distance(1.0);
                                    z = new Distance(0.0);

                                    ap = originalxmaxby2;
                                    bp = originalymaxby2;
                                    cp = originalymaxby2bor;
                                }
                                else if (Points == 4)
                                {
                                    // Point 4 sets its third fixed coordinate to 1 and moves cp to
                                    // +Z/2, giving (200, 0, 30).
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(1.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalymaxby2ormax;
                                }

                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    // Stores the rebuilt drawing after the renumbered copy was stored above.
                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        /// <summary>
        /// Uses gkGlassDoorHandlesdrwGrp515 for source, target and alias, renumbering
        /// drawingnumber2Value to drawingnumber8Value, with suffix gkGlh1 or gkGlh2. Its points use
        /// 600 rather than 300 as their first fixed coordinate. Returns true on every path.
        /// </summary>
        public static bool CreateDrawingforCupHandleHORLocationGrp515(Catalogue _object, string drawingnumber8Value, string drawingnumber2Value)
        {
            // drawing group number is 515

            Drawing drawingtoadd = null;
            drawingtoadd = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));

            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    drawingtoadd.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber8Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    // Captured before SetMaxDims resets the envelope to 600 by 1 by 600.
                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    // gkGlh2 is appended when fHorColourCodeBoth is true, and gkGlh1 otherwise.
                    if (fHorColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkGlh1);
                    else
                        newDrawing.SetDescription(originaldescription + gkGlh2);

                    Surface newSurface = null;
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        newSurface.SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        points = newSurface.GetPointsList();

                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(600.0);

                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                // The names shift again: originalzmaxby2 = +Z/2, originalzBZmax =
                                // +X/2, originalxBZmax = X/2 − X = −X/2, originalymaxby2 = Y,
                                // originalzmaxby2bor = Z/2 − Z = −Z/2.
                                Distance originalzmaxby2 = originalzmax / 2;
                                Distance originalzBZmax = originalxmax / 2;
                                Distance originalxBZmax = originalzBZmax - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalzmaxby2bor = originalzmaxby2 - originalzmax;

                                // Base corner at (−X/2, 0, −Z/2), the same layout as the first
                                // method. All four points have fixed coordinates 600, 0, 600.
                                if (Points == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxBZmax;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2bor;
                                }
                                else if (Points == 2)
                                {
                                    // Point 2 moves ap to +X/2 via originalzBZmax.
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzBZmax;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2bor;
                                }
                                else if (Points == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxBZmax;
                                    bp = originalymaxby2;
                                    cp = originalzmaxby2bor;
                                }
                                else if (Points == 4)
                                {
                                    // Point 4 takes originalzmaxby2, which is +Z/2, as its third
                                    // value. With X 400 and Z 60 that gives (−200, 0, 30).
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxBZmax;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2;
                                }

                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        #endregion

        #region VerDrawingCreation

        /// <summary>
        /// Vertical method: fetches drawingnumber1Value from gkHandlesdrwGrp500 and renumbers it to
        /// drawingnumber9Value in the same group, aliased back to drawingnumber1Value.
        /// Convert.ToInt32 throws on non-numeric or out-of-range strings. Returns true on every
        /// path.
        /// </summary>
        public static bool CreateDrawingforCupDropforWallVERUnitsGrp500(Catalogue _object, string drawingnumber9Value, string drawingnumber1Value)
        {
            // drawing group number is 500

            Drawing drawingtoadd = null;
            // A null result leaves the catalogue untouched.
            drawingtoadd = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    drawingtoadd.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber9Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    // Original extents are read here, before the envelope is overwritten inside
                    // the loop.
                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    // The suffix choice reads fVerColourCodeBoth, not the horizontal flag. The
                    // suffixes gkHan1 and gkHan2 are the same ones the first method uses.
                    if (fVerColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkHan1);
                    else
                        newDrawing.SetDescription(originaldescription + gkHan2);

                    Surface newSurface = null;
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        // Unlike the horizontal methods, the surface is also set flipped on the
                        // third flag only, after SetFlipable has allowed flipping on the first and
                        // third.
                        newSurface.SetFlipped(false, false, true);
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        points = newSurface.GetPointsList();

                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(600.0);

                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                // Same derivation as the first method: +X/2, −X/2, full Y, +Z/2
                                // and −Z/2 from the captured extents.
                                Distance originalxmaxby2 = originalxmax / 2;
                                Distance originalzmaxby2 = originalxmaxby2 - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalxmaxby2ormax = originalzmax / 2;

                                Distance originalzmaxby2ormax = originalxmaxby2ormax - originalzmax;

                                // Base at (−X/2, 0, −Z/2), as in the first method, but with fixed
                                // coordinates 600, 0, 600. With X 400, Y 20, Z 60 the four ap, bp,
                                // cp sets are (−200, 0, −30), (200, 0, −30), (−200, 20, −30),
                                // (−200, 0, 30).
                                if (Points == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = originalymaxby2;
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalxmaxby2ormax;
                                }

                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        /// <summary>
        /// Source and alias are in gkHandlesdrwGrp500, while the drawing is renumbered into
        /// gkHandlesCIHdrwGrp505 as drawingnumber9Value. Returns true on every path.
        /// </summary>
        public static bool CreateDrawingforCupDropforWallVERUnitsGrp505(Catalogue _object, string drawingnumber9Value, string drawingnumber1Value)
        {
            // drawing group number is 500

            Drawing drawingtoadd = null;
            drawingtoadd = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    // The renumbering goes through newDrawing here. It is the same object as
                    // drawingtoadd, so the effect matches the other methods.
                    newDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber9Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    // Chooses gkHan2 when fVerColourCodeBoth is true, and gkHan1 otherwise.
                    if (fVerColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkHan1);
                    else
                        newDrawing.SetDescription(originaldescription + gkHan2);

                    Surface newSurface = null;
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        // Flipped on the third flag only, as in the vertical group 500 method.
                        newSurface.SetFlipped(false, false, true);
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        points = newSurface.GetPointsList();

                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(600.0);

                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                // Offsets are +X/2, −X/2, full Y, +Z/2 and −Z/2, in that order of
                                // declaration.
                                Distance originalxmaxby2 = originalxmax / 2;
                                Distance originalzmaxby2 = originalxmaxby2 - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalxmaxby2ormax = originalzmax / 2;

                                Distance originalzmaxby2ormax = originalxmaxby2ormax - originalzmax;

                                // Mirrored layout: the base corner is at +X/2 and point 2 goes to
                                // −X/2, with fixed coordinates 600, 0, 600. With X 400, Y 20, Z 60
                                // the four sets are (200, 0, −30), (−200, 0, −30), (200, 20, −30),
                                // (200, 0, 30).
                                if (Points == 1)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 2)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 3)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = originalymaxby2;
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 4)
                                {
                                    x = new Distance(600.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalxmaxby2ormax;
                                }

                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    // Final store after the surface and envelope are rebuilt.
                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        /// <summary>
        /// Like the method above, but renumbers into gkHandlesCIHdrwGrp506 and uses 300 as the
        /// first fixed coordinate. Source and alias stay drawingnumber1Value in gkHandlesdrwGrp500.
        /// Returns true on every path.
        /// </summary>
        public static bool CreateDrawingforCupDropforWallVERUnitsGrp506(Catalogue _object, string drawingnumber9Value, string drawingnumber1Value)
        {
            // drawing group number is 500

            Drawing drawingtoadd = null;
            drawingtoadd = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

            if (drawingtoadd != null)
            {
                Drawing newDrawing;
                newDrawing = drawingtoadd;

                if (drawingtoadd != null)
                {
                    // The target group matches the first horizontal method, but the number comes
                    // from drawingnumber9Value.
                    newDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber9Value));
                    _object.RepladDrawing(newDrawing);

                    Distance originalxmax = new Distance(0.0);
                    Distance originalymax = new Distance(0.0);
                    Distance originalzmax = new Distance(0.0);

                    // Captured before the surfaces are deleted and the envelope is reset.
                    newDrawing.GetMaxDims(ref originalxmax, ref originalymax, ref originalzmax);
                    for (int i = newDrawing.CountSurfaces(); i > 0; i--)
                    {
                        newDrawing.DeleteNthSurface(i);
                    }

                    string originaldescription = newDrawing.Description;
                    if (fVerColourCodeBoth != true)
                        newDrawing.SetDescription(originaldescription + gkHan1);
                    else
                        newDrawing.SetDescription(originaldescription + gkHan2);

                    Surface newSurface = null;
                    newSurface = newDrawing.GetNewSurface();

                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(true, false, true);
                        // Flipped on the third flag, as in the other vertical methods.
                        newSurface.SetFlipped(false, false, true);
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList points = null;

                        Distance x = new Distance(0.0);
                        Distance y = new Distance(0.0);
                        Distance z = new Distance(0.0);

                        Distance ap = new Distance(0.0);
                        Distance bp = new Distance(0.0);
                        Distance cp = new Distance(0.0);
                        bool tp = false;

                        points = newSurface.GetPointsList();

                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);
                        points.AddPoint(x, y, z, ap, bp, cp, tp);

                        if (points != null)
                        {
                            int pointcount = points.CountPoints();
                            int Points = 1;

                            for (Points = 1; Points <= pointcount; Points = Points + 1)
                            {
                                points.GetNthPoint(Points, ref x, ref y, ref z, ref ap, ref bp, ref cp, ref tp);

                                Distance drawingx = new Distance(600.0);
                                Distance drawingy = new Distance(1.0);
                                Distance drawingz = new Distance(600.0);

                                newDrawing.SetMaxDims(drawingx, drawingy, drawingz);

                                Distance originalxmaxby2 = originalxmax / 2;
                                Distance originalzmaxby2 = originalxmaxby2 - originalxmax;
                                Distance originalymaxby2 = originalymax;
                                Distance originalxmaxby2ormax = originalzmax / 2;

                                Distance originalzmaxby2ormax = originalxmaxby2ormax - originalzmax;

                                // Mirrored base at +X/2 with fixed coordinates 300, 0, 600. The
                                // ap, bp, cp values are the same as in the method above, for
                                // example (200, 0, −30) for point 1 with X 400 and Z 60.
                                if (Points == 1)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 2)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalzmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 3)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = originalymaxby2;
                                    cp = originalzmaxby2ormax;
                                }
                                else if (Points == 4)
                                {
                                    x = new Distance(300.0);
                                    y = new Distance(0.0);
                                    z = new Distance(600.0);

                                    ap = originalxmaxby2;
                                    bp = new Distance(0.0);
                                    cp = originalxmaxby2ormax;
                                }

                                points.SetNthPoint(Points, x, y, z, ap, bp, cp, tp);
                            }
                        }
                    }

                    // Stores the drawing again after all edits, following the earlier store of the
                    // renumbering alone.
                    _object.RepladDrawing(newDrawing);
                }
            }
            return true;
        }
        #endregion
    }
}
