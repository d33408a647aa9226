/*
 * Rebuilds handle drawings in a catalogue. Each public method takes the drawing stored under one
 * number in a fixed drawing group, renumbers it to a second number and stores it back with
 * RepladDrawing. It then reads the drawing's old maximum dimensions, deletes all its surfaces and
 * appends a colour-code suffix to its description. Flat four-point surfaces are built from those
 * dimensions at fixed positions, and the finished drawing is stored again. The group numbers,
 * suffix strings and flags are public static state kept between calls, so any change to them
 * alters what every later call produces.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting;


namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Created once, when the class is first initialised, and shared by every member of this
        /// partial class.
        /// </summary>
        private static FusionSystem kSystem = new FusionSystem();

        /// <summary>
        /// Drawing group numbers passed to GetDrawing, SetDrawingNumber and SetAliasDrawingNumber:
        /// the first builder below uses 510 and the second uses 515.
        /// </summary>
        public static Int32 gkHandlesdrwGrp500 = 500;
        public static Int32 gkHandlesCIHdrwGrp505 = 505;
        public static Int32 gkHandlesCIHdrwGrp506 = 506;
        public static Int32 gkDrawerHandlesdrwGrp510 = 510;
        public static Int32 gkGlassDoorHandlesdrwGrp515 = 515;


        /// <summary>
        /// Description suffixes, each beginning with a space; the single-code forms are used when
        /// fKnobColourCodeBoth is false. The builders also add their own space, so a drawing
        /// described as "Knob" becomes "Knob  (DRH1)" with two spaces.
        /// </summary>
        public static String gkHan1 = " (HAN1)";
        public static String gkDrh1 = " (DRH1)";
        public static String gkGlh1 = " (GLH1)";

        /// <summary>
        /// Two-code forms, used instead when fKnobColourCodeBoth is true, e.g. "Knob" in group 515
        /// becomes "Knob  (GLH1 GLH2)".
        /// </summary>
        public static String gkHan2 = " (HAN1 HAN2)";
        public static String gkDrh2 = " (DRH1 DRH2)";
        public static String gkGlh2 = " (GLH1 GLH2)";

        /// <summary>
        /// Public static switches that keep their value between calls; the methods in this file
        /// read only fKnobColourCodeBoth, and only when they rewrite the description.
        /// </summary>
        public static Boolean fVerColourCodeBoth = false;
        public static Boolean fHorColourCodeBoth = false;
        public static Boolean fKnobColourCodeBoth = false;


        /// <summary>
        /// Builds a group 510 drawing with two flat surfaces, at x = 150 and x = 450, which are the
        /// quarter and three-quarter points of the 600 x-extent it sets. drawingnumber3Value names
        /// the source drawing and becomes each surface's alias; drawingnumber12Value is the number
        /// the drawing is stored under. Both pass through Convert.ToInt32 before anything is
        /// altered, so non-numeric text throws FormatException with the catalogue unchanged.
        /// Returns true whether or not the source drawing exists.
        /// </summary>
        public static Boolean CreateDrawingforTwoHandlesforDrawersHORGrp510Knob (Catalogue _object,
                                                                               String drawingnumber12Value,
                                                                               String drawingnumber3Value)
        {
            // A null result skips all the work below and the method still returns true.
            Drawing cloneddrawing = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
      
            if (cloneddrawing != null)
            {
                Drawing drawing = cloneddrawing;
                if (cloneddrawing != null)
                {
                    // The drawing is renumbered and stored before its geometry is rebuilt; the
                    // RepladDrawing at the end stores it again with the new surfaces.
                    cloneddrawing.SetDrawingNumber (gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber12Value));
                    _object.RepladDrawing(drawing);

                    Distance distanceG = new Distance(0.0);
                    Distance distanceG2 = new Distance(0.0);
                    Distance distanceG3 = new Distance(0.0);

                    // Reads the source extents before any SetMaxDims call below can replace them,
                    // and every vertex value is derived from these three. For example, extents 80
                    // x 12 x 30 give halfXMax 40, halfXMaxMinusDrw -40, depth 12, halfHighMax 15
                    // and halfHighMaxMinusHan -15.
                    drawing.GetMaxDims(ref distanceG, ref distanceG2, ref distanceG3);

                    // Counts down from CountSurfaces to 1, deleting each index in turn; with no
                    // surfaces the loop does not run.
                    for (Int32 i = drawing.CountSurfaces(); 0 < i; i--)
                    {      
                        drawing.DeleteNthSurface(i);
                    }

                    String descriptionDRw = drawing.Description;
                    // With fKnobColourCodeBoth set, the suffix is the two-code DRH form, otherwise
                    // the single-code one.
                    drawing.SetDescription (descriptionDRw + " " + (fKnobColourCodeBoth?gkDrh2:gkDrh1));

                    Surface surface = null;
                    surface = drawing.GetNewSurface();
                    if (surface != null)
                    {
                        // Both surfaces get the same type and flip settings. The alias refers back
                        // to the source drawing number, not the new one.
                        surface.SetType((ESurfaceType)1);
                        surface.SetFlipable(true, false, true);
                        surface.SetAliasDrawingNumber (gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));

                        PointsList pointsList = null;
                        Distance distance = new Distance(0.0);
                        Distance distance2 = new Distance(0.0);
                        Distance distance3 = new Distance(0.0);
                        Distance distance4 = new Distance(0.0);
                        Distance distance5 = new Distance(0.0);
                        Distance distance6 = new Distance(0.0);
                        Boolean flag = false;

                        pointsList = surface.GetPointsList();
                        // Adds four all-zero points. For vertices 1 to 4 the loop below replaces
                        // every coordinate, so here they mostly set the vertex count; the false
                        // flag is read back and kept.
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);

                        if (pointsList != null)
                        {
                            // Runs over every point the list reports. Vertices 1 to 4 get fixed
                            // values, and any further point is read by GetNthPoint and written
                            // back unchanged.
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;

                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                Distance distancex = new Distance(0.0);
                                Distance distancey = new Distance(0.0);
                                Distance distancez = new Distance(0.0);
                                Distance distancetilt = new Distance(0.0);
                                Distance distancedepth = new Distance(0.0);
                                Distance distancewidth = new Distance(0.0);
                                System.Boolean flag2 = false;

                                // Fills the fresh locals with the stored point, so the flag, and
                                // any vertex past 4, keep their stored values when SetNthPoint
                                // writes them back.
                                pointsList.GetNthPoint(indexOfvertex, ref distancex, ref distancey, ref distancez, ref distancetilt, ref distancedepth, ref distancewidth, ref flag2);

                                // Fix max dims of drawing
                                Distance xMax = new Distance(600);
                                Distance yMax = new Distance(1);
                                Distance zMax = new Distance(1);
                                // The same 600 x 1 x 1 extents are set on every pass. The values
                                // below still come from the extents read before the surfaces were
                                // deleted, not from these.
                                drawing.SetMaxDims (xMax, yMax, zMax);

                                // halfXMaxMinusDrw is half the width minus the full width, i.e.
                                // minus half of it. A width of 80 gives 40 and -40, so vertices 1
                                // and 2 span the source width centred on zero in the fourth value.
                                Distance halfXMax         = distanceG / 2;
                                Distance halfXMaxMinusDrw = halfXMax - distanceG;

                                Distance depth      = distanceG2;

                                // The height is split the same way: 30 gives 15 and -15, and only
                                // vertex 4 uses the positive half.
                                Distance halfHighMax         = distanceG3 / 2;
                                Distance halfHighMaxMinusHan = halfHighMax - distanceG3;
                                
                                // All four vertices keep x = 150. Compared with vertex 1, vertex 2
                                // changes only the fourth value to +half width; vertex 3 sets y =
                                // 1 and the fifth value to the source depth; vertex 4 sets z = 1
                                // and the sixth value to +half height.
                                if (indexOfvertex == 1)
                                {
                                    distancex = new Distance(150);
                                    distancey = new Distance(0);
                                    distancez = new Distance(0);
                                    distancetilt = halfXMaxMinusDrw;
                                    distancedepth = new Distance(0);
                                    distancewidth = halfHighMaxMinusHan;

                                }
                                
                                else if (indexOfvertex == 2)
                                {
                                    distancex = new Distance(150);
                                    distancey = new Distance(0);
                                    distancez = new Distance(0);
                                    distancetilt = halfXMax;
                                    distancedepth = new Distance(0);
                                    distancewidth = halfHighMaxMinusHan;

                                }
                                
                                else if (indexOfvertex == 3)
                                {
                                    distancex = new Distance(150);
                                    distancey = new Distance(1);
                                    distancez = new Distance(0);
                                    distancetilt = halfXMaxMinusDrw;
                                    distancedepth = depth;
                                    distancewidth = halfHighMaxMinusHan;

                                }
                                
                                else if (indexOfvertex == 4)
                                {
                                    distancex = new Distance(150);
                                    distancey = new Distance(0);
                                    distancez = new Distance(1);
                                    distancetilt = halfXMaxMinusDrw;
                                    distancedepth = new Distance(0);
                                    distancewidth = halfHighMax;

                                }

                                // Writes the vertex back, including points past 4 that matched no
                                // branch and so keep what GetNthPoint read.
                                pointsList.SetNthPoint(indexOfvertex, distancex, distancey, distancez, distancetilt, distancedepth, distancewidth, flag2);

                            } // Points in Outer Surface

                        } // Not Null pointsList

                    } // Surface 1 Not Null

                    // Second surface repeats the first one's extents, type, flip settings, alias
                    // and vertex pattern, with x = 450 instead of 150.
                    Surface surface2 = null;
                    surface2 = drawing.GetNewSurface();
                    if (surface2 != null)
                    {
                        surface2.SetType((ESurfaceType)1);
                        surface2.SetFlipable(true, false, true);
                        surface2.SetAliasDrawingNumber (gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));

                        PointsList pointsList2 = null;
                        Distance distance2a = new Distance(0.0);
                        Distance distance2b = new Distance(0.0);
                        Distance distance2c = new Distance(0.0);
                        Distance distance2d = new Distance(0.0);
                        Distance distance2e = new Distance(0.0);
                        Distance distance2f = new Distance(0.0);
                        // These six distances and flag2 serve first as the values added and then
                        // as the targets GetNthPoint fills on each pass, so every vertex starts
                        // from its stored values.
                        Boolean flag2 = false;

                        pointsList2 = surface2.GetPointsList();
                        pointsList2.AddPoint(distance2a, distance2b, distance2c, distance2d, distance2e, distance2f, flag2);
                        pointsList2.AddPoint(distance2a, distance2b, distance2c, distance2d, distance2e, distance2f, flag2);
                        pointsList2.AddPoint(distance2a, distance2b, distance2c, distance2d, distance2e, distance2f, flag2);
                        pointsList2.AddPoint(distance2a, distance2b, distance2c, distance2d, distance2e, distance2f, flag2);

                        if (pointsList2 != null)
                        {
                            int numberOfPoints2 = pointsList2.CountPoints();
                            int indexOfvertex2 = 1;

                            for (indexOfvertex2 = 1; indexOfvertex2 <= numberOfPoints2; indexOfvertex2++)
                            {
                                pointsList2.GetNthPoint(indexOfvertex2, ref distance2a, ref distance2b, ref distance2c, ref distance2d, ref distance2e, ref distance2f, ref flag2);

                                // Fix max dims of drawing
                                Distance xMax = new Distance(600);
                                Distance yMax = new Distance(1);
                                Distance zMax = new Distance(1);
                                drawing.SetMaxDims (xMax, yMax, zMax);

                                Distance halfXMax         = distanceG / 2;
                                Distance halfXMaxMinusDrw = halfXMax - distanceG;

                                Distance depth      = distanceG2;

                                Distance halfHighMax         = distanceG3 / 2;
                                Distance halfHighMaxMinusHan = halfHighMax - distanceG3;

                                // Same offsets as the first surface: with extents 80 x 12 x 30,
                                // vertex 2 gets fourth value 40, vertex 3 fifth value 12, and
                                // vertex 4 sixth value 15, while the rest stay at -40, 0 and -15.
                                if (indexOfvertex2 == 1)
                                {
                                    distance2a = new Distance(450);
                                    distance2b = new Distance(0);
                                    distance2c = new Distance(0);
                                    distance2d = halfXMaxMinusDrw;
                                    distance2e = new Distance(0);
                                    distance2f = halfHighMaxMinusHan;

                                }
                                
                                else if (indexOfvertex2 == 2)
                                {
                                    distance2a = new Distance(450);
                                    distance2b = new Distance(0);
                                    distance2c = new Distance(0);
                                    distance2d = halfXMax;
                                    distance2e = new Distance(0);
                                    distance2f = halfHighMaxMinusHan;
                                }
                                
                                else if (indexOfvertex2 == 3)
                                {
                                    distance2a = new Distance(450);
                                    distance2b = new Distance(1);
                                    distance2c = new Distance(0);
                                    distance2d = halfXMaxMinusDrw;
                                    distance2e = depth;
                                    distance2f = halfHighMaxMinusHan;
                                }
                                
                                else if (indexOfvertex2 == 4)
                                {
                                    distance2a = new Distance(450);
                                    distance2b = new Distance(0);
                                    distance2c = new Distance(1);
                                    distance2d = halfXMaxMinusDrw;
                                    distance2e = new Distance(0);
                                    distance2f = halfHighMax;
                                }

                                pointsList2.SetNthPoint(indexOfvertex2, distance2a, distance2b, distance2c, distance2d, distance2e, distance2f, flag2);

                            } // Points in Inner Surface

                        } // Not null pointsList2

                    } // Surface 2 Not Null

                    // Stores the drawing a second time, now with both new surfaces, the suffixed
                    // description and 600 x 1 x 1 extents.
                    _object.RepladDrawing(drawing);

                } // null drawing

            } // null cloneddrawing

            // Every path that does not throw ends here, so the result does not tell the caller
            // whether a drawing was rebuilt.
            return true;

        } // CreateDrawingforTwoHandlesforDrawersHORGrp510Knob


        /// <summary>
        /// Same sequence as the group 510 builder, but for group 515 and with a single surface. The
        /// extents are set to 600 x 1 x 600, and all four vertices sit at x = 600, y = 0, z = 600.
        /// The description gets the GLH suffix chosen by fKnobColourCodeBoth, and the surface alias
        /// again refers to the source drawing number. Returns true whether or not the source
        /// drawing exists.
        /// </summary>
        public static Boolean CreateDrawingforTwoHandlesforDrawersHORGrp515Knob (Catalogue _object,
                                                                               String drawingnumber12Value,
                                                                               String drawingnumber3Value)
        {
            Drawing cloneddrawing = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
      
            if (cloneddrawing != null)
            {
                Drawing drawing = cloneddrawing;
                if (cloneddrawing != null)
                {
                    // Renumbered and stored before the rebuild, as in the group 510 builder.
                    cloneddrawing.SetDrawingNumber (gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber12Value));
                    _object.RepladDrawing(drawing);

                    Distance distanceG = new Distance(0.0);
                    Distance distanceG2 = new Distance(0.0);
                    Distance distanceG3 = new Distance(0.0);

                    // Read before the loop's SetMaxDims, so the 600 x 1 x 600 set there does not
                    // feed the vertex values.
                    drawing.GetMaxDims(ref distanceG, ref distanceG2, ref distanceG3);

                    for (Int32 i = drawing.CountSurfaces(); 0 < i; i--)
                    {      
                        drawing.DeleteNthSurface(i);
                    }

                    String descriptionDRw = drawing.Description;
                    drawing.SetDescription (descriptionDRw + " " + (fKnobColourCodeBoth?gkGlh2:gkGlh1));

                    Surface surface = null;
                    surface = drawing.GetNewSurface();
                    if (surface != null)
                    {
                        surface.SetType((ESurfaceType)1);
                        surface.SetFlipable(true, false, true);
                        surface.SetAliasDrawingNumber (gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));

                        PointsList pointsList = null;
                        Distance distance = new Distance(0.0);
                        Distance distance2 = new Distance(0.0);
                        Distance distance3 = new Distance(0.0);
                        Distance distance4 = new Distance(0.0);
                        Distance distance5 = new Distance(0.0);
                        Distance distance6 = new Distance(0.0);
                        Boolean flag = false;

                        // The four zero points set the vertex count; the same six locals and flag
                        // are then reused as the targets GetNthPoint fills.
                        pointsList = surface.GetPointsList();
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);
                        pointsList.AddPoint(distance, distance2, distance3, distance4, distance5, distance6, flag);

                        if (pointsList != null)
                        {
                            int numberOfPoints = pointsList.CountPoints();
                            int indexOfvertex = 1;

                            for (indexOfvertex = 1; indexOfvertex <= numberOfPoints; indexOfvertex++)
                            {
                                pointsList.GetNthPoint(indexOfvertex, ref distance, ref distance2, ref distance3, ref distance4, ref distance5, ref distance6, ref flag);

                                // Fix max dims of drawing
                                Distance xMax = new Distance(600);
                                Distance yMax = new Distance(1);
                                Distance zMax = new Distance(600);
                                // Unlike the group 510 builder, z is also given 600 here, matching
                                // the z = 600 that every vertex uses.
                                drawing.SetMaxDims (xMax, yMax, zMax);

                                Distance halfXMax         = distanceG / 2;
                                Distance halfXMaxMinusDrw = halfXMax - distanceG;

                                Distance depth      = distanceG2;

                                Distance halfHighMax         = distanceG3 / 2;
                                Distance halfHighMaxMinusHan = halfHighMax - distanceG3;

                                // Because x, y and z are equal for all four vertices, they differ
                                // only in the last three values. With extents 80 x 12 x 30, vertex
                                // 2 has fourth value 40 instead of -40, vertex 3 fifth value 12
                                // instead of 0, and vertex 4 sixth value 15 instead of -15.
                                if (indexOfvertex == 1)
                                {
                                    distance = new Distance(600);
                                    distance2 = new Distance(0);
                                    distance3 = new Distance(600);
                                    distance4 = halfXMaxMinusDrw;
                                    distance5 = new Distance(0);
                                    distance6 = halfHighMaxMinusHan;

                                }
                                
                                else if (indexOfvertex == 2)
                                {
                                    distance = new Distance(600);
                                    distance2 = new Distance(0);
                                    distance3 = new Distance(600);
                                    distance4 = halfXMax;
                                    distance5 = new Distance(0);
                                    distance6 = halfHighMaxMinusHan;
                                }
                                
                                else if (indexOfvertex == 3)
                                {
                                    distance = new Distance(600);
                                    distance2 = new Distance(0);
                                    distance3 = new Distance(600);
                                    distance4 = halfXMaxMinusDrw;
                                    distance5 = depth;
                                    distance6 = halfHighMaxMinusHan;
                                }
                                
                                else if (indexOfvertex == 4)
                                {
                                    distance = new Distance(600);
                                    distance2 = new Distance(0);
                                    distance3 = new Distance(600);
                                    distance4 = halfXMaxMinusDrw;
                                    distance5 = new Distance(0);
                                    distance6 = halfHighMax;
                                }

                                pointsList.SetNthPoint(indexOfvertex, distance, distance2, distance3, distance4, distance5, distance6, flag);

                            } // Points in Outer Surface

                        } // Not Null pointsList

                    } // Surface 1 Not Null

                    // Stores the drawing again with its single new surface, suffixed description
                    // and 600 x 1 x 600 extents.
                    _object.RepladDrawing(drawing);

                } // null drawing

            } // null cloneddrawing

            return true;

        } // CreateDrawingforTwoHandlesforDrawersHORGrp515Knob

    } // End of Class AutoHandleCreation

} // End of Namespace Zensania.Fusion.Scripting
