/*
 * Builds cup-handle location drawings in a Catalogue. Each method takes an existing handle
 * drawing, gives it a new group and number, and replaces its geometry with one alias surface that
 * refers back to the group and number it was read from. The steps always run in this order: read
 * with GetDrawing, renumber, store with RepladDrawing, capture the old extents, delete every
 * surface, add a suffix to the description chosen by a shared colour-code flag, then add an alias
 * surface with four points. The offsets of those points are derived from the captured extents. The
 * extents must be read before the surfaces go and before SetMaxDims overwrites them. The drawing
 * is stored again at the end so the rebuilt state is kept. The methods differ only in groups,
 * suffix pair, colour flag, fixed positions, the max-dims height and whether the length offsets
 * are mirrored.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        /// <summary>
        /// Turns the drawing stored in group gkHandlesdrwGrp500 under drawingnumber1Value into
        /// drawing drawingnumber7Value of group gkHandlesCIHdrwGrp505, whose only surface aliases
        /// the source group and number. Both strings go through Convert.ToInt32, so a non-numeric
        /// string throws FormatException and a null one becomes 0. The result is always true, even
        /// when no drawing is found, so callers cannot tell from it whether anything changed.
        /// </summary>
        public static bool CreateDrawingforCupHandleVERLocationGrp505(Catalogue _object, string drawingnumber7Value, string drawingnumber1Value)
        {
            //-- read the drawing number 1.
            Drawing tempDrawing = null;
            // When GetDrawing returns null, all the work below is skipped and the method still
            // returns true.
            tempDrawing = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                // calcDrawing and tempDrawing refer to the same object, so the renumbering done
                // through tempDrawing is what RepladDrawing stores, and every later edit applies
                // to the renumbered drawing.
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // From here the drawing carries the target group and number. The source number
                    // survives only in drawingnumber1Value, which the alias surface uses below.
                    tempDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber7Value));
                    // Stores the renumbered drawing before its geometry is rebuilt. The second
                    // RepladDrawing at the end stores the rebuilt state.
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // Captures the source extents now, because the surfaces are deleted next and
                    // SetMaxDims later replaces these values with fixed ones. Every point offset
                    // below is derived from the numbers captured here.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    // Deletes from the highest index down to 1, so removing a surface never shifts
                    // the index of one still to be deleted. With zero surfaces the body never
                    // runs.
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    // Reads the current text so the suffix is appended to whatever description the
                    // source drawing had.
                    String tempString = calcDrawing.Description;

                    // Appends rather than replaces, so running this twice on the same drawing adds
                    // the suffix twice. gkHan2 is used when fVerColourCodeBoth is set, otherwise
                    // gkHan1.
                    calcDrawing.SetDescription(tempString + (fVerColourCodeBoth ? gkHan2 : gkHan1));

                    Surface newSurface = null;
                    // If GetNewSurface returns null, the drawing is still stored below, but with
                    // no surfaces and with the new description.
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        // The drawing's only geometry becomes an alias surface, which draws
                        // another catalogue drawing instead of its own shapes.
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        // Flip flags are passed as true, false, true, because Convert.ToBoolean
                        // maps 1 to true and 0 to false.
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // Points the alias at the group and number this method read from, not at
                        // the new number.
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        // Four zeroed points are added first. The loop below reads each one back
                        // and overwrites it according to its 1-based position.
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                // Reads the stored values into the shared locals. For positions 1
                                // to 4 the switch overwrites everything except visible, so visible
                                // is the only value carried over from the stored point.
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                // The max dimensions are fixed at 600 by 1 by 600 and set on every
                                // pass; they do not depend on the point, so the effect is the same
                                // as setting them once.
                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                Distance DrawingHeightbb = new Distance(600);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                // Offsets are halves of the captured extents. Example: length 400
                                // gives xSwitch 200 and xSwitch2 200 - 400 = -200; height 700
                                // gives zSwitch 350 and zSwitch2 -350.
                                Distance xSwitch = boundingBoxLength / 2;
                                Distance xSwitch2 = xSwitch - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                // All four points share x 600, y 0, z 600. With the example
                                // numbers, point 1 gets length 200 and height -350, point 2 length
                                // -200 and height -350, point 3 adds the full captured width, and
                                // point 4 raises the height to +350.
                                switch (pointNumber)
                                {
                                    case 1:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch;
                                        break;

                                    // A position past the fourth keeps the values GetNthPoint just
                                    // read and is written back unchanged.
                                    default: //-- do nothing.
                                        break;
                                }

                                // Writing back at the same index replaces the zeroed placeholder
                                // added earlier.
                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // Stores the drawing a second time so the cleared surfaces, new description,
                    // fixed max dims and alias surface are kept.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            return true;

        }

        /// <summary>
        /// Runs the same steps as CreateDrawingforCupHandleVERLocationGrp505, reading from
        /// gkHandlesdrwGrp500 and renumbering into gkHandlesCIHdrwGrp506. The only other difference
        /// is that the four alias points sit at x 300 instead of 600.
        /// </summary>
        public static bool CreateDrawingforCupHandleVERLocationGrp506(Catalogue _object, string drawingnumber7Value, string drawingnumber1Value)
        {
            //-- read the drawing number 1.
            Drawing tempDrawing = null;
            tempDrawing = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // The target group is gkHandlesCIHdrwGrp506, while the alias below still names
                    // the source in gkHandlesdrwGrp500.
                    tempDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber7Value));
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // Read before the surfaces are deleted and before SetMaxDims replaces the
                    // extents with 600 by 1 by 600.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    // Counting down from CountSurfaces to 1 keeps the remaining indices valid
                    // while deleting.
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    String tempString = calcDrawing.Description;

                    // The suffix follows fVerColourCodeBoth, as in the 505 variant, and is
                    // appended on every call.
                    calcDrawing.SetDescription(tempString + (fVerColourCodeBoth ? gkHan2 : gkHan1));

                    Surface newSurface = null;
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // The alias refers to the source drawing by its original group and number.
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        // Four placeholder points, each rewritten by position in the loop below.
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                Distance DrawingHeightbb = new Distance(600);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                // Example: captured length 500 gives xSwitch 250 and xSwitch2
                                // -250; captured height 600 gives zSwitch 300 and zSwitch2 -300.
                                Distance xSwitch = boundingBoxLength / 2;
                                Distance xSwitch2 = xSwitch - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                switch (pointNumber)
                                {
                                    // With those numbers, points 1 to 4 get length 250, -250, 250,
                                    // 250; width 0, 0, full captured width, 0; and height -300,
                                    // -300, -300, 300. All are at x 300, y 0, z 600.
                                    case 1:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(600); length = xSwitch; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch;
                                        break;

                                    // Positions above four are written back exactly as they were
                                    // read.
                                    default: //-- do nothing.
                                        break;
                                }

                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // The second store keeps the rebuilt surface, description and max dims.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            // Returns true whether or not the source drawing existed.
            return true;

        }

        /// <summary>
        /// Drawer-handle variant. Source, target and alias all use group gkDrawerHandlesdrwGrp510,
        /// so only the number changes, from drawingnumber2Value to drawingnumber7Value. The suffix
        /// is gkDrh2 or gkDrh1, max dims are 600 by 1 by 1, and the points sit at x 300, z 0, with
        /// point 3 at y 1 and point 4 at z 1.
        /// </summary>
        public static bool CreateDrawingforCupHandleVERLocationGrp510(Catalogue _object, string drawingnumber7Value, string drawingnumber2Value)
        {
            //-- read the drawing number 2.
            Drawing tempDrawing = null;
            tempDrawing = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // Same group as the read, so this moves the drawing to a new number within
                    // gkDrawerHandlesdrwGrp510.
                    tempDrawing.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber7Value));
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // The captured extents feed the offsets below. They are read before deletion
                    // and before SetMaxDims.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    // Deletes from the last surface back to the first, leaving the drawing empty
                    // for the single alias surface.
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    String tempString = calcDrawing.Description;

                    // gkDrh2 is used when fVerColourCodeBoth is set, otherwise gkDrh1.
                    calcDrawing.SetDescription(tempString + (fVerColourCodeBoth ? gkDrh2 : gkDrh1));

                    Surface newSurface = null;
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // The alias names the same group with the source number
                        // drawingnumber2Value, so target and alias differ only by number.
                        newSurface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                // Unlike the other methods, the height bound here is 1 instead of
                                // 600.
                                Distance DrawingHeightbb = new Distance(1);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                // Example: captured length 300 and height 40 give xSwitch 150,
                                // xSwitch2 -150, zSwitch 20 and zSwitch2 -20.
                                Distance xSwitch = boundingBoxLength / 2;
                                Distance xSwitch2 = xSwitch - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                // Length, width and height offsets follow the same pattern as the
                                // 505 and 506 variants. Only the positions differ: x 300 and z 0
                                // for points 1 to 3, point 3 moved to y 1, and point 4 moved to z
                                // 1.
                                switch (pointNumber)
                                {
                                    case 1:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(0); length = xSwitch; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(0); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(300); y = new Distance(1); z = new Distance(0); length = xSwitch; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(300); y = new Distance(0); z = new Distance(1); length = xSwitch; width = new Distance(0); height = zSwitch;
                                        break;

                                    default: //-- do nothing.
                                        break;
                                }

                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // Stores the rebuilt drawing under its new number.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            return true;

        }

        /// <summary>
        /// Glass-door variant. It reads, renumbers and aliases in group gkGlassDoorHandlesdrwGrp515
        /// and uses suffix gkGlh2 or gkGlh1. Its length offsets are mirrored relative to the 505
        /// variant: points 1, 3 and 4 take the negative half-length and point 2 the positive one.
        /// </summary>
        public static bool CreateDrawingforCupHandleVERLocationGrp515(Catalogue _object, string drawingnumber7Value, string drawingnumber1Value)
        {
            //-- read the drawing number 1.
            Drawing tempDrawing = null;
            tempDrawing = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // Renumbers within the same group, from drawingnumber1Value to
                    // drawingnumber7Value.
                    tempDrawing.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber7Value));
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // Captured before deletion and before SetMaxDims, so the offsets reflect the
                    // source geometry.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    String tempString = calcDrawing.Description;

                    // gkGlh2 is used when fVerColourCodeBoth is set, otherwise gkGlh1.
                    calcDrawing.SetDescription(tempString + (fVerColourCodeBoth ? gkGlh2 : gkGlh1));

                    Surface newSurface = null;
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // The alias keeps pointing at the source number in the glass-door group.
                        newSurface.SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                Distance DrawingHeightbb = new Distance(600);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                // Example: captured length 800 gives xSwitch 400 and xSwitch2
                                // -400, so points 1, 3 and 4 get length -400 and point 2 gets 400.
                                Distance xSwitch = boundingBoxLength / 2;
                                Distance xSwitch2 = xSwitch - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                switch (pointNumber)
                                {
                                    // Heights match the other variants: minus half for points 1 to
                                    // 3 and plus half for point 4, with x 600, y 0, z 600
                                    // throughout.
                                    case 1:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch;
                                        break;

                                    default: //-- do nothing.
                                        break;
                                }

                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // Stores the rebuilt glass-door drawing.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            return true;

        }

        /// <summary>
        /// Horizontal variant in gkHandlesdrwGrp500. It moves the drawing from drawingnumber2Value
        /// to drawingnumber8Value and takes its suffix from fHorColourCodeBoth instead of
        /// fVerColourCodeBoth. The point values match the glass-door variant: mirrored lengths,
        /// with x 600, y 0, z 600.
        /// </summary>
        public static bool CreateDrawingforCupHandleHORLocationGrp500(Catalogue _object, string drawingnumber8Value, string drawingnumber2Value)
        {
            //-- read the drawing number 2.
            Drawing tempDrawing = null;
            tempDrawing = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // Stays in gkHandlesdrwGrp500; only the number changes.
                    tempDrawing.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber8Value));
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // Extents are taken from the source geometry before it is cleared.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    String tempString = calcDrawing.Description;

                    // gkHan2 is used when fHorColourCodeBoth is set, otherwise gkHan1.
                    calcDrawing.SetDescription(tempString + (fHorColourCodeBoth ? gkHan2 : gkHan1));

                    Surface newSurface = null;
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // The alias names the source number drawingnumber2Value in the same group.
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                Distance DrawingHeightbb = new Distance(600);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                // Example: captured height 500 gives zSwitch 250 and zSwitch2
                                // -250; captured length 600 gives xSwitch 300 and xSwitch2 -300.
                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                Distance xSwitch = boundingBoxLength / 2;
                                Distance xSwitch2 = xSwitch - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                switch (pointNumber)
                                {
                                    // Point 2 alone uses the positive half-length; points 1, 3 and
                                    // 4 use the negative one.
                                    case 1:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch;
                                        break;

                                    default: //-- do nothing.
                                        break;
                                }

                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // Stores the rebuilt drawing.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            // Returns true whatever the outcome.
            return true;
        }

        /// <summary>
        /// Horizontal counterpart of CreateDrawingforCupHandleVERLocationGrp505. It reads from
        /// gkHandlesdrwGrp500 under drawingnumber1Value, renumbers into gkHandlesCIHdrwGrp505 under
        /// drawingnumber8Value, takes its suffix from fHorColourCodeBoth, and uses mirrored length
        /// offsets.
        /// </summary>
        public static bool CreateDrawingforCupHandleHORLocationGrp505(Catalogue _object, string drawingnumber8Value, string drawingnumber1Value)
        {
            //-- read the drawing number 1.
            Drawing tempDrawing = null;
            tempDrawing = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
            if (tempDrawing != null)
            {
                Drawing calcDrawing = null;
                calcDrawing = tempDrawing;

                if (tempDrawing != null)
                {
                    // The drawing leaves the source group and is given the gkHandlesCIHdrwGrp505
                    // group with number drawingnumber8Value.
                    tempDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber8Value));
                    _object.RepladDrawing(calcDrawing);

                    Distance boundingBoxLength = new Distance(0);
                    Distance boundingBoxWidth = new Distance(0);
                    Distance boundingBoxHeight = new Distance(0);

                    // Captured now, because deletion and SetMaxDims follow.
                    calcDrawing.GetMaxDims(ref boundingBoxLength, ref boundingBoxWidth, ref boundingBoxHeight);

                    int surfaceCount;
                    for (surfaceCount = calcDrawing.CountSurfaces(); 0 < surfaceCount; surfaceCount--)
                    {
                        calcDrawing.DeleteNthSurface(surfaceCount);
                    }

                    String tempString = calcDrawing.Description;

                    // gkHan2 is used when fHorColourCodeBoth is set, otherwise gkHan1.
                    calcDrawing.SetDescription(tempString + (fHorColourCodeBoth ? gkHan2 : gkHan1));

                    Surface newSurface = null;
                    newSurface = calcDrawing.GetNewSurface();
                    if (newSurface != null)
                    {
                        newSurface.SetType(ESurfaceType.ESurface_Alias);
                        newSurface.SetFlipable(Convert.ToBoolean(1), Convert.ToBoolean(0), Convert.ToBoolean(1));
                        // The alias refers back to gkHandlesdrwGrp500 and the source number.
                        newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));

                        PointsList pointsList = null;

                        Distance x = new Distance(0);
                        Distance y = new Distance(0);
                        Distance z = new Distance(0);

                        Distance length = new Distance(0);
                        Distance width = new Distance(0);
                        Distance height = new Distance(0);

                        bool visible = Convert.ToBoolean(0);
                        pointsList = newSurface.GetPointsList();

                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);
                        pointsList.AddPoint(x, y, z, length, width, height, visible);

                        if (pointsList != null)
                        {
                            int pointsCount = pointsList.CountPoints();
                            int pointNumber;
                            for (pointNumber = 1; pointNumber <= pointsCount; pointNumber++)
                            {
                                pointsList.GetNthPoint(pointNumber, ref x, ref y, ref z, ref length, ref width, ref height, ref visible);

                                Distance DrawingLengthbb = new Distance(600);
                                Distance DrawingWidthbb = new Distance(1);
                                Distance DrawingHeightbb = new Distance(600);

                                calcDrawing.SetMaxDims(DrawingLengthbb, DrawingWidthbb, DrawingHeightbb);

                                Distance zSwitch = boundingBoxHeight / 2;
                                Distance zSwitch2 = zSwitch - boundingBoxHeight;

                                // Half the length minus the full length, computed in one
                                // expression without an xSwitch local. Example: length 400 gives
                                // -200.
                                Distance xSwitch2 = boundingBoxLength / 2 - boundingBoxLength;

                                Distance widthbb = boundingBoxWidth;

                                switch (pointNumber)
                                {
                                    case 1:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 2:
                                        // The positive half-length is computed inline. With length
                                        // 400 it is 200, the only positive length among the four
                                        // points.
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = boundingBoxLength / 2; width = new Distance(0); height = zSwitch2;
                                        break;
                                    case 3:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = widthbb; height = zSwitch2;
                                        break;
                                    case 4:
                                        x = new Distance(600); y = new Distance(0); z = new Distance(600); length = xSwitch2; width = new Distance(0); height = zSwitch;
                                        break;

                                    default: //-- do nothing.
                                        break;
                                }

                                pointsList.SetNthPoint(pointNumber, x, y, z, length, width, height, visible);
                            }
                        }
                    }

                    // Stores the rebuilt drawing under the new group and number.
                    _object.RepladDrawing(calcDrawing);
                }
            }

            // Returns true even when the source drawing was missing.
            return true;

        }

    }
}
