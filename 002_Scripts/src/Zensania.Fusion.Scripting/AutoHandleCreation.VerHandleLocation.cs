/*
 * Each public method turns an existing catalogue drawing into a derived handle drawing that refers
 * back to its source. It looks up the source drawing by a group constant and a number parsed from
 * a string. It then renumbers that same Drawing object to a target number (and, for 505 and 506, a
 * different group), records its maximum dimensions, deletes all its surfaces, and appends a suffix
 * picked by a static colour flag to its description. It adds one alias surface that points at the
 * source group and number, with four points built from the recorded dimensions, and overwrites the
 * drawing's maximum dimensions with fixed values. The drawing goes back through RepladDrawing on
 * the catalogue, and each method returns true whether or not the source drawing was found.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Builds a glass-door knob drawing: the source is drawingnumber3Value and the target is
        /// drawingnumber4Value, both in gkGlassDoorHandlesdrwGrp515. Unlike the other methods, the
        /// suffix follows fKnobColourCodeBoth, and x4 is half of maxx rather than half of maxz.
        /// RepladDrawing runs twice here: once before the surfaces are cleared and once at the end.
        /// </summary>
        public static bool CreateDrawingforKnobsGrp515(global::Fusion.Scripting.Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {

            // Convert.ToInt32 returns 0 for a null string and throws FormatException or
            // OverflowException for text that is not a number or does not fit an int; nothing here
            // catches those. If the catalogue returns null, every step is skipped and the method
            // still returns true.
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value)));
            if (drawing != null)
            {
                // drawing2 refers to the same object as drawing, so every change below applies to
                // the drawing that GetDrawing returned.
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // Renumbering comes first, so both RepladDrawing calls get a drawing that
                    // already carries the target number, while the alias surface made later still
                    // names the source number drawingnumber3Value.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber4Value));
                    // The three locals start at zero because they are passed by ref. GetMaxDims
                    // fills them with the source's dimensions before SetMaxDims in the loop
                    // replaces the drawing's dimensions, and all vertex values are derived from
                    // these locals.
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // This first hand-back sends the renumbered drawing with its original surfaces
                    // and description still in place; the finished drawing is handed back again at
                    // the end.
                    _object.RepladDrawing(drawing2);
                    // Surface indexes run from CountSurfaces down to 1, so deleting from the end
                    // leaves the lower indexes still to be visited unchanged; with three surfaces
                    // it deletes 3, then 2, then 1, and with none the loop does not run.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }

                    string Description = drawing2.Description;
                    // The suffix is gkGlh2 when fKnobColourCodeBoth is true and gkGlh1 otherwise,
                    // and it is added after whatever description the drawing already has.
                    drawing2.SetDescription(Description + (fKnobColourCodeBoth ? gkGlh2 : gkGlh1));
                    Surface surface = null;
                    // If GetNewSurface returns null, the surfaces have already been deleted and
                    // the description changed, so the drawing is handed back with no surfaces.
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias targets the source group and number, not the new number set
                        // above, so the new drawing shows the drawing it was derived from.
                        surface.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four identical zero points are appended, and the loop below replaces
                        // their values by position.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            // The loop walks points 1 to CountPoints. Each point is read into the
                            // locals and then overwritten for indexes 1 to 4, so only flag keeps
                            // its read value; any point past the fourth is written back as read.
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                // Example: with maxx 40, maxy 20 and maxz 30, x1 = 20, x2 = -20,
                                // x3 = 20, x4 = 20 (same as x1) and x5 = 20 - 30 = -10.
                                Distance x1 = maxx / 2.0, x2 = x1 - maxx, x3 = maxy, x4 = x1, x5 = x1 - maxz, new_x = new Distance(600.0), new_x1 = new Distance(1.0), new_x2 = new Distance(600.0);
                                // Sets the same fixed dimensions 600, 1, 600 on every pass. It
                                // does not affect x1 to x5 because those come from the locals read
                                // before the loop.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // All four vertices use 600, 0, 600 for the first three fields.
                                // Vertex 1 uses x2, 0, x5 for the last three; vertex 2 differs
                                // only by x1, vertex 3 only by x3, and vertex 4 only by x4. With
                                // the example above, these are (-20, 0, -10), (20, 0, -10), (-20,
                                // 20, -10) and (-20, 0, 20).
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // Writes the values back at the same index they were read from,
                                // with flag unchanged.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }
                    }
                    // Hands back the drawing with its alias surface, new description and fixed
                    // maximum dimensions.
                    _object.RepladDrawing(drawing2);
                }
            }

            // The result is true on every path that does not throw, including a missing source
            // drawing, so callers learn nothing from it.
            return true;
        }

        /// <summary>
        /// Builds a handle drawing inside gkHandlesdrwGrp500: the source is drawingnumber1Value and
        /// the target is drawingnumber5Value. The description suffix follows fVerColourCodeBoth.
        /// Unlike the other methods, RepladDrawing is called only once, after the alias surface is
        /// complete.
        /// </summary>
        public static bool CreateDrawingforVERhandleLocationGrp500(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {

            // A null or non-numeric drawingnumber1Value behaves as in the knob method: null looks
            // up number 0, and bad text throws before anything changes.
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // After this, the same object carries drawingnumber5Value, while the alias
                    // below still refers to drawingnumber1Value.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber5Value));
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    // Reads the source's dimensions into the locals before anything changes them,
                    // because the vertex values derive from these readings.
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);

                    // Clears every surface from the highest index down, so no remaining index
                    // shifts before it is visited.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }

                    string Description = drawing2.Description;
                    // Chooses gkHan2 when fVerColourCodeBoth is true and gkHan1 otherwise.
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface = null;
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias points at the same group and the source number, so the new
                        // drawing refers to the drawing it was copied from.
                        surface.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four zero points are placed so the loop has indexes 1 to 4 to overwrite.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            // Reads, recomputes and writes back each point in order from 1.
                            // Indexes above 4 keep the values read.
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                // Example: with maxx 40, maxy 20 and maxz 30, x1 = 20, x2 = -20,
                                // x3 = 20, x4 = 15 and x5 = 15 - 30 = -15. x1 and x2 are plus and
                                // minus half of maxx, and x4 and x5 are plus and minus half of
                                // maxz.
                                Distance x1 = maxx / 2.0;
                                Distance x2 = x1 - maxx;
                                Distance x3 = maxy;
                                Distance x4 = maxz / 2.0;
                                Distance x5 = x4 - maxz;
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                // Sets the same fixed 600, 1, 600 on every pass. This is
                                // independent of x1 to x5, which were computed from the earlier
                                // readings.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // With the example values, vertices 1 to 4 get last three fields
                                // of (-20, 0, -15), (20, 0, -15), (-20, 20, -15) and (-20, 0, 15).
                                // The first three fields are always 600, 0, 600.
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // Stores the recomputed point at its own index, with the flag
                                // passed through as read.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }


                    }
                    // This is the only hand-back in this method, so the catalogue receives the
                    // drawing only after all changes are made.
                    _object.RepladDrawing(drawing2);
                }
            }


            // Returns true even when no source drawing exists.
            return true;
        }

        /// <summary>
        /// Reads the source from gkHandlesdrwGrp500 by drawingnumber1Value but moves the drawing
        /// into gkHandlesCIHdrwGrp505 as drawingnumber5Value. The derived drawing therefore sits in
        /// a different group from the drawing its alias points at. Geometry and suffix match the
        /// group 500 method.
        /// </summary>
        public static bool CreateDrawingforVERhandleLocationGrp505(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // The target group differs from the lookup group, so the drawing number
                    // changes both group and number.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber5Value));
                    // This first hand-back happens right after renumbering, before the dimensions
                    // are read or the surfaces removed; a second one follows at the end.
                    _object.RepladDrawing(drawing2);
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    // The dimensions are read after the first RepladDrawing and before SetMaxDims,
                    // so they are the values the drawing holds at that point.
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);
                    // Removes surfaces from the last index to the first, so each deletion leaves
                    // the indexes still to visit in place.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;

                    // The suffix is gkHan2 or gkHan1, according to fVerColourCodeBoth.
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface = null;
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias names group 500 and the source number, not the group 505
                        // number the drawing now carries.
                        surface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four zero points give the loop exactly the indexes it assigns.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            // Each pass reads point n, replaces its fields when n is 1 to 4, and
                            // writes it back to n.
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                // Here the fixed dimensions are set before x1 to x5 are computed.
                                // The order makes no difference, since those values come from the
                                // locals rather than from the drawing.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // Same formulas as group 500: maxx 40, maxy 20 and maxz 30 give x1
                                // 20, x2 -20, x3 20, x4 15 and x5 -15.
                                Distance x1 = maxx / 2.0;

                                Distance x2 = x1 - maxx;
                                Distance x3 = maxy;
                                Distance x4 = maxz / 2.0;
                                Distance x5 = x4 - maxz;
                                // Vertex layout is as in group 500: the first three fields are
                                // 600, 0, 600, and vertices 2, 3 and 4 each change one field of
                                // vertex 1 (to x1, x3 and x4 respectively).
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // The flag read from the point is written back unchanged.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }
                    }
                    // Hands back the finished drawing under its group 505 number.
                    _object.RepladDrawing(drawing2);
                }
            }


            // Returns true whether or not the drawing was found.
            return true;
        }


        /// <summary>
        /// Same steps as the group 505 method, but the drawing moves into gkHandlesCIHdrwGrp506 and
        /// every vertex's first field is 300 instead of 600. The alias still points at the group
        /// 500 source.
        /// </summary>
        public static bool CreateDrawingforVERhandleLocationGrp506(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // Renumbers into group 506 while the lookup above used group 500.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber5Value));
                    // The drawing is handed back with its new number before its dimensions are
                    // read or its surfaces cleared.
                    _object.RepladDrawing(drawing2);
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    // These readings are taken before the loop's SetMaxDims replaces the drawing's
                    // dimensions with 600, 1, 600.
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);
                    // Deletes from the highest surface index to 1; zero surfaces means no
                    // deletions.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }


                    string Description = drawing2.Description;
                    // The suffix choice is the same as in the group 500 and 505 methods.
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface = null;
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias refers back to group 500 and drawingnumber1Value.
                        surface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four placeholder points at zero are later overwritten by index.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            // Covers every point on the list; only indexes 1 to 4 receive new
                            // values.
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                // Fixed dimensions of 600, 1, 600 are reapplied on every pass.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // Example: maxx 40, maxy 20 and maxz 30 give x1 20, x2 -20, x3 20,
                                // x4 15 and x5 -15.
                                Distance x1 = maxx / 2.0;
                                Distance x2 = x1 - maxx;
                                Distance x3 = maxy;
                                Distance x4 = maxz / 2.0;
                                Distance x5 = x4 - maxz;
                                // The only difference from group 505 is the first field, 300 here.
                                // Vertex 1 with the example values becomes 300, 0, 600, -20, 0,
                                // -15.
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // Writes each point back at its own index.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }
                    }
                    // Final hand-back under the group 506 number.
                    _object.RepladDrawing(drawing2);
                }
            }


            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// Builds a drawer-handle drawing in gkDrawerHandlesdrwGrp510: the source is
        /// drawingnumber2Value and the target is drawingnumber5Value. The suffix gkDrh2 or gkDrh1
        /// follows fVerColourCodeBoth. This method sets maximum dimensions of 600, 1, 1 and uses
        /// its own first three fields per vertex.
        /// </summary>
        public static bool CreateDrawingforVERhandleLocationGrp510(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber2Value)
        {

            // Both the lookup and the alias below use drawingnumber2Value. Bad text there throws
            // before the drawing is touched.
            Drawing drawing = (_object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // The group stays the same, and only the number changes to
                    // drawingnumber5Value.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber5Value));
                    // First hand-back, taken before the dimensions are read and before the
                    // surfaces are removed.
                    _object.RepladDrawing(drawing2);
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    // The derived values use the dimensions read here, not the 600, 1, 1 set in
                    // the loop.
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);
                    // Descending deletion keeps the remaining surface indexes stable.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;
                    // Appends gkDrh2 when fVerColourCodeBoth is true and gkDrh1 otherwise.
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkDrh2 : gkDrh1));
                    Surface surface = null;
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias points at the drawer group and the source number
                        // drawingnumber2Value.
                        surface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four zero points are added, one for each vertex case below.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            // Indexes above 4 are read and stored back unchanged.
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(1.0);
                                // The third dimension here is 1, where the door and glass-door
                                // methods use 600.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // Example: maxx 40, maxy 20 and maxz 30 give x1 20, x2 -20, x3 20,
                                // x4 15 and x5 -15.
                                Distance x1 = maxx / 2.0;
                                Distance x2 = x1 - maxx;
                                Distance x3 = maxy;
                                Distance x4 = maxz / 2.0;
                                Distance x5 = x4 - maxz;
                                // The first three fields are 300, 0, 0 for vertices 1 and 2. The
                                // last three fields follow the same pattern as the other methods.
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(0.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(0.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    // Vertex 3 alone sets its second field to 1 instead of 0.
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(1.0);
                                    distancez = new Distance(0.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    // Vertex 4 alone sets its third field to 1 instead of 0. With
                                    // the example values it becomes 300, 0, 1, -20, 0, 15.
                                    distancex = new Distance(300.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(1.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // Stores the updated point back at its index, keeping the flag as
                                // read.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }
                    }
                    // Second hand-back, made after the alias surface and description are in place.
                    _object.RepladDrawing(drawing2);
                }
            }


            // Returns true even if the drawer drawing was not found.
            return true;
        }

        /// <summary>
        /// Builds a glass-door handle drawing in gkGlassDoorHandlesdrwGrp515: the source is
        /// drawingnumber1Value and the target is drawingnumber5Value. Unlike the knob method for
        /// the same group, the suffix follows fVerColourCodeBoth, and x4 is half of maxz rather
        /// than half of maxx.
        /// </summary>
        public static bool CreateDrawingforVERhandleLocationGrp515(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {

            // Parses drawingnumber1Value with the same Convert.ToInt32 rules as the other methods.
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    // Keeps the glass-door group and changes only the number.
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber5Value));
                    // Hands back the renumbered drawing before its dimensions are read, whereas
                    // the knob method hands it back after reading them.
                    _object.RepladDrawing(drawing2);
                    Distance maxx = new Distance(0.0);
                    Distance maxy = new Distance(0.0);
                    Distance maxz = new Distance(0.0);
                    // Captures the dimensions that x1 to x5 are derived from.
                    drawing2.GetMaxDims(ref maxx, ref maxy, ref maxz);
                    // Deletes surfaces from the last index down to 1.
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;
                    // Uses gkGlh2 or gkGlh1, chosen by fVerColourCodeBoth rather than by the knob
                    // flag.
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkGlh2 : gkGlh1));
                    Surface surface = null;
                    surface = drawing2.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType(ESurfaceType.ESurface_Alias);
                        surface.SetFlipable(true, false, true);
                        // The alias names the glass-door group and the source number
                        // drawingnumber1Value.
                        surface.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList = null;
                        Distance distancex = new Distance(0.0);
                        Distance distancey = new Distance(0.0);
                        Distance distancez = new Distance(0.0);
                        Distance distancetilt = new Distance(0.0);
                        Distance distancedepth = new Distance(0.0);
                        Distance distancewidth = new Distance(0.0);
                        bool flag = false;
                        pointsList = surface.GetPointsList();
                        // Four zero points are added for the loop to fill.
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        pointsList.AddPoint(distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;
                            // Loops over every point from index 1. Values past the fourth are kept
                            // as read.
                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                // Fixed dimensions of 600, 1, 600 are applied on each pass.
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                // Example: maxx 40, maxy 20 and maxz 30 give x1 20, x2 -20, x3 20,
                                // x4 15 and x5 -15. The knob method would give x4 20 and x5 -10
                                // from the same input.
                                Distance x1 = maxx / 2.0;
                                Distance x2 = x1 - maxx;
                                Distance x3 = maxy;
                                Distance x4 = maxz / 2.0;
                                Distance x5 = x4 - maxz;
                                // Vertices match the group 500 layout: 600, 0, 600, then (x2, 0,
                                // x5), (x1, 0, x5), (x2, x3, x5) and (x2, 0, x4).
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x1;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = x3;
                                    distancewidth = x5;
                                }
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(600.0);
                                    distancey = new Distance(0.0);
                                    distancez = new Distance(600.0);
                                    distancetilt = x2;
                                    distancedepth = new Distance(0.0);
                                    distancewidth = x4;
                                }
                                // Writes each point back with its flag unchanged.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag);
                            }
                        }
                    }

                    // Final hand-back of the finished glass-door drawing.
                    _object.RepladDrawing(drawing2);
                }
            }


            // Returns true whether or not the source drawing was found.
            return true;
        }


    }
}
