/*
 * Rebuilds handle drawings in a catalogue so that each becomes a single alias surface. Each public
 * method looks up a drawing by a group constant and a number parsed from one string argument, then
 * renumbers it from a second string and passes it to RepladDrawing. It then strips the drawing's
 * surfaces, appends a colour-code suffix to its description, and adds one alias surface that
 * refers back to the group and number used for the lookup. That surface gets four points whose
 * r-values come from the drawing's extents as read before the rebuild (plus or minus half width,
 * the full height, plus or minus half depth), while x, y, z and the new maximum dimensions are
 * fixed numbers per method. The methods share the static flags fVerColourCodeBoth and
 * fHorColourCodeBoth and the class's group and suffix constants, and differ only in those
 * constants, the fixed numbers and which arguments feed the lookup and the renumbering.
 */
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
   public static partial class AutoHandleCreation
   {
      //Handle CUP VER Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallVERUnitsGrp510(Catalogue _object, string drawingnumber9Value, string drawingnumber2Value)
      {
        // Vertical group-510 variant. It looks up the drawing in gkDrawerHandlesdrwGrp510 under
        // drawingnumber2Value and renumbers it to drawingnumber9Value in the same group. Both
        // strings go through Convert.ToInt32, so a non-numeric string throws FormatException
        // before the drawing is modified, and a null string becomes 0.
        Drawing drawing = null;
        // When GetDrawing returns null, all of the work below is skipped and the method still
        // returns true.
        drawing = _object.GetDrawing(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber2Value));
        if (drawing != null)
        {
            Drawing drawinggrp505 = null;
            drawinggrp505 = drawing; 
            if (drawing != null)
             {
                    // The number changes before the first RepladDrawing, so that call receives the
                    // drawing already renumbered but with its old surfaces; the rebuilt state is
                    // handed over again at the end.
                    drawing.SetDrawingNumber(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber9Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // w, h and d are captured here, before SetMaxDims in the loop sets fixed
                    // sizes, so every point below is derived from the drawing's extents as they
                    // were on entry.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // Surface indices are 1-based and deletion runs from the last index down to 1,
                    // so each call removes the current last surface and no index still to be
                    // visited shifts; a count of 0 skips the loop.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // The suffix is appended rather than replacing the text, so running this twice
                    // on the same drawing appends it twice. A set fVerColourCodeBoth picks gkDrh2,
                    // otherwise gkDrh1.
                    drawinggrp505.SetDescription(description + (AutoHandleCreation.fVerColourCodeBoth ? gkDrh2 : gkDrh1));
                       
                  Surface newSurface = null;
                  // If no surface is returned, the drawing is left with no surfaces but keeps its
                  // new number and description, and it is still passed to RepladDrawing at the
                  // end.
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    // The alias refers to group 510 under drawingnumber2Value, the number the
                    // drawing had before renumbering, not drawingnumber9Value. It is flipable on
                    // the first and third axes and starts flipped only on the third.
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    newSurface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber2Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Four all-zero placeholder points are appended; the loop below
                            // overwrites each one by index.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       // num is read after the four additions. If the list already held points,
                       // indices 1 to 4 still receive the new values, and any later points are
                       // read and written back unchanged.
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                // For indices 1 to 4 the values read here are replaced below, so
                                // they survive only for indices above 4.
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(1.0);
                                // The same fixed 600 by 1 by 1 maximum is set on every pass, so
                                // after the loop the result equals a single call.
                                drawinggrp505.SetMaxDims(mw, mh, md);
                                // Example with w=400, h=30, d=20: half_width=200,
                                // width_n=200-400=-200, length=30, half_height=10,
                                // height_n=10-20=-10. Thus width_n and height_n are the negated
                                // halves.
                                Distance half_width = w / 2.0;
                                Distance width_n = half_width - w;
                                Distance length = h;
                                Distance half_height = d / 2.0;
                                Distance height_n = half_height - d;
                          // With that example the points become x,y,z 300,0,0 with r -values
                          // 200,0,-10; 300,0,0 with -200,0,-10; 300,1,0 with 200,30,-10; and
                          // 300,0,1 with 200,0,10. Point 2 mirrors rx, point 3 adds the full h in
                          // ry, and point 4 turns rz positive.
                          if(index == 1)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(0.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 2)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(0.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 3)
                          {
                             x = new Distance(300.0);
                             y = new Distance(1.0);
                             z = new Distance(0);
                             rx = half_width;
                             ry = length;
                             rz = height_n;
                          }
                          if (index == 4)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(1.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = half_height;
                          }
                                // The flag is written back as read. For an index above 4 no branch
                                // matches, so that point is stored as it was.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Second hand-over, after surfaces, description and maximum dimensions
                    // changed. It runs even when no new surface was created.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 
            
         // Reached on every path that does not throw, including a failed lookup, so the result
         // carries no success information.
         return true;
      }
      //Handle CUP VER Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallVERUnitsGrp515(Catalogue _object, string drawingnumber9Value, string drawingnumber1Value)
      {
         // Vertical group-515 variant. Lookup and alias both use gkGlassDoorHandlesdrwGrp515 with
         // drawingnumber1Value, and the drawing is renumbered to drawingnumber9Value in the same
         // group. The steps match the vertical group-510 method; only the fixed numbers and the
         // order of rx signs differ.
         Drawing drawing = null;
         drawing = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, System.Convert.ToInt32(drawingnumber1Value));
            if (drawing != null)
            {
                Drawing drawinggrp505 = null;
                drawinggrp505 = drawing; 
                if (drawing != null)
                 {
                    // drawingnumber9Value is converted here, so a non-numeric value throws after
                    // the lookup but before the drawing is changed.
                    drawing.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, System.Convert.ToInt32(drawingnumber9Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // Read before SetMaxDims below, so the point values use the drawing's extents
                    // from before this method.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // Removes every existing surface, highest index first, so the drawing ends
                    // with only the alias surface added below.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // A set fVerColourCodeBoth selects gkGlh2, otherwise gkGlh1; the suffix is
                    // added to whatever description is already there.
                    drawinggrp505.SetDescription(description + (AutoHandleCreation.fVerColourCodeBoth ? gkGlh2 : gkGlh1));                 
                  Surface newSurface = null;
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    // The alias refers to the pre-renumbering number, drawingnumber1Value, in
                    // group 515.
                    newSurface.SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, System.Convert.ToInt32(drawingnumber1Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Four zero placeholders, overwritten by index in the loop.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       // As in the group-510 method, only indices 1 to 4 get new values.
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(600.0);
                                // Fixed maximum of 600 by 1 by 600, set again on each pass. Unlike
                                // the group-510 methods, the third dimension here is 600, not 1.
                                drawinggrp505.SetMaxDims(mw, mh, md);
                                // With w=400, h=30, d=20: half_width=200, width_n=-200, length=30,
                                // half_height=10, height_n=-10.
                                Distance half_width = w / 2.0;
                                Distance width_n = half_width - w;
                                Distance length = h;
                                Distance half_height = d / 2.0;
                                Distance height_n = half_height - d;
                          // Every point uses x=600, y=0, z=600. With the example the r-values are
                          // -200,0,-10; 200,0,-10; -200,30,-10; -200,0,10. Here point 2 carries
                          // the positive rx, the reverse of the group-510 order.
                          if(index == 1)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 2)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 3)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = length;
                             rz = height_n;
                          }
                          if (index == 4)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = half_height;
                          }
                                // Points beyond the fourth are written back exactly as read.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Hands over the rebuilt drawing, whether or not a surface was created.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 
         // True whenever nothing throws, even if the lookup found nothing.
         return true;
      }
      

      //Handle CUP HOR Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallHORUnitsGrp500(Catalogue _object, string drawingnumber10Value, string drawingnumber2Value)
      {
         // Horizontal group-500 variant. Lookup, renumbering and alias all use gkHandlesdrwGrp500;
         // lookup and alias take drawingnumber2Value, and the new number comes from
         // drawingnumber10Value.
         Drawing drawing = null;
         //DRawing Master Grp 500 
         drawing = _object.GetDrawing(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber2Value));
         if (drawing != null)
            {
                Drawing drawinggrp505 = null;
                drawinggrp505 = drawing; 
                if (drawing != null)
                 {
                    // A non-numeric drawingnumber10Value throws here, after the lookup and before
                    // any change.
                    drawing.SetDrawingNumber(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber10Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // Captured before the maximum is overwritten in the loop, so the point values
                    // reflect the original extents.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // Counting down clears all surfaces without index shifts; an already empty
                    // drawing skips this.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // Uses the horizontal flag fHorColourCodeBoth, choosing gkHan2 when set and
                    // gkHan1 otherwise.
                    drawinggrp505.SetDescription(description + (AutoHandleCreation.fHorColourCodeBoth ? gkHan2 : gkHan1));                 
                  Surface newSurface = null;
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    // The alias keeps the pre-renumbering number drawingnumber2Value in group 500.
                    newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber2Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Placeholders at zero, replaced by index below.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(600.0);
                                // Same 600 by 1 by 600 maximum as the group-515 method, repeated
                                // on each pass.
                                drawinggrp505.SetMaxDims(mw, mh, md);                                          
                                // The names differ from the vertical methods but the values match
                                // them. With w=400, h=30, d=20: half_height=d/2=10,
                                // height=w/2=200, height_n=200-400=-200, length=30,
                                // depth_n=10-20=-10.
                                Distance half_height = d / 2.0;
                                Distance height      = w / 2.0;
                                Distance height_n    = height - w;
                                Distance length      = h;
                                Distance depth_n     = half_height - d;
                          // All points use x=600, y=0, z=600. With the example the r-values are
                          // -200,0,-10; 200,0,-10; -200,30,-10; -200,0,10, the same set the
                          // group-515 method produces.
                          if(index == 1)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = height_n;
                             ry = new Distance(0.0);
                             rz = depth_n;
                          }
                          if (index == 2)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = height;
                             ry = new Distance(0.0);
                             rz = depth_n;
                          }
                          if (index == 3)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = height_n;
                             ry = length;
                             rz = depth_n;
                          }
                          if (index == 4)
                          {
                             x = new Distance(600.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = height_n;
                             ry = new Distance(0.0);
                             rz = half_height;
                             
                          }
                                // Any index past 4 keeps the point read above.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Final hand-over of the renumbered, rebuilt drawing; it happens even without
                    // a new surface.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 
         
         


         // Returns true on every completed path.
         return true;
      }
      //Handle CUP HOR Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallHORUnitsGrp505(Catalogue _object, string drawingnumber10Value, string drawingnumber1Value)
      {
         // Horizontal group-505 variant. The drawing is read from gkHandlesdrwGrp500 under
         // drawingnumber1Value but renumbered into gkHandlesCIHdrwGrp505 under
         // drawingnumber10Value. The alias surface still refers to group 500 and
         // drawingnumber1Value.
         Drawing drawing = null;
         //DRawing Master Grp 500 
         drawing = _object.GetDrawing(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber1Value));
         if (drawing != null)
            {
                Drawing drawinggrp505 = null;
                drawinggrp505 = drawing; 
                if (drawing != null)
                 {
                    // The group changes here as well as the number, so the first RepladDrawing
                    // receives the drawing already set to gkHandlesCIHdrwGrp505.
                    drawing.SetDrawingNumber(gkHandlesCIHdrwGrp505, System.Convert.ToInt32(drawingnumber10Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // w, h and d hold the extents from before the rebuild and feed the point
                    // values below.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // Clears all surfaces from the last down to the first.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // Same flag and suffixes as the group-500 method, so both append gkHan2 or
                    // gkHan1.
                    drawinggrp505.SetDescription(description + (AutoHandleCreation.fHorColourCodeBoth ? gkHan2 : gkHan1));                 
                  Surface newSurface = null;
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    // The alias targets the group-500 drawing number the lookup used, not the new
                    // group-505 number.
                    newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber1Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Four zero placeholders for the loop to fill.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       // Only the first four indices receive computed values.
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(600.0);
                                
                                // 600 by 1 by 600 maximum, the same on every pass.
                                drawinggrp505.SetMaxDims(mw, mh, md);
                                // With w=400, h=30, d=20: half_height=10, height=200,
                                // height_n=-200, length=30, depth_n=-10.
                                Distance half_height = d / 2.0;
                                Distance height      = w / 2.0;
                                Distance height_n    = height - w;
                                Distance length      = h;
                                Distance depth_n     = half_height - d;
                               // The fixed and derived values match the group-500 method: x=600,
                               // y=0, z=600, with r-values -200,0,-10; 200,0,-10; -200,30,-10;
                               // -200,0,10 for the example.
                               if(index == 1)
                                  {
                                     x = new Distance(600.0);
                                     y = new Distance(0.0);
                                     z = new Distance(600.0);
                                     rx = height_n;
                                     ry = new Distance(0.0);
                                     rz = depth_n;
                                  }
                                  if (index == 2)
                                  {
                                     x = new Distance(600.0);
                                     y = new Distance(0.0);
                                     z = new Distance(600.0);
                                     rx = height;
                                     ry = new Distance(0.0);
                                     rz = depth_n;
                                  }
                                  if (index == 3)
                                  {
                                     x = new Distance(600.0);
                                     y = new Distance(0.0);
                                     z = new Distance(600.0);
                                     rx = height_n;
                                     ry = length;
                                     rz = depth_n;
                                  }
                                  if (index == 4)
                                  {
                                     x = new Distance(600.0);
                                     y = new Distance(0.0);
                                     z = new Distance(600.0);
                                     rx = height_n;
                                     ry = new Distance(0.0);
                                     rz = half_height;
                                     
                                  }
                                // A point beyond the fourth is stored back unchanged.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Second hand-over, now with the single alias surface and the extended
                    // description.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 

         // True whenever no conversion throws.
         return true;
      }
      //Handle CUP HOR Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallHORUnitsGrp506(Catalogue _object, string drawingnumber10Value, string drawingnumber2Value)
      {
         // Horizontal group-506 variant. It reads from gkHandlesdrwGrp500 under
         // drawingnumber2Value, renumbers into gkHandlesCIHdrwGrp506 under drawingnumber10Value,
         // and aliases group 500 under drawingnumber2Value.
         Drawing drawing = null;
         //DRawing Master Grp 500 
         drawing = _object.GetDrawing(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber2Value));
            if (drawing != null)
            {
                Drawing drawinggrp505 = null;
                drawinggrp505 = drawing; 
                if (drawing != null)
                 {
                    // Moves the drawing to group 506 before the first RepladDrawing, as the
                    // group-505 method does for 505.
                    drawing.SetDrawingNumber(gkHandlesCIHdrwGrp506, System.Convert.ToInt32(drawingnumber10Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // Extents are taken before SetMaxDims changes them.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // Highest index first, so every existing surface is removed.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // gkHan2 when fHorColourCodeBoth is set, gkHan1 otherwise, appended to the
                    // current text.
                    drawinggrp505.SetDescription(description + (AutoHandleCreation.fHorColourCodeBoth ? gkHan2 : gkHan1));                 
                  Surface newSurface = null;
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    // The alias keeps pointing at the group-500 source number.
                    newSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, System.Convert.ToInt32(drawingnumber2Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Zero placeholders, replaced in the loop.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       // New values go to indices 1 to 4 only.
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(600.0);
                                // Same 600 by 1 by 600 maximum as groups 500, 505 and 515.
                                drawinggrp505.SetMaxDims(mw, mh, md);
                                // With w=400, h=30, d=20: half_width=200, width_n=-200, length=30,
                                // half_height=10, height_n=-10.
                                Distance half_width = w / 2.0;
                                Distance width_n = half_width - w;
                                Distance length = h;
                                Distance half_height = d / 2.0;
                                Distance height_n = half_height - d;
                          // Points use x=300, y=0, z=600, so x is 300 here where groups 500 and
                          // 505 use 600. The r-values follow the group-515 order: -200,0,-10;
                          // 200,0,-10; -200,30,-10; -200,0,10 for the example.
                          if(index == 1)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 2)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 3)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = length;
                             rz = height_n;
                          }
                          if (index == 4)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(600.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = half_height;
                          }
                                // Indices above 4 keep what GetNthPoint read.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Hands the rebuilt group-506 drawing over, with or without a new surface.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 
            
         // Always true once the method completes.
         return true;
      }
      //Handle CUP HOR Drg Create Handles.
      public static bool CreateDrawingforCupDropforWallHORUnitsGrp510(Catalogue _object, string drawingnumber10Value, string drawingnumber2Value)
      {
         // Horizontal group-510 variant. It has the same steps and point values as the vertical
         // group-510 method, except that the new number comes from drawingnumber10Value and the
         // suffix is chosen by fHorColourCodeBoth.
         Drawing drawing = null;
         drawing = _object.GetDrawing(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber2Value));
            if (drawing != null)
            {
                Drawing drawinggrp505 = null;
                drawinggrp505 = drawing; 
                if (drawing != null)
                 {
                    // A non-numeric drawingnumber10Value throws here, before anything is modified.
                    drawing.SetDrawingNumber(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber10Value));
                    _object.RepladDrawing(drawinggrp505);
                    Distance w = new Distance(0.0);
                    Distance h = new Distance(0.0);
                    Distance d = new Distance(0.0);
                    // Extents from before the rebuild, used for every r-value below.
                    drawinggrp505.GetMaxDims(ref w, ref h, ref d);
                    // All existing surfaces go, last index first.
                    for (int i = drawinggrp505.CountSurfaces(); 0 < i; --i)
                        drawinggrp505.DeleteNthSurface(i);
                    string description = drawinggrp505.Description;
                    // Chooses gkDrh2 or gkDrh1 by the horizontal flag, the same suffix pair the
                    // vertical group-510 method chooses by fVerColourCodeBoth.
                    drawinggrp505.SetDescription(description + (fHorColourCodeBoth ? gkDrh2 : gkDrh1));
                       
                  Surface newSurface = null;
                  newSurface = drawinggrp505.GetNewSurface();
                  if (newSurface != null)
                  {
                    newSurface.SetType(ESurfaceType.ESurface_Alias);
                    newSurface.SetFlipable(true, false, true);
                    newSurface.SetFlipped(false, false, true);
                    // The alias refers to the pre-renumbering drawingnumber2Value in group 510.
                    newSurface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, System.Convert.ToInt32(drawingnumber2Value));
                            PointsList pointsList = null;
                            Distance x = new Distance(0.0);
                            Distance y = new Distance(0.0);
                            Distance z = new Distance(0.0);
                            Distance rx = new Distance(0.0);
                            Distance ry = new Distance(0.0);
                            Distance rz = new Distance(0.0);
                            bool flag = false;
                            pointsList = newSurface.GetPointsList();
                            // Placeholder points, each overwritten by index.
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                            pointsList.AddPoint(x, y, z, rx, ry, rz, flag);
                    if (pointsList != null)
                    {
                       // Only the first four indices are recomputed.
                       int num = pointsList.CountPoints();
                       for (int index = 1; index <= num; ++index)
                       {
                                pointsList.GetNthPoint(index, ref x, ref y, ref z, ref rx, ref ry, ref rz, ref flag);
                                Distance mw = new Distance(600.0);
                                Distance mh = new Distance(1.0);
                                Distance md = new Distance(1.0);
                                // 600 by 1 by 1 maximum, matching the vertical group-510 method
                                // rather than the 600 by 1 by 600 of the other horizontal methods.
                                drawinggrp505.SetMaxDims(mw, mh, md);
                                // With w=400, h=30, d=20: half_width=200, width_n=-200, length=30,
                                // half_height=10, height_n=-10.
                                Distance half_width  = w / 2.0;
                                Distance width_n     = half_width - w;
                                Distance length      = h;
                                Distance half_height = d / 2.0;
                                Distance height_n    = half_height - d;                                  
                          // For the example: 300,0,0 with 200,0,-10; 300,0,0 with -200,0,-10;
                          // 300,1,0 with 200,30,-10; 300,0,1 with 200,0,10. This is identical to
                          // the vertical group-510 layout.
                          if(index == 1)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(0.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 2)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(0.0);
                             rx = width_n;
                             ry = new Distance(0.0);
                             rz = height_n;
                          }
                          if (index == 3)
                          {
                             x = new Distance(300.0);
                             y = new Distance(1.0);
                             z = new Distance(0.0);
                             rx = half_width;
                             ry = length;
                             rz = height_n;
                          }
                          if (index == 4)
                          {
                             x = new Distance(300.0);
                             y = new Distance(0.0);
                             z = new Distance(1.0);
                             rx = half_width;
                             ry = new Distance(0.0);
                             rz = half_height;
                          }
                                // Any further point is written back as read.
                                pointsList.SetNthPoint(index, x, y, z, rx, ry, rz, flag);
                       }
                    }
                     }
                    // Final hand-over after the surface and description changes.
                    _object.RepladDrawing(drawinggrp505);
                 }
              } 
            
         // Returns true on every path that does not throw.
         return true;
      }
      
      
   }
}
