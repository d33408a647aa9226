using System;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    // The builders the handle dialog calls that no other piece holds: "HOR Handle Location (11 XXX)" in the five
    // handle groups and "Cup Handle Location VER (15 XXX)" in group 500, made as their VER / group 505 twins are.
    public static partial class AutoHandleCreation
    {
        public static bool CreateDrawingforHORhandleLocationGrp500(Catalogue _object, string drawingnumber6Value, string drawingnumber2Value)
        {
            return CreateHandleLocationDrawing(_object, gkHandlesdrwGrp500, gkHandlesdrwGrp500, drawingnumber6Value, drawingnumber2Value, fHorColourCodeBoth ? gkHan2 : gkHan1, true);
        }

        public static bool CreateDrawingforHORhandleLocationGrp505(Catalogue _object, string drawingnumber6Value, string drawingnumber2Value)
        {
            return CreateHandleLocationDrawing(_object, gkHandlesdrwGrp500, gkHandlesCIHdrwGrp505, drawingnumber6Value, drawingnumber2Value, fHorColourCodeBoth ? gkHan2 : gkHan1, true);
        }

        public static bool CreateDrawingforHORhandleLocationGrp506(Catalogue _object, string drawingnumber6Value, string drawingnumber2Value)
        {
            return CreateHandleLocationDrawing(_object, gkHandlesdrwGrp500, gkHandlesCIHdrwGrp506, drawingnumber6Value, drawingnumber2Value, fHorColourCodeBoth ? gkHan2 : gkHan1, true);
        }

        public static bool CreateDrawingforHORhandleLocationGrp510(Catalogue _object, string drawingnumber6Value, string drawingnumber2Value)
        {
            return CreateHandleLocationDrawing(_object, gkDrawerHandlesdrwGrp510, gkDrawerHandlesdrwGrp510, drawingnumber6Value, drawingnumber2Value, fHorColourCodeBoth ? gkDrh2 : gkDrh1, true);
        }

        public static bool CreateDrawingforHORhandleLocationGrp515(Catalogue _object, string drawingnumber6Value, string drawingnumber2Value)
        {
            return CreateHandleLocationDrawing(_object, gkGlassDoorHandlesdrwGrp515, gkGlassDoorHandlesdrwGrp515, drawingnumber6Value, drawingnumber2Value, fHorColourCodeBoth ? gkGlh2 : gkGlh1, true);
        }

        public static bool CreateDrawingforCupHandleVERLocationGrp500(Catalogue _object, string drawingnumber7Value, string drawingnumber1Value)
        {
            return CreateHandleLocationDrawing(_object, gkHandlesdrwGrp500, gkHandlesdrwGrp500, drawingnumber7Value, drawingnumber1Value, fVerColourCodeBoth ? gkHan2 : gkHan1, false);
        }

        // Copies drawing (baseGroup, aliasValue) to (targetGroup, targetValue), replaces its surfaces by one surface aliasing
        // the base drawing, placed by 4 points from the base drawing's half length and half height.
        private static bool CreateHandleLocationDrawing(Catalogue _object, int baseGroup, int targetGroup, string targetValue,
                                                        string aliasValue, string suffix, bool horizontal)
        {
            Drawing drawing = _object.GetDrawing(baseGroup, Convert.ToInt32(aliasValue));
            if (drawing != null)
            {
                drawing.SetDrawingNumber(targetGroup, Convert.ToInt32(targetValue));
                _object.RepladDrawing(drawing);

                Distance length = new Distance(0.0);
                Distance width = new Distance(0.0);
                Distance height = new Distance(0.0);
                drawing.GetMaxDims(ref length, ref width, ref height);
                for (int i = drawing.CountSurfaces(); 0 < i; i--)
                {
                    drawing.DeleteNthSurface(i);
                }
                drawing.SetDescription(drawing.Description + suffix);

                Surface surface = drawing.GetNewSurface();
                if (surface != null)
                {
                    surface.SetType(ESurfaceType.ESurface_Alias);
                    surface.SetFlipable(true, false, true);
                    surface.SetAliasDrawingNumber(baseGroup, Convert.ToInt32(aliasValue));

                    bool drawer = (targetGroup == gkDrawerHandlesdrwGrp510);
                    double fixedX = (targetGroup == gkHandlesCIHdrwGrp506 || drawer) ? 300.0 : 600.0;
                    Distance halfHeight = height / 2.0;
                    Distance aFirst = horizontal ? (length / 2.0) - length : length / 2.0;
                    Distance aSecond = horizontal ? length / 2.0 : (length / 2.0) - length;
                    Distance cLow = halfHeight - height;

                    PointsList pointsList = surface.GetPointsList();
                    Distance zero = new Distance(0.0);
                    for (int n = 1; n <= 4; n++)
                    {
                        pointsList.AddPoint(zero, zero, zero, zero, zero, zero, false);
                    }
                    drawing.SetMaxDims(new Distance(600.0), new Distance(1.0), new Distance(drawer ? 1.0 : 600.0));
                    for (int n = 1; n <= pointsList.CountPoints(); n++)
                    {
                        Distance y = new Distance((drawer && n == 3) ? 1.0 : 0.0);
                        Distance z = new Distance(drawer ? ((n == 4) ? 1.0 : 0.0) : 600.0);
                        pointsList.SetNthPoint(n, new Distance(fixedX), y, z, (n == 2) ? aSecond : aFirst,
                                               (n == 3) ? width : zero, (n == 4) ? halfHeight : cLow, false);
                    }
                }
                _object.RepladDrawing(drawing);
            }
            return true;
        }
    }
}
