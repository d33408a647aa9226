using System;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
    public static partial class AutoHandleCreation
    {
        public static bool CreateDrawingforKnobsGrp515(global::Fusion.Scripting.Catalogue _object, string drawingnumber4Value, string drawingnumber3Value)
        {

            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber4Value));
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);

                    _object.RepladDrawing(drawing2);
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }

                    string Description = drawing2.Description;
                    drawing2.SetDescription(Description + (fKnobColourCodeBoth ? gkGlh2 : gkGlh1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance x1 = num5 / 2.0, x2 = x1 - num5, x3 = num6, x4 = x1, x5 = x1 - num7, new_x = new Distance(600.0), new_x1 = new Distance(1.0), new_x2 = new Distance(600.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }
                    }
                    _object.RepladDrawing(drawing2);
                }
            }

            return true;
        }

        public static bool CreateDrawingforVERhandleLocationGrp500(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {

            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber5Value));
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);

                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }

                    string Description = drawing2.Description;
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance x1 = num5 / 2.0;
                                Distance x2 = x1 - num5;
                                Distance x3 = num6;
                                Distance x4 = num7 / 2.0;
                                Distance x5 = x4 - num7;
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }


                    }
                    _object.RepladDrawing(drawing2);
                }
            }


            return true;
        }

        public static bool CreateDrawingforVERhandleLocationGrp505(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber5Value));
                    _object.RepladDrawing(drawing2);
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;

                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                Distance x1 = num5 / 2.0;

                                Distance x2 = x1 - num5;
                                Distance x3 = num6;
                                Distance x4 = num7 / 2.0;
                                Distance x5 = x4 - num7;
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }
                    }
                    _object.RepladDrawing(drawing2);
                }
            }


            return true;
        }


        public static bool CreateDrawingforVERhandleLocationGrp506(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {
            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber5Value));
                    _object.RepladDrawing(drawing2);
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }


                    string Description = drawing2.Description;
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkHan2 : gkHan1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                Distance x1 = num5 / 2.0;
                                Distance x2 = x1 - num5;
                                Distance x3 = num6;
                                Distance x4 = num7 / 2.0;
                                Distance x5 = x4 - num7;
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }
                    }
                    _object.RepladDrawing(drawing2);
                }
            }


            return true;
        }

        public static bool CreateDrawingforVERhandleLocationGrp510(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber2Value)
        {

            Drawing drawing = (_object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber5Value));
                    _object.RepladDrawing(drawing2);
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkDrh2 : gkDrh1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(1.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                Distance x1 = num5 / 2.0;
                                Distance x2 = x1 - num5;
                                Distance x3 = num6;
                                Distance x4 = num7 / 2.0;
                                Distance x5 = x4 - num7;
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(0.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(0.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(1.0);
                                    distance_3 = new Distance(0.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(300.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(1.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }
                    }
                    _object.RepladDrawing(drawing2);
                }
            }


            return true;
        }

        public static bool CreateDrawingforVERhandleLocationGrp515(global::Fusion.Scripting.Catalogue _object, string drawingnumber5Value, string drawingnumber1Value)
        {

            Drawing drawing = (_object.GetDrawing(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value)));
            if (drawing != null)
            {
                Drawing drawing2 = drawing;
                if (drawing2 != null)
                {
                    drawing2.SetDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber5Value));
                    _object.RepladDrawing(drawing2);
                    Distance num5 = new Distance(0.0);
                    Distance num6 = new Distance(0.0);
                    Distance num7 = new Distance(0.0);
                    drawing2.GetMaxDims(ref num5, ref num6, ref num7);
                    for (int i = drawing2.CountSurfaces(); 0 < i; i--)
                    {
                        drawing2.DeleteNthSurface(i);
                    }
                    string Description = drawing2.Description;
                    drawing2.SetDescription(Description + (fVerColourCodeBoth ? gkGlh2 : gkGlh1));
                    Surface surface_1 = null;
                    surface_1 = drawing2.GetNewSurface();
                    if (surface_1 != null)
                    {
                        surface_1.SetType(ESurfaceType.ESurface_Alias);
                        surface_1.SetFlipable(true, false, true);
                        surface_1.SetAliasDrawingNumber(AutoHandleCreation.gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
                        PointsList pointsList_1 = null;
                        Distance distance_1 = new Distance(0.0);
                        Distance distance_2 = new Distance(0.0);
                        Distance distance_3 = new Distance(0.0);
                        Distance distance_4 = new Distance(0.0);
                        Distance distance_5 = new Distance(0.0);
                        Distance distance_6 = new Distance(0.0);
                        bool flag_1 = Convert.ToBoolean(false);
                        pointsList_1 = surface_1.GetPointsList();
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        pointsList_1.AddPoint(distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                        if (pointsList_1 != null)
                        {
                            int num1 = pointsList_1.CountPoints();
                            int num2 = 1;
                            for (num2 = 1; num2 <= num1; num2++)
                            {
                                pointsList_1.GetNthPoint(num2, ref distance_1, ref distance_2, ref distance_3, ref distance_4, ref distance_5, ref distance_6, ref flag_1);
                                Distance new_x = new Distance(600.0);
                                Distance new_x1 = new Distance(1.0);
                                Distance new_x2 = new Distance(600.0);
                                drawing2.SetMaxDims(new_x, new_x1, new_x2);
                                Distance x1 = num5 / 2.0;
                                Distance x2 = x1 - num5;
                                Distance x3 = num6;
                                Distance x4 = num7 / 2.0;
                                Distance x5 = x4 - num7;
                                if (num2 == 1)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 2)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x1;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x5;
                                }
                                else if (num2 == 3)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = x3;
                                    distance_6 = x5;
                                }
                                else if (num2 == 4)
                                {
                                    distance_1 = new Distance(600.0);
                                    distance_2 = new Distance(0.0);
                                    distance_3 = new Distance(600.0);
                                    distance_4 = x2;
                                    distance_5 = new Distance(0.0);
                                    distance_6 = x4;
                                }
                                pointsList_1.SetNthPoint(num2, distance_1, distance_2, distance_3, distance_4, distance_5, distance_6, flag_1);
                            }
                        }
                    }

                    _object.RepladDrawing(drawing2);
                }
            }


            return true;
        }


    }
}
