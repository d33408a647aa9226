// VBConversions Note: VB project level imports
using System;
using System.Linq;
using System.Windows.Forms;
// End of VB project level imports

using Fusion.Scripting;
using static Zensania.Fusion.Scripting.AutoHandleCreation;


/*
Creates new drawing with two handle surfaces in the hinge rail for horizontal door handle placement
copy paste this section of code to domain object script in the Surface Add after the line scripts.
*/
namespace Zensania.Fusion.Scripting
{
    static public partial class AutoHandleCreation
    {

	//------------Glass doors--------------------
	public static bool CreateDrawingforTwoHandlesforDrawersVERGrp515(Catalogue _object, string drawingnumber11Value, string drawingnumber1Value)
	{
		//use getDrawing with values from group 515
		Drawing newDw = null;
		// Fetches the source drawing from the group-515 numbering using drawingnumber1Value.
		// Convert.ToInt32 throws FormatException for non-numeric text, so both number strings must
		// parse as integers. If no drawing comes back, every later step is skipped.
		newDw = _object.GetDrawing(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
		if (newDw != null)
		{
			Drawing outDw = null;
			// outDw holds the same reference as newDw, so every edit made through newDw below is
			// what the later RepladDrawing call receives.
			outDw = newDw;
			if (newDw != null)
			{

				// Renumbers the fetched drawing to drawingnumber11Value in the same group and
				// hands it to the catalogue straight away. The original number is still used
				// further down as the alias target.
				newDw.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber11Value));
				_object.RepladDrawing(outDw);

				Distance mxDx = new Distance(0);
				Distance mxDy = new Distance(0);
				Distance mxDz = new Distance(0);
				// The extents are read once here, before SetMaxDims runs inside the loop. The
				// handle offsets are therefore computed from the values this call returns, not
				// from the 600 x 1 x 600 set later.
				newDw.GetMaxDims(ref mxDx, ref mxDy, ref mxDz);

				int n = 0;
				//Get rid of all surfaces so that a new default surface is available

				for (n = newDw.CountSurfaces(); 0 < n; n--)
				{
					// Surfaces are removed by 1-based index from the highest down to 1. Deleting
					// from the end means no removal shifts the index of a surface still waiting to
					// be deleted, and the loop ends with the drawing holding no surfaces.
					newDw.DeleteNthSurface(n);
				}

				//In this case a single handle which will be surface handle.

				string outstr = newDw.Description;
				// Appends one of two suffix constants to the current description, chosen by
				// fVerColourCodeBoth. Running the method again on the same drawing would append a
				// second suffix.
				newDw.SetDescription(outstr + (fVerColourCodeBoth ? gkGlh2 : gkGlh1));

				global::Fusion.Scripting.Surface holesuface = null;
				// If GetNewSurface returns null, the point setup is skipped, but the emptied,
				// renumbered drawing is still passed to RepladDrawing.
				holesuface = newDw.GetNewSurface();

				if (holesuface != null)
				{
					holesuface.SetType(ESurfaceType.ESurface_Alias);
					holesuface.SetFlipable(true, false, true);
					// The surface becomes an alias of the source drawing, in the same group and
					// with the original number drawingnumber1Value. The renumbered drawing thus
					// references the source geometry rather than holding its own, with flip flags
					// true, false, true.
					holesuface.SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = holesuface.GetPointsList();
					// These four all-zero AddPoint calls only create slots for the loop to fill.
					// Each slot is read back and overwritten through SetNthPoint.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						int numpts = surfaceptlst.CountPoints();
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// All six coordinates are replaced in every branch for i from 1 to 4.
							// isarc is the one value passed to SetNthPoint that comes straight
							// from this read.
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x1 = new Distance(600);
							Distance x2 = new Distance(1);
							Distance x3 = new Distance(600);
							// Sets the drawing's maximum extents to 600 x 1 x 600. Each pass of
							// the loop sets the same values again.
							newDw.SetMaxDims(x1, x2, x3);

							Distance szw = mxDx;

							Distance hszw = szw / 2;
							// Worked example with a source width mxDx of 400: hszw is 200, phdhx
							// is 200 - 400 = -200 and phdh is 200. The two x offsets sit
							// symmetrically about the centre.
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;

							Distance phvh = (szh / 2);
							// With a source height mxDz of 100, phvh is 50 and phvy is 50 - 100 =
							// -50.
							Distance phvy = (phvh - szh);

							// All four points share the first triple (600, 0, 600) and differ only
							// in the second. Point 1 is at minus half width and minus half height;
							// point 2 moves x to plus half width; point 3 moves y to the full
							// depth mxDy; point 4 moves z to plus half height. For 400 x 20 x 100
							// this gives (-200,0,-50), (200,0,-50), (-200,20,-50) and (-200,0,50).
							if (i == 1)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = phvh;
							}


							// Writes the edited point back into the same 1-based slot it was read
							// from.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}

					
						
				}
				// Passes the drawing to RepladDrawing again, now carrying its alias surface, the
				// filled points and the extended description. The earlier call ran before any of
				// these edits.
				_object.RepladDrawing(outDw);
			}
		}
		// Returns true on every path, including when GetDrawing found nothing.
		return true;
	}


	//------------Full Height Doors and Panels--------------------

	//Horizontal Hinge Rail
	public static bool CreateDrawingforTwoHandlesforDrawersHORGrp500(Catalogue _object, string drawingnumber12Value, string drawingnumber2Value)
	{
		//use getDrawing with values from group 500
		Drawing newDw = null;
		// Follows the same steps as the group-515 method, except that source, new number and alias
		// all use gkHandlesdrwGrp500.
		newDw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));
		if (newDw != null)
		{
			Drawing outDw = null;
			outDw = newDw;
			if (newDw != null)
			{

				// The drawing is renumbered to drawingnumber12Value and registered before its
				// surfaces are rebuilt below.
				newDw.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber12Value));
				_object.RepladDrawing(outDw);

				Distance mxDx = new Distance(0);
				Distance mxDy = new Distance(0);
				Distance mxDz = new Distance(0);
				// Extents are captured here, before the loop's SetMaxDims, and they drive all the
				// offsets that follow.
				newDw.GetMaxDims(ref mxDx, ref mxDy, ref mxDz);

				int n = 0;
				//Get rid of all surfaces so that a new default surface is available

				for (n = newDw.CountSurfaces(); 0 < n; n--)
				{
					// Removes surfaces from the highest 1-based index down, leaving the drawing
					// empty so GetNewSurface can supply the only one.
					newDw.DeleteNthSurface(n);
				}

				//In this case a single handle which will be surface handle.

				string outstr = newDw.Description;
				// The suffix is gkHan2 or gkHan1, chosen by fHorColourCodeBoth rather than by the
				// vertical flag.
				newDw.SetDescription(outstr + ( fHorColourCodeBoth ? gkHan2 : gkHan1));

				global::Fusion.Scripting.Surface holesuface = null;
				holesuface = newDw.GetNewSurface();

				if (holesuface != null)
				{
					holesuface.SetType(ESurfaceType.ESurface_Alias);
					holesuface.SetFlipable(true, false, true);
					// The alias points back to the original number drawingnumber2Value in group
					// 500, not to the new number.
					holesuface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = holesuface.GetPointsList();
					// Placeholder points whose values are discarded when the loop overwrites each
					// slot.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						int numpts = surfaceptlst.CountPoints();
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// Reads slot i so its isarc value is carried into SetNthPoint
							// unchanged.
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x1 = new Distance(600);
							Distance x2 = new Distance(1);
							Distance x3 = new Distance(600);
							// Extents become 600 x 1 x 600 here, the same as in the group-515
							// method.
							newDw.SetMaxDims(x1, x2, x3);

							Distance szw = mxDx;
							

							Distance hszw = szw / 2;
							// With a source width of 600, hszw is 300, phdhx is -300 and phdh is
							// 300.
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;

							// phvy is computed in one expression here. For a height of 80 it is 40
							// - 80 = -40, and point 4 below uses szh / 2 directly, giving +40.
							Distance phvy = szh / 2 - szh;

							// Same four-point layout as the group-515 method: fixed first triple
							// (600, 0, 600), with the second triple at minus or plus half width,
							// zero or full depth, and minus or plus half height.
							if (i == 1)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = szh / 2;
							}
							// Stores the point back at index i.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}

					
				}
				// Second RepladDrawing call, made after the surface and description changes.
				_object.RepladDrawing(outDw);

			}
		}
		// Returns true on every path, whether or not a drawing was found.
		return true;
	}

	//Horizontal Hinge Rail CIH
	public static bool CreateDrawingforTwoHandlesforDrawersHORGrp505(Catalogue _object, string drawingnumber12Value, string drawingnumber2Value)
	{
		//use getDrawing with values from group 500 for handle strip
		Drawing newDw = null;
		// Reads the source from group 500 but renumbers it into gkHandlesCIHdrwGrp505. The new
		// drawing therefore sits in a different group from the one its alias surface refers to.
		newDw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

		if (newDw != null)
		{
			Drawing outDw = null;
			outDw = newDw;
			if (newDw != null)
			{

				// Only the group passed here differs from the group-500 method's renumbering.
				newDw.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber12Value));
				_object.RepladDrawing(outDw);

				Distance mxDx = new Distance(0);
				Distance mxDy = new Distance(0);
				Distance mxDz = new Distance(0);
				// Extents are taken from the source before the loop resets them to 600 x 1 x 600.
				newDw.GetMaxDims(ref mxDx, ref mxDy, ref mxDz);

				int n = 0;
				//Get rid of all surfaces so that a new default surface is available

				for (n = newDw.CountSurfaces(); 0 < n; n--)
				{
					// Empties the drawing from the last surface down to the first.
					newDw.DeleteNthSurface(n);
				}

				//In this case a single handle which will be surface handle.

				string outstr = newDw.Description;
				// Same suffix choice as the group-500 method.
				newDw.SetDescription(outstr + ( fHorColourCodeBoth ? gkHan2 : gkHan1));

				global::Fusion.Scripting.Surface holesuface = null;
				holesuface = newDw.GetNewSurface();

				if (holesuface != null)
				{
					holesuface.SetType(ESurfaceType.ESurface_Alias);
					holesuface.SetFlipable(true, false, true);
					// The alias still targets gkHandlesdrwGrp500 with the original number, so the
					// geometry comes from group 500.
					holesuface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = holesuface.GetPointsList();
					// Four zero points that the loop replaces one by one.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						int numpts = surfaceptlst.CountPoints();
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// Only isarc survives from this read; the branches set the six
							// coordinates.
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x1 = new Distance(600);
							Distance x2 = new Distance(1);
							Distance x3 = new Distance(600); 
							// Same 600 x 1 x 600 extents as the group-500 method.
							newDw.SetMaxDims(x1, x2, x3);

							Distance szw = mxDx;

							Distance hszw = szw / 2;
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;
							// hszh is computed once. phvh is +half height and phvy is half minus
							// full, so a height of 120 gives +60 and -60.
							Distance hszh = szh / 2;

							Distance phvh = (hszh);
							Distance phvy = hszh - szh;

							// The point layout matches the group-500 method, with phvh used for
							// point 4's z.
							if (i == 1)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(600);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = phvh;
							}

							// Writes point i back to its slot.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}



				}
				// The finished drawing is passed to the catalogue after its edits.
				_object.RepladDrawing(outDw);


			}
		}
		// Returns true regardless of outcome.
		return true;
	}
	//Horizontal Hinge Rail CIH for 350 of soft closing
	public static bool CreateDrawingforTwoHandlesforDrawersHORGrp506(Catalogue _object, string drawingnumber12Value, string drawingnumber2Value)
	{
		//use getDrawing with values from group 500
		Drawing newDw = null;
		// Same flow as the group-505 method, but the drawing is renumbered into
		// gkHandlesCIHdrwGrp506.
		newDw = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

		if (newDw != null)
		{
			Drawing outDw = null;
			outDw = newDw;
			if (newDw != null)
			{

				// The target group is gkHandlesCIHdrwGrp506, while the source and alias stay in
				// group 500.
				newDw.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber12Value));
				_object.RepladDrawing(outDw);

				Distance mxDx = new Distance(0);
				Distance mxDy = new Distance(0);
				Distance mxDz = new Distance(0);
				// Source extents are read before the loop rewrites them.
				newDw.GetMaxDims(ref mxDx, ref mxDy, ref mxDz);

				int n = 0;
				//Get rid of all surfaces so that a new default surface is available

				for (n = newDw.CountSurfaces(); 0 < n; n--)
				{
					// Deletes every existing surface, highest index first.
					newDw.DeleteNthSurface(n);
				}

				//In this case a single handle which will be surface handle.

				string outstr = newDw.Description;
				// Suffix chosen by fHorColourCodeBoth.
				newDw.SetDescription(outstr + ( fHorColourCodeBoth ? gkHan2 : gkHan1));

				global::Fusion.Scripting.Surface holesuface = null;
				holesuface = newDw.GetNewSurface();

				if (holesuface != null)
				{
					holesuface.SetType(ESurfaceType.ESurface_Alias);
					holesuface.SetFlipable(true, false, true);
					// Alias back to the original group-500 drawing.
					holesuface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = holesuface.GetPointsList();
					// Slots to be overwritten in the loop below.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						int numpts = surfaceptlst.CountPoints();
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// Reads slot i; its isarc value is written back unchanged.
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x1 = new Distance(600);
							Distance x2 = new Distance(1);
							Distance x3 = new Distance(600);
							// Extents become 600 x 1 x 600, as in the group-505 method.
							newDw.SetMaxDims(x1, x2, x3);

							Distance szw = mxDx;

							Distance hszw = szw / 2;
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;
							// Half height; a height of 120 gives phvh 60 and phvy -60.
							Distance hszh = szh / 2;

							Distance phvh = (hszh);
							Distance phvy = hszh - szh;

							if (i == 1)
							{
								// The one geometric difference from the group-505 method is that x
								// in the first triple is 300 instead of 600 for all four points.
								px0 = new Distance(300);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(300);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(300);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(300);
								py0 = new Distance(0);
								pz0 = new Distance(600);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = phvh;
							}

							// Writes point i back.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}



				}
				// Second RepladDrawing call, after the edits.
				_object.RepladDrawing(outDw);


			}
		}
		// Returns true on every path.
		return true;
	}

	//Horizontal Drawer Edit strips x 2
	public static bool CreateDrawingforTwoHandlesforDrawersHORGrp510(Catalogue _object, string drawingnumber12Value, string drawingnumber2Value)
	{
		//use getDrawing with values from group 510
		Drawing newDw = null;
		// The source, the new number and both alias surfaces all use gkDrawerHandlesdrwGrp510.
		// Unlike the other methods, this one builds two alias surfaces on the one drawing.
		newDw = _object.GetDrawing(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
		if (newDw != null)
		{
			Drawing outDw = null;
			outDw = newDw;
			if (newDw != null)
			{
				// Renumbers within group 510 and registers the drawing before it is rebuilt.
				newDw.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber12Value));
				_object.RepladDrawing(outDw);

				Distance mxDx = new Distance(0);
				Distance mxDy = new Distance(0);
				Distance mxDz = new Distance(0);
				// Extents are read before either loop calls SetMaxDims.
				newDw.GetMaxDims(ref mxDx, ref mxDy, ref mxDz);

				int n = 0;
				//Get rid of all surfaces so that a new default surface is available

				for (n = newDw.CountSurfaces(); 0 < n; n--)
				{
					// Clears all surfaces, last index first, before the two new ones are added.
					newDw.DeleteNthSurface(n);
				}

				//In this case a single handle which will be surface handle.
				string outstr = newDw.Description;
				// Prefixes "2 " to the old description and appends gkDrh2 or gkDrh1, chosen by
				// fHorColourCodeBoth.
				newDw.SetDescription("2 " + outstr + ( fHorColourCodeBoth ? gkDrh2 : gkDrh1));


				global::Fusion.Scripting.Surface holesuface = null;
				// First of the two surfaces; if it is null, its points are skipped but the second
				// surface is still attempted.
				holesuface = newDw.GetNewSurface();

				if (holesuface != null)
				{
					holesuface.SetType(ESurfaceType.ESurface_Alias);
					holesuface.SetFlipable(true, false, true);
					// Alias to the original group-510 number drawingnumber2Value.
					holesuface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = holesuface.GetPointsList();
					// Four zero placeholders that the loop replaces.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						int numpts = surfaceptlst.CountPoints();
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// Here the locals are reset to zero before each read. Every branch
							// still overwrites the six coordinates, so only isarc from GetNthPoint
							// reaches SetNthPoint.
							px0 = new Distance(0);
							py0 = new Distance(0);
							pz0 = new Distance(0);
							px1 = new Distance(0);
							py1 = new Distance(0);
							pz1 = new Distance(0);
							isarc = false;
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x4 = new Distance(600);
							Distance x5 = new Distance(1);
							Distance x6 = new Distance(1);
							// Extents here are 600 x 1 x 1, not the 600 x 1 x 600 used by the
							// other methods.
							newDw.SetMaxDims(x4, x5, x6);

							Distance szw = mxDx;

							Distance hszw = szw / 2;
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;
							Distance hszh = szh / 2;

							Distance phvh = (hszh);
							// For a height of 40, phvh is 20 and phvy is 20 - 40 = -20.
							Distance phvy = hszh - szh;

							// First handle: the first triple's x is 150. Point 3 sets that
							// triple's y to 1 and point 4 sets its z to 1, while the second triple
							// follows the same half-width, depth and half-height pattern as the
							// other methods.
							if (i == 1)
							{
								px0 = new Distance(150);
								py0 = new Distance(0);
								pz0 = new Distance(0);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(150);
								py0 = new Distance(0);
								pz0 = new Distance(0);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(150);
								py0 = new Distance(1);
								pz0 = new Distance(0);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(150);
								py0 = new Distance(0);
								pz0 = new Distance(1);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = phvh ;
							}
							// Writes point i back on the first surface.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}


				}

				global::Fusion.Scripting.Surface houtesuface = null;
				// Second surface on the same drawing, added after the first is filled; both alias
				// the same source number.
				houtesuface = newDw.GetNewSurface();

				if (houtesuface != null)
				{
					houtesuface.SetType(ESurfaceType.ESurface_Alias);
					houtesuface.SetFlipable(true, false, true);
					// Same alias target as the first surface.
					houtesuface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));

					PointsList surfaceptlst = null;

					Distance px0 = new Distance(0);
					Distance py0 = new Distance(0);
					Distance pz0 = new Distance(0);
					Distance px1 = new Distance(0);
					Distance py1 = new Distance(0);
					Distance pz1 = new Distance(0);
					bool isarc = false;

					surfaceptlst = houtesuface.GetPointsList();
					// Four placeholder slots for the second surface.
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);
					surfaceptlst.AddPoint(px0, py0, pz0, px1, py1, pz1, isarc);



					if (surfaceptlst != null)
					{
						// The count is fixed at 4 rather than read from CountPoints, which matches
						// the four AddPoint calls.
						int numpts = 4;
						int i = 1;

						for (i = 1; i <= numpts; i++)
						{
							// The locals are not reset here; they start at zero from their
							// declarations, and every branch overwrites the six coordinates.
							surfaceptlst.GetNthPoint(i, ref px0, ref py0, ref pz0, ref px1, ref py1, ref pz1, ref isarc);

							Distance x1 = new Distance(600);
							Distance x2 = new Distance(1);
							Distance x3 = new Distance(1);
							// Repeats the 600 x 1 x 1 extents.
							newDw.SetMaxDims(x1, x2, x3);

							Distance szw = mxDx;

							Distance hszw = szw / 2;
							Distance phdhx = hszw - szw;
							Distance phdh = hszw;        // placing of the handle


							Distance sz = mxDy;

							Distance szh = mxDz;
							Distance hszh = szh / 2;

							Distance phvh = (hszh);
							Distance phvy = hszh - szh;

							if (i == 1)
							{
								// The second handle repeats the first surface's layout with x at
								// 450. The two surfaces' first triples therefore differ only in x,
								// 150 against 450, which is 300 apart.
								px0 = new Distance(450); 
								py0 = new Distance(0);
								pz0 = new Distance(0);
								px1 = phdhx; //horizontal top left?
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 2)
							{
								px0 = new Distance(450);
								py0 = new Distance(0);
								pz0 = new Distance(0);
								px1 = phdh; //horizontal top
								py1 = new Distance(0);
								pz1 = phvy;
							}
							else if (i == 3)
							{
								px0 = new Distance(450);
								py0 = new Distance(1);
								pz0 = new Distance(0);
								px1 = phdhx;
								py1 = sz;
								pz1 = phvy;
							}
							else if (i == 4)
							{
								px0 = new Distance(450);
								py0 = new Distance(0);
								pz0 = new Distance(1);
								px1 = phdhx;
								py1 = new Distance(0);
								pz1 = phvh;
							}
							// Writes point i back on the second surface.
							surfaceptlst.SetNthPoint(i, px0, py0, pz0, px1, py1, pz1, isarc);

						}
					}




				}
				// Passes the drawing, now carrying both surfaces, to RepladDrawing.
				_object.RepladDrawing(outDw);

			}
		}
		// Returns true whether or not the source drawing existed.
		return true;
	}
}
}
