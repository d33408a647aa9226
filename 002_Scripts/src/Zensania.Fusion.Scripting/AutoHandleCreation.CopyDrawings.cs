/*
 * Copies handle drawings fetched by number from the gkHandlesdrwGrp500 group into other drawing
 * groups, and records whether handle drawings share surface colours. Each copy method follows the
 * same path: fetch the drawing, renumber it into the target group, edit its surfaces, and write it
 * back with RepladDrawing. SetGlobalColourCoding scans up to three drawings and sets the shared
 * static flags fVerColourCodeBoth, fHorColourCodeBoth and fKnobColourCodeBoth. The
 * CreateDrawingforTwoHandles methods read fKnobColourCodeBoth to pick a description suffix, so
 * SetGlobalColourCoding has to run before them for that flag to count. Every method returns true,
 * even when the requested drawing is not found.
 */
using System;
using System.Windows.Forms;
using Fusion.Scripting;

namespace Zensania.Fusion.Scripting
{
	public static partial class AutoHandleCreation
	{
		/// <summary>
		/// Moves the first handle drawing into gkDrawerHandlesdrwGrp510, swapping colour 620 for
		/// 640 and 630 for 650, and points every surface's alias at the second drawing number in
		/// that group. If the drawing is missing, nothing changes and the result is still true.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber1toGroup510(Catalogue _object, string drawingnumber1Value, string drawingnumber2Value)
		{
			Drawing lDrawingHan = null;
			// Convert.ToInt32 turns a null string into 0 and throws FormatException on an empty or
			// non-numeric string, so callers must pass a valid number.
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				// Both variables refer to the same Drawing object, so renumbering through one
				// changes the object that RepladDrawing writes back.
				lDrawing = lDrawingHan;
				if (lDrawingHan != null)
				{
					// Only the group and number change here. The drawing's surfaces stay as
					// fetched until the loop below edits them.
					lDrawingHan.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber1Value));
					// Surfaces are addressed from 1 to CountSurfaces(); this loop walks them from
					// the last one down to the first.
					for (int i = lDrawingHan.CountSurfaces(); 0 < i; i--)
					{
						Surface lSurface = null;
						lSurface = lDrawingHan.GetNthSurface(i);
						int iColourNum = 0;
						bool fIsAlias = false;
						// The colour is read into a local before any change. The two checks below
						// test that saved value, so a surface remapped from 620 to 640 cannot then
						// match 630; surfaces with any other colour keep it.
						lSurface.GetColourNum(ref iColourNum, ref fIsAlias);
						if (620 == iColourNum)
						{
							lSurface.SetColourNum(640, true);
						}
						if (630 == iColourNum)
						{
							lSurface.SetColourNum(650, true);
						}

						// This runs for every surface, whatever its colour, so every surface ends
						// up aliased to drawingnumber2Value in group 510.
						lSurface.SetAliasDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
					}
					// Writes the edited drawing back to the catalogue under its new group and
					// number.
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves the second handle drawing into gkDrawerHandlesdrwGrp510 with the same 620→640 and
		/// 630→650 colour swap as the first, but leaves the surfaces' alias drawing numbers as they
		/// were.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber2toGroup510(Catalogue _object, string drawingnumber2Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawingHan != null)
				{
					lDrawingHan.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber2Value));
					for (int i = lDrawing.CountSurfaces(); 0 < i; i--)
					{
						Surface lSurface = null;
						lSurface = lDrawingHan.GetNthSurface(i);
						int iColourNum = 0;
						bool fIsAlias = false;
						lSurface.GetColourNum(ref iColourNum, ref fIsAlias);
						if (620 == iColourNum)
						{
							lSurface.SetColourNum(640, true);
						}
						if (630 == iColourNum)
						{
							lSurface.SetColourNum(650, true);
						}

					}
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves the third drawing into gkDrawerHandlesdrwGrp510 with no change to its surfaces:
		/// only its group and number change.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber3toGroup510(Catalogue _object, string drawingnumber3Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawingHan != null)
				{
					lDrawingHan.SetDrawingNumber(gkDrawerHandlesdrwGrp510, Convert.ToInt32(drawingnumber3Value));
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves the first handle drawing into gkGlassDoorHandlesdrwGrp515 and aliases every
		/// surface to drawingnumber2Value in that group. Unlike the group-510 version, it does not
		/// change surface colours.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber1toGroup515(Catalogue _object, string drawingnumber1Value, string drawingnumber2Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawing != null)
				{
					lDrawing.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber1Value));
					for (int i = lDrawing.CountSurfaces(); 0 < i; i--)
					{
						// Each surface is fetched and edited in one step, with no colour check, so
						// the alias is set on all of them.
						lDrawing.GetNthSurface(i).SetAliasDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));
					}
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}
		
		/// <summary>
		/// Sets the shared static flags from the colours of up to three drawings in
		/// gkHandlesdrwGrp500. A null or empty number skips that drawing, and a number with no
		/// drawing leaves its local flags false. The flags are only ever set to true here, never
		/// reset, so a true value left by an earlier call remains.
		/// </summary>
		public static bool SetGlobalColourCoding(Catalogue _object, string drawingnumber1Value, string drawingnumber2Value, string drawingnumber3Value)
		{
			bool VerCol1 = false;
			bool HorCol1 = false;
			bool VerCol2 = false;
			bool HorCol2 = false;
			bool KnobCol1 = false;
			bool KnobCol2 = false;

			// First Handle Colours
			if (!string.IsNullOrEmpty(drawingnumber1Value))
			{
				Drawing lDrawingHan = null;
				lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber1Value));
				if (lDrawingHan != null)
				{
					for (int i = lDrawingHan.CountSurfaces(); 0 < i; i--)
					{
						Surface lSurface = null;
						lSurface = lDrawingHan.GetNthSurface(i);
						int iColourNum = 0;
						bool fIsAlias = false;
						lSurface.GetColourNum(ref iColourNum, ref fIsAlias);
						// Only surfaces whose colour is marked as an alias count. A surface with
						// colour 620 or 630 that is not aliased sets no flag.
						if (fIsAlias)
						{
							if (620 == iColourNum)
							{
								VerCol1 = true;
							}
							else if (630 == iColourNum)
							{
								HorCol1 = true;
							}
						}
					}
				}
			}

			// Second Handle Colours
			if (!string.IsNullOrEmpty(drawingnumber2Value))
			{
				Drawing lDrawingHan2 = null;
				lDrawingHan2 = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));
				if (lDrawingHan2 != null)
				{
					for (int i = lDrawingHan2.CountSurfaces(); 0 < i; i--)
					{
						Surface lSurface = null;
						lSurface = lDrawingHan2.GetNthSurface(i);
						int iColourNum = 0;
						bool fIsAlias = false;
						lSurface.GetColourNum(ref iColourNum, ref fIsAlias);
						if (fIsAlias)
						{
							if (620 == iColourNum)
							{
								VerCol2 = true;
							}
							else if (630 == iColourNum)
							{
								HorCol2 = true;
							}
						}
					}
				}
			}

			// Knob Colours
			if (!string.IsNullOrEmpty(drawingnumber3Value))
			{
				// The knob drawing is checked against itself: KnobCol1 records an aliased 620
				// surface and KnobCol2 an aliased 630 surface in this same drawing.
				Drawing lDrawingHan2 = null;
				lDrawingHan2 = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
				if (lDrawingHan2 != null)
				{
					for (int i = lDrawingHan2.CountSurfaces(); 0 < i; i--)
					{
						Surface lSurface = null;
						lSurface = lDrawingHan2.GetNthSurface(i);
						int iColourNum = 0;
						bool fIsAlias = false;
						lSurface.GetColourNum(ref iColourNum, ref fIsAlias);
						if (fIsAlias)
						{
							if (620 == iColourNum)
							{
								KnobCol1 = true;
							}
							else if (630 == iColourNum)
							{
								KnobCol2 = true;
							}
						}
					}
				}
			}

			// Needs an aliased 620 surface in both the first and the second drawing. For example,
			// if only drawing 1 has one, fVerColourCodeBoth keeps its earlier value.
			if ((VerCol1 == true) && (VerCol2 == true))
			{
				fVerColourCodeBoth = true;
			}
			if ((HorCol1 == true) && (HorCol2 == true))
			{
				fHorColourCodeBoth = true;
			}
			
			// Unlike the two checks above, this needs both colours, 620 and 630, inside the single
			// knob drawing.
			if ((KnobCol1 == true) && (KnobCol2 == true))
			{
				fKnobColourCodeBoth = true;
			}

			return true;
		}

		/// <summary>
		/// Moves the second handle drawing into gkGlassDoorHandlesdrwGrp515 and sets every surface
		/// to colour 680, whatever its earlier colour.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber2toGroup515(Catalogue _object, string drawingnumber2Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber2Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawingHan != null)
				{
					lDrawingHan.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber2Value));
					for (int i = lDrawingHan.CountSurfaces(); 0 < i; i--)
					{
						lDrawingHan.GetNthSurface(i).SetColourNum(680, true);
					}
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Moves the third drawing into gkGlassDoorHandlesdrwGrp515 with no change to its surfaces.
		/// </summary>
		public static bool CopyDrawingforDrawingNumber3toGroup515(Catalogue _object, string drawingnumber3Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawingHan != null)
				{
					lDrawingHan.SetDrawingNumber(gkGlassDoorHandlesdrwGrp515, Convert.ToInt32(drawingnumber3Value));
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Takes the drawing numbered drawingnumber3Value from gkHandlesdrwGrp500, renumbers it to
		/// drawingnumber11Value in the same group, and rebuilds it as one alias surface that places
		/// the original drawing within a 600 × 1 × 600 frame.
		/// </summary>
		public static bool CreateDrawingforTwoHandlesforDrawersVERGrp500Knob(Catalogue _object, string drawingnumber11Value, string drawingnumber3Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawing != null)
				{
					// The drawing is renumbered but keeps its group, so it is written back into
					// gkHandlesdrwGrp500 under drawingnumber11Value.
					lDrawing.SetDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber11Value));
					// The renumbered drawing is written here, before its surfaces are rebuilt, and
					// again at the end with the new alias surface.
					_object.RepladDrawing(lDrawing);
					
					Distance dDistWidHan = new Distance(0d);
					Distance dDistDepHan = new Distance(0d);
					Distance dDistHeiHan = new Distance(0d);
					
					// The handle's own size must be read now, because SetMaxDims in the loop below
					// overwrites the maximum dimensions with 600, 1 and 600.
					lDrawing.GetMaxDims(ref dDistWidHan, ref dDistDepHan, ref dDistHeiHan);
					
					// Deleting from the highest index down means each removal leaves the lower
					// indices that are still to be deleted unchanged.
					for (int i = lDrawing.CountSurfaces(); 0 < i; i--)
					{
						lDrawing.DeleteNthSurface(i);
					}

					String lLastPartOf = lDrawing.Description;
					// The suffix is gkHan2 when the last SetGlobalColourCoding run found both knob
					// colours, and gkHan1 otherwise.
					lDrawing.SetDescription(lLastPartOf + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

					Surface lSurface = null;
					lSurface = lDrawing.GetNewSurface();
					if (lSurface != null)
					{
						lSurface.SetType(ESurfaceType.ESurface_Alias);
						lSurface.SetFlipable(true, false, true);
						// The new surface refers back to the source drawing, drawingnumber3Value
						// in gkHandlesdrwGrp500, instead of copying its geometry.
						lSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

						PointsList lPoints = null;
						Distance bx = new Distance(0d);
						Distance by = new Distance(0d);
						Distance bz = new Distance(0d);
						Distance r = new Distance(0d);
						Distance theta = new Distance(0d);
						Distance phi = new Distance(0d);
						bool virtualPoint = false;
						lPoints = lSurface.GetPointsList();
						// Four points with all coordinates zero are added first, then each one is
						// overwritten by index in the loop below.
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						if (lPoints != null)
						{
							int lcountpoints = lPoints.CountPoints();
							for (int j = 1; j <= lcountpoints; j++)
							{
								lPoints.GetNthPoint(j, ref bx, ref by, ref bz, ref r, ref theta, ref phi, ref virtualPoint);
								Distance dDist60Wid = new Distance((600.0));
								Distance dDistThickness = new Distance(1.0);
								Distance dDist600Hei = new Distance((600.0));

								// The same fixed dimensions are set on each pass of the loop, so
								// after the loop the drawing's maximum dimensions are 600 × 1 ×
								// 600.
								lDrawing.SetMaxDims(dDist60Wid, dDistThickness, dDist600Hei);
								
								// The Plus2 value is half the handle width, and the Plus2Minus
								// value is half minus the whole, which is minus half. For a width
								// of 40 that gives 20 and -20; the height halves work the same
								// way.
								Distance dDistWidHanPlus2 = dDistWidHan / 2.0;
								Distance dDistWidHanPlus2Minus = (dDistWidHanPlus2 - dDistWidHan);
								Distance dDistThicknessHan = dDistDepHan;
								Distance dDistHeiHanPlus2 = dDistHeiHan / 2.0;
								Distance dDistHeiHanPlus2Minus = (dDistHeiHanPlus2 - dDistHeiHan);

								// All four points share the base 600, 0, 600. With width 40, depth
								// 10 and height 20, point 1 is (-20, 0, -10), point 2 moves to +20
								// across the width, point 3 moves 10 in depth, and point 4 moves
								// to +10 in height, so points 2 to 4 each differ from point 1 in
								// one coordinate.
								if (1 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (2 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (3 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = dDistThicknessHan;
									phi = dDistHeiHanPlus2Minus;
								}
								else if (4 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2;
								}

								// GetNthPoint above reads each point's values before the branch
								// replaces them, but all four values are overwritten here. It
								// still sets virtualPoint for this call.
								lPoints.SetNthPoint(j, bx, by, bz, r, theta, phi, virtualPoint);
							}
						}
					}
					// Writes the rebuilt drawing, with its new description, maximum dimensions and
					// single alias surface, back to the catalogue.
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}

		/// <summary>
		/// Builds the same single alias surface as the Grp500 version, but the new drawing goes to
		/// gkHandlesCIHdrwGrp505 under drawingnumber11Value. The alias still points at the source
		/// drawing in gkHandlesdrwGrp500.
		/// </summary>
		public static bool CreateDrawingforTwoHandlesforDrawersVERGrp505Knob(Catalogue _object, string drawingnumber11Value, string drawingnumber3Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawing != null)
				{
					// The group change here is the only difference from the Grp500 version: the
					// point layout, base position and description suffix are the same.
					lDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp505, Convert.ToInt32(drawingnumber11Value));
					_object.RepladDrawing(lDrawing);
					
					Distance dDistWidHan = new Distance(0d);
					Distance dDistDepHan = new Distance(0d);
					Distance dDistHeiHan = new Distance(0d);
					
					lDrawing.GetMaxDims(ref dDistWidHan, ref dDistDepHan, ref dDistHeiHan);
					
					for (int i = lDrawing.CountSurfaces(); 0 < i; i--)
					{
						lDrawing.DeleteNthSurface(i);
					}

					String lLastPartOf = lDrawing.Description;
					lDrawing.SetDescription(lLastPartOf + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

					Surface lSurface = null;
					lSurface = lDrawing.GetNewSurface();
					if (lSurface != null)
					{
						lSurface.SetType(ESurfaceType.ESurface_Alias);
						lSurface.SetFlipable(true, false, true);
						lSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

						PointsList lPoints = null;
						Distance bx = new Distance(0d);
						Distance by = new Distance(0d);
						Distance bz = new Distance(0d);
						Distance r = new Distance(0d);
						Distance theta = new Distance(0d);
						Distance phi = new Distance(0d);
						bool virtualPoint = false;
						lPoints = lSurface.GetPointsList();
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						if (lPoints != null)
						{
							int lcountpoints = lPoints.CountPoints();
							for (int j = 1; j <= lcountpoints; j++)
							{
								lPoints.GetNthPoint(j, ref bx, ref by, ref bz, ref r, ref theta, ref phi, ref virtualPoint);
								Distance dDist60Wid = new Distance((600.0));
								Distance dDistThickness = new Distance(1.0);
								Distance dDist600Hei = new Distance((600.0));

								lDrawing.SetMaxDims(dDist60Wid, dDistThickness, dDist600Hei);
								
								Distance dDistWidHanPlus2 = dDistWidHan / 2.0;
								Distance dDistWidHanPlus2Minus = (dDistWidHanPlus2 - dDistWidHan);
								Distance dDistThicknessHan = dDistDepHan;
								Distance dDistHeiHanPlus2 = dDistHeiHan / 2.0;
								Distance dDistHeiHanPlus2Minus = (dDistHeiHanPlus2 - dDistHeiHan);

								if (1 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (2 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (3 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = dDistThicknessHan;
									phi = dDistHeiHanPlus2Minus;
								}
								else if (4 == j)
								{
									bx = new Distance((600.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2;
								}

								lPoints.SetNthPoint(j, bx, by, bz, r, theta, phi, virtualPoint);
							}
						}
					}
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}
		
		/// <summary>
		/// Builds the same single alias surface in gkHandlesCIHdrwGrp506, but with the base x at
		/// 300 instead of 600, so all four points move 300 along x while keeping the same offsets.
		/// </summary>
		public static bool CreateDrawingforTwoHandlesforDrawersVERGrp506Knob(Catalogue _object, string drawingnumber11Value, string drawingnumber3Value)
		{
			Drawing lDrawingHan = null;
			lDrawingHan = _object.GetDrawing(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));
			if (lDrawingHan != null)
			{
				Drawing lDrawing = null;
				lDrawing = lDrawingHan;
				if (lDrawing != null)
				{
					// As in the Grp505 version, the drawing goes to the new group, while the
					// surface's alias still points at gkHandlesdrwGrp500.
					lDrawing.SetDrawingNumber(gkHandlesCIHdrwGrp506, Convert.ToInt32(drawingnumber11Value));
					_object.RepladDrawing(lDrawing);

					Distance dDistWidHan = new Distance(0d);
					Distance dDistDepHan = new Distance(0d);
					Distance dDistHeiHan = new Distance(0d);

					lDrawing.GetMaxDims(ref dDistWidHan, ref dDistDepHan, ref dDistHeiHan);

					for (int i = lDrawing.CountSurfaces(); 0 < i; i--)
					{
						lDrawing.DeleteNthSurface(i);
					}

					String lLastPartOf = lDrawing.Description;
					lDrawing.SetDescription(lLastPartOf + (fKnobColourCodeBoth ? gkHan2 : gkHan1));

					Surface lSurface = null;
					lSurface = lDrawing.GetNewSurface();
					if (lSurface != null)
					{
						lSurface.SetType(ESurfaceType.ESurface_Alias);
						lSurface.SetFlipable(true, false, true);
						lSurface.SetAliasDrawingNumber(gkHandlesdrwGrp500, Convert.ToInt32(drawingnumber3Value));

						PointsList lPoints = null;
						Distance bx = new Distance(0d);
						Distance by = new Distance(0d);
						Distance bz = new Distance(0d);
						Distance r = new Distance(0d);
						Distance theta = new Distance(0d);
						Distance phi = new Distance(0d);
						bool virtualPoint = false;
						lPoints = lSurface.GetPointsList();
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						lPoints.AddPoint(bx, by, bz, r, theta, phi, virtualPoint);
						if (lPoints != null)
						{
							int lcountpoints = lPoints.CountPoints();
							for (int j = 1; j <= lcountpoints; j++)
							{
								lPoints.GetNthPoint(j, ref bx, ref by, ref bz, ref r, ref theta, ref phi, ref virtualPoint);
								Distance dDist60Wid = new Distance((600.0));
								Distance dDistThickness = new Distance(1.0);
								Distance dDist600Hei = new Distance((600.0));

								lDrawing.SetMaxDims(dDist60Wid, dDistThickness, dDist600Hei);

								Distance dDistWidHanPlus2 = dDistWidHan / 2.0;
								Distance dDistWidHanPlus2Minus = (dDistWidHanPlus2 - dDistWidHan);
								Distance dDistThicknessHan = dDistDepHan;
								Distance dDistHeiHanPlus2 = dDistHeiHan / 2.0;
								Distance dDistHeiHanPlus2Minus = (dDistHeiHanPlus2 - dDistHeiHan);

								if (1 == j)
								{
									// Only bx differs from the other two Create methods. The
									// width, depth and height offsets are derived from the handle
									// size in the same way.
									bx = new Distance((300.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (2 == j)
								{
									bx = new Distance((300.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2Minus;
								}
								else if (3 == j)
								{
									bx = new Distance((300.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = dDistThicknessHan;
									phi = dDistHeiHanPlus2Minus;
								}
								else if (4 == j)
								{
									bx = new Distance((300.0));
									by = new Distance(0.0);
									bz = new Distance((600.0));
									r = dDistWidHanPlus2Minus;
									theta = new Distance(0.0);
									phi = dDistHeiHanPlus2;
								}

								lPoints.SetNthPoint(j, bx, by, bz, r, theta, phi, virtualPoint);
							}
						}
					}
					_object.RepladDrawing(lDrawing);
				}
			}
			return true;
		}
	}
}
