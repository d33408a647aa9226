/*
 * Lays out a room report into an LSection: a page header with watermark, logo and title, a
 * four-column customer table, an optional dealer table, then per-catalogue range details, unit
 * lists, manufacturer subtotals, and closing totals, payments and signature. ScreenMain drives the
 * flow. In order mode (gOrder) it repeats the header block for each selected catalogue reference
 * and first stores that reference in gcurrentCatRef, which AddManufacturerInformation reads. Most
 * blocks are placed relative to the last field added, so the order of calls fixes their vertical
 * stacking. The customer-table helpers share one row counter passed by ref, each writing from the
 * current row and moving it on.
 */
using System;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
	public static partial class UniversalReport
	{
		/// <summary>
		/// Always returns true. Without order mode the header, customer and dealer blocks appear
		/// once at the top. In order mode they are drawn inside the catalogue loop instead, once
		/// per selected reference.
		/// </summary>
		public static bool ScreenMain(Room _object, LSection theSection)
		{
			int page = 1;
			// Runs before anything else so page headers and footers are in place before body
			// fields are added.
			DisplayPageHeaderFooters(_object, theSection);
			if (!gOrder)
			{
				HeaderSection(_object, theSection, page);
				if (CF_ShowFreeText)
				{
					DisplayFreeTextSection(_object, theSection, gkFreeTextHeaderToCustomer, EJustification.Left);
				}
				if (CF_ShowCustomerDetails)
				{
					DisplayCustomerDetails(_object, theSection);
				}
				if (CF_ShowFreeText)
				{
					DisplayFreeTextSection(_object, theSection, gkFreeTextCustomerToStyle, EJustification.Left);
				}
				if (CF_ShowDealerDetails)
				{
					DisplayDealerDetails(_object, theSection);
				}
			}

			// If GetRoomCatRefs fails, nothing after the page header/footer call is drawn,
			// including the trailing free text, payments and signature sections.
			LegacyArray<CatRef> catRefs = new LegacyArray<CatRef>();
			if (Categories.GetRoomCatRefs(_object, ref catRefs))
			{
				int catRefCount = catRefs.Count();
				if (gOrder)
				{
					// In order mode the loop walks the dialog's selected references rather than
					// the room's, so the count must come from that list.
					catRefCount = DialogueInterfaces.gDialog_SelectedCatRefs.Count();
				}
				if (catRefCount > 0)
				{
					LegacyArray<PrefList> prefLists = new LegacyArray<PrefList>();
					PrefList manufacturerNames = new PrefList();
					// Sized with the final catRefCount, so it matches whichever list the loop will
					// walk.
					Categories.InitialiseManufacturers(_object, catRefCount, gkNumberOfReportCategories);
					LegacyArray<double> vatRates = new LegacyArray<double>();
					LegacyArray<int> vatTotals = new LegacyArray<int>();

					// Indexes are 1-based, as everywhere in this file.
					for (int catIndex = 1; catIndex <= catRefCount; catIndex++)
					{
						// Called at the start of every iteration, so category state from the
						// previous catRef does not carry over.
						Categories.InitialiseCategories(_object, gkNumberOfReportCategories);
						CatRef catRef = null;
						if (gOrder)
						{
							catRef = DialogueInterfaces.gDialog_SelectedCatRefs[catIndex];
							// Must be set before HeaderSection below, because GetCustomerDetails →
							// AddManufacturerInformation reads gcurrentCatRef to fill the supplier
							// side of the table.
							gcurrentCatRef = catRef;
						}
						else
						{
							catRef = catRefs[catIndex];
						}

						// A null reference is skipped entirely, so its manufacturer-name slot
						// stays unset and it adds nothing to the VAT arrays.
						if (catRef != null)
						{
							T2DArray.AddStringItem(manufacturerNames, Categories.GetManfNameWithOverride(_object, catRef), 1, catIndex);
							// The VAT rates are loaded into the Categories globals and the totals
							// are zeroed, one per rate, before this catRef's units are shown. The
							// totals are then appended to the running arrays afterwards.
							Categories.gCatVatRates = GetVatValues(catRef);
							TSystem.InitialiseArray<int>(Categories.gCatVatTotals, 0, Categories.gCatVatRates.Count());

							if (gOrder)
							{
								// each order starts on its own page
								if (catIndex != 1)
								{
									// The first order uses page 1. Each later order targets the
									// page after the current last one. For example, with 3 pages
									// already laid out, the header for order 2 goes on page 4.
									page = theSection.PageCount + 1;
								}
								HeaderSection(_object, theSection, page);
								if (CF_ShowFreeText)
								{
									DisplayFreeTextSection(_object, theSection, gkFreeTextHeaderToCustomer, EJustification.Left);
								}
								if (CF_ShowCustomerDetails)
								{
									DisplayCustomerDetails(_object, theSection);
								}
								if (CF_ShowFreeText)
								{
									DisplayFreeTextSection(_object, theSection, gkFreeTextCustomerToStyle, EJustification.Left);
								}
								if (CF_ShowDealerDetails)
								{
									DisplayDealerDetails(_object, theSection);
								}
							}

							if (CF_ShowRangeDetails)
							{
								DisplayDLTInformationRoom(_object, theSection, catRef);
							}
							if (CF_ShowFreeText)
							{
								DisplayFreeTextSection(_object, theSection, gkFreeTextStyleToUnitList, EJustification.Left);
							}

							PrefList prefs = new PrefList();
							if (Categories.GetPrefsForCatRef(_object, catRef, ref prefs))
							{
								// prefLists gains an entry only when prefs were found for this
								// catRef.
								prefLists.AddItem(prefs);
								for (int categoryIndex = 1; categoryIndex <= gkNumberOfReportCategories; categoryIndex++)
								{
									string sectionName = Categories.GetSectionNameForIntEntryValue(prefs, Categories.gkReportCategoryEntry, 1, categoryIndex, 1);
									// A category is shown only if it passes the report-type
									// exclusion check and is not the global section.
									if (Categories.CheckReportCategoryExclusion(_object, sectionName, prefs, CF_ReportType) && !(sectionName == Categories.gkCategoryGlobalSection))
									{
										LegacyArray<RoomObj> roomObjs = new LegacyArray<RoomObj>();
										if (Categories.GetRoomObjsOnReportCategory(_object, ref roomObjs, categoryIndex, catRef, catIndex, gkUnitListGroupByLinks, gkUnitListShowSubsFromManfs))
										{
											LegacyArray<string> columnTitles = new LegacyArray<string>();
											LegacyArray<string> columnAliases = new LegacyArray<string>();
											LegacyArray<Distance> columnWidths = new LegacyArray<Distance>();
											int columnCount = Categories.GetColumnsBasedOnCategory(_object, prefs, sectionName, ref columnTitles, ref columnAliases, ref columnWidths, CF_TradePrices, CF_ShowProfit, gkShowDualCurrencyPrices, gkShowAlternatAfterDefaultPrice);
											// Both calls adjust the price column titles and
											// aliases after the column set is built and before the
											// units are drawn with them.
											ShowTaxTypeOnPriceCol(_object, columnTitles, columnAliases);
											ShowCurrencyTypeOnPriceCol(_object, columnTitles, columnAliases);
											// When the category yields no columns, no table is
											// drawn, even though units were found.
											if (columnCount > 0)
											{
												DisplayUnitInformation(_object, theSection, roomObjs, catRef, columnCount, sectionName, categoryIndex, columnTitles, columnAliases, columnWidths);
											}
										}
									}
								}
								if (Categories.GetDisplayManufacturerSubTotal(_object, catRef, CF_ShowManufacturerSubTotals))
								{
									DisplayManfSubTotalSection(_object, theSection, catIndex, catRef);
								}
							}

							// The rates and totals are appended together for each non-null catRef,
							// so position i in vatRates corresponds to position i in vatTotals.
							TSystem.AppendArray<double>(vatRates, Categories.gCatVatRates);
							TSystem.AppendArray<int>(vatTotals, Categories.gCatVatTotals);
						}
					}

					if (CF_ShowRoomGraphic)
					{
						DisplayRoomGraphic(_object, theSection);
					}
					// gHasNonVatItems is checked only after every catRef's units have been drawn.
					if (gkMarkNonVatUnitsInUnitList && gHasNonVatItems)
					{
						DisplayVatMessage(_object, theSection);
					}
					if (CF_ShowFreeText)
					{
						DisplayFreeTextSection(_object, theSection, gkFreeTextUnitListToTotal, EJustification.Left);
					}
					if (CF_ShowTotals)
					{
						// Receives the room's catRefs even in order mode, together with the arrays
						// built during the loop.
						DisplayTotalsSection(_object, theSection, catRefs, prefLists, manufacturerNames, vatRates, vatTotals);
					}
				}

				if (CF_ShowFreeText)
				{
					DisplayFreeTextSection(_object, theSection, gkFreeTextTotalToPayment, EJustification.Left);
				}
				// Shown only when the proposed payments have been run, regardless of the CF flag
				// alone.
				if (CF_ShowProposedPayments && gPropPaymentsHaveBeenRun)
				{
					DisplayProposedPaymentsInfo(_object, theSection);
				}
				if (CF_ShowFreeText)
				{
					DisplayFreeTextSection(_object, theSection, gkFreeTextPaymentToSignature, EJustification.Right);
				}
				if (gkShowClientSignatureOverride && CF_ShowClientSignature)
				{
					DisplayClientSignature(_object, theSection);
				}
			}
			return true;
		}

		/// <summary>
		/// Always returns true. It places the watermark, logo and title on the given page, then
		/// ends with an empty spacer field below the taller of logo and title. Later blocks use
		/// AddFieldRelative on LastFieldAdded, so they stack under that spacer.
		/// </summary>
		public static bool HeaderSection(Room _object, LSection theSection, int page)
		{
			// These receive the GetFieldLoc outputs that are not needed. Only the bottom
			// coordinate is kept.
			int unusedIndex = 0;
			Distance unusedDistance = default(Distance);
			Distance logoBottom = new Distance(0d);
			Distance titleBottom = new Distance(0d);
			LSection.EPosition logoPosition = LSection.EPosition.RelTL;
			LSection.EPosition titlePosition = LSection.EPosition.RelTL;

			// watermark covers the whole page
			if (gkWatermarkFileSpec != null && gkWatermarkFileSpec.FileExists())
			{
				// Sized to gPageWidth × gPageHeight and pinned top-left with zero offsets, so it
				// spans the full page.
				LBitMapField watermarkField = new LBitMapField(theSection, gkWatermarkFileSpec.ToString(), gPageWidth, gPageHeight);
				theSection.AddPageRelative(page, LSection.EPosition.RelTL, watermarkField, LSection.EPosition.RelTL, false, new Distance(0d), new Distance(0d));
			}

			if (gkLogoFileSpec != null && gkLogoFileSpec.FileExists())
			{
				// If gkLogoAlign matches none of the three align strings, the logo stays at the
				// top-left default.
				if (TString.CompareStrings(gkLogoAlign, gkLeftAlign))
				{
					logoPosition = LSection.EPosition.RelTL;
				}
				else if (TString.CompareStrings(gkLogoAlign, gkRightAlign))
				{
					logoPosition = LSection.EPosition.RelTR;
				}
				else if (TString.CompareStrings(gkLogoAlign, gkCentreAlign))
				{
					logoPosition = LSection.EPosition.RelTM;
				}
				LBitMapField logoField = new LBitMapField(theSection, gkLogoFileSpec.ToString(), gkLogoWidth, gkLogoHeight);
				// Shifted down by gHeadedPaperOffset, as is the title.
				theSection.AddPageRelative(page, logoPosition, logoField, logoPosition, true, new Distance(0d), gHeadedPaperOffset);
				// Reads the location of the logo just added, keeping its bottom edge in
				// logoBottom. Without a logo file, logoBottom stays 0.
				theSection.GetFieldLoc(Convert.ToInt32(LSection.EPosition.LastFieldAdded), ref unusedIndex, ref unusedIndex, ref unusedDistance, ref unusedDistance, ref logoBottom, ref unusedDistance);
			}

			LTextField titleField = new LTextField(theSection, gReportName, gkHeaderFont);
			if (TString.CompareStrings(gkTitleAlign, gkLeftAlign))
			{
				titlePosition = LSection.EPosition.RelTL;
			}
			else if (TString.CompareStrings(gkTitleAlign, gkRightAlign))
			{
				titlePosition = LSection.EPosition.RelTR;
			}
			else if (TString.CompareStrings(gkTitleAlign, gkCentreAlign))
			{
				titlePosition = LSection.EPosition.RelTM;
			}

			// put the title below the logo when both share the same position
			Distance titleOffset = new Distance(0d);
			// With no logo file, logoPosition is still the RelTL default and logoBottom is 0. A
			// left-aligned title then gets a zero offset.
			if (logoPosition == titlePosition)
			{
				titleOffset = logoBottom;
			}
			theSection.AddPageRelative(page, titlePosition, titleField, titlePosition, true, new Distance(0d), titleOffset + gHeadedPaperOffset);
			theSection.GetFieldLoc(Convert.ToInt32(LSection.EPosition.LastFieldAdded), ref unusedIndex, ref unusedIndex, ref unusedDistance, ref unusedDistance, ref titleBottom, ref unusedDistance);

			// headerBottom takes the larger bottom. For example, logo bottom 40 and title bottom
			// 25 give 40, so the spacer goes at 40 + 10 = 50.
			Distance headerBottom = new Distance(titleBottom);
			if (titleBottom < logoBottom)
			{
				headerBottom = logoBottom;
			}

			LTextField spacerField = new LTextField(theSection, kEmptyString);
			Distance spacerGap = new Distance(10d);
			// This empty field becomes the last field added, giving following blocks a fixed
			// anchor under the header.
			theSection.AddPageRelative(page, LSection.EPosition.RelTL, spacerField, LSection.EPosition.RelTL, true, new Distance(0d), headerBottom + spacerGap);
			return true;
		}

		/// <summary>
		/// Returns whether any customer row was filled. The table is added under the last field
		/// with a 5-unit gap even when it is empty.
		/// </summary>
		public static bool DisplayCustomerDetails(Room _object, LSection theSection)
		{
			int numberOfColumns = 4;
			LTableField customerDetailsTable = new LTableField(theSection, numberOfColumns, gPageWidth);
			bool hasDetails = GetCustomerDetails(_object, theSection, ref customerDetailsTable, numberOfColumns);
			theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, customerDetailsTable, LSection.EPosition.RelTL, true, new Distance(0d), new Distance(5d));
			return hasDetails;
		}

		/// <summary>
		/// Each helper starts at currentRow and advances it by ref. The non-short-circuit | makes
		/// every helper run even after an earlier one has returned true. With || the later helpers
		/// would be skipped.
		/// </summary>
		public static bool GetCustomerDetails(Room _object, LSection theSection, ref LTableField VARcustomerDetailsTable, int numberOfColumns)
		{
			bool hasDetails = false;
			int currentRow = 1;

			// The supplier/delivery block appears only in order mode, where gcurrentCatRef has
			// been set by ScreenMain.
			if (gOrder)
			{
				hasDetails = AddManufacturerInformation(_object, theSection, ref VARcustomerDetailsTable, ref currentRow) | hasDetails;
			}
			hasDetails = AddCustomerInformation(_object, theSection, ref VARcustomerDetailsTable, ref currentRow) | hasDetails;
			hasDetails = AddAddresses(_object, theSection, ref VARcustomerDetailsTable, ref currentRow, false) | hasDetails;
			hasDetails = AddPhoneDate(_object, theSection, ref VARcustomerDetailsTable, ref currentRow) | hasDetails;
			hasDetails = AddRoomGeneralText(_object, theSection, ref VARcustomerDetailsTable, ref currentRow) | hasDetails;

			if (hasDetails)
			{
				VARcustomerDetailsTable.SetColumnGap(1, new Distance(5d), new Distance(0d));
				VARcustomerDetailsTable.SetRowGap(1, new Distance(5d), new Distance(0d));
				// currentRow may be the row after the last filled one, or the last filled row
				// itself when general text was the final block to write.
				VARcustomerDetailsTable.SetRowGap(currentRow, new Distance(0d), new Distance(5d));
				if (gkCurrentReportStyle == gkClassicReportStyle)
				{
					VARcustomerDetailsTable.SetBorders(true, true, true, true);
				}
				// label columns are fixed, value columns share the rest of the page
				for (int column = 1; column <= numberOfColumns; column += 2)
				{
					// numberOfColumns / 2 is integer division, so 4 columns give 2.0 pairs. On a
					// page 190 wide, label columns are 30 and value columns are 190 / 2 − 30 = 65.
					double columnPairs = Convert.ToDouble(numberOfColumns / 2);
					VARcustomerDetailsTable.SetColumnWidth(column, new Distance(30d));
					VARcustomerDetailsTable.SetColumnWidth(column + 1, new Distance(gPageWidth / columnPairs) - new Distance(30d));
				}
				VARcustomerDetailsTable.SetSplittable(false);
			}
			return hasDetails;
		}

		/// <summary>
		/// Fills two sides from the same starting row: supplier name and address in columns 1–2,
		/// dealer delivery details in columns 3–4. It then leaves VARcurrentRow at whichever side
		/// reached further.
		/// </summary>
		public static bool AddManufacturerInformation(Room _object, LSection theSection, ref LTableField VARtable, ref int VARcurrentRow)
		{
			bool hasDetails = false;
			LegacyArray<string> catAddressLines = new LegacyArray<string>();
			int catAddressLineCount = 5;
			int rowsUsed = 0;
			string dealerName = _object.DealerName;
			string deliveryAddress1 = string.Empty;
			string deliveryAddress2 = string.Empty;
			string deliveryAddress3 = string.Empty;
			string deliveryAddress4 = string.Empty;
			string deliveryAddress5 = string.Empty;
			string deliveryAddress6 = string.Empty;
			string dealerPhone = string.Empty;
			int lastRow = 0;

			string catName = gcurrentCatRef.CatName;
			// Collects up to five non-empty address lines, then the phone number, as the lines
			// under the supplier name.
			for (int line = 1; line <= catAddressLineCount; line++)
			{
				string addressLine = gcurrentCatRef.GetCatAddress(line);
				if (!string.IsNullOrEmpty(addressLine))
				{
					catAddressLines.AddItem(addressLine);
				}
			}
			string catPhone = gcurrentCatRef.CatPhoneNum;
			if (catPhone != kEmptyString)
			{
				catAddressLines.AddItem(catPhone);
			}

			string unusedPhone = string.Empty;
			_object.GetDealerDeliveryAddress(ref deliveryAddress1, ref deliveryAddress2, ref deliveryAddress3, ref deliveryAddress4, ref deliveryAddress5, ref deliveryAddress6);
			// The same variable takes the second and third phone outputs. Only the first number is
			// used.
			_object.GetDealerPhoneNums(ref dealerPhone, ref unusedPhone, ref unusedPhone);
			string supplierAccountNumber = gcurrentCatRef.SupplierAccountNumber;

			// supplier on the left
			if (catName != kEmptyString)
			{
				VARtable.SetCell(1, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kToLabelID) + ":"));
				VARtable.SetCell(2, VARcurrentRow, new LTextField(theSection, catName));
				hasDetails = true;
				rowsUsed++;
				int lineCount = catAddressLines.CountArrayItems();
				for (int line = 1; line <= lineCount; line++)
				{
					VARtable.SetCell(2, VARcurrentRow + line, new LTextField(theSection, catAddressLines[line]));
					rowsUsed++;
				}
			}
			// lastRow is the row after the left side. For example, start row 1 with a name and 3
			// lines gives rowsUsed 4 and lastRow 5.
			lastRow = VARcurrentRow + rowsUsed;

			// dealer delivery details on the right
			if (!(dealerName == kEmptyString))
			{
				VARtable.SetCell(3, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":"));
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, dealerName));
				hasDetails = true;
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress1 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress1));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress2 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress2));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress3 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress3));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress4 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress4));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress5 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress5));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(deliveryAddress6 == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, deliveryAddress6));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (!(dealerPhone == kEmptyString))
			{
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, dealerPhone));
				VARcurrentRow = VARcurrentRow + 1;
			}
			if (supplierAccountNumber != kEmptyString)
			{
				VARtable.SetCell(3, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kSupplierAccountNumLabelID) + ":"));
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, supplierAccountNumber));
				VARcurrentRow = VARcurrentRow + 1;
			}

			// Takes the further-reaching side. In the example above, a right side of name plus 2
			// addresses ends at row 4, so the result is row 5.
			if (VARcurrentRow > lastRow)
			{
				lastRow = VARcurrentRow;
			}
			VARcurrentRow = lastRow;
			if (hasDetails)
			{
				// lastRow − 1 is the last filled row. It gets a rule line and a bottom gap to
				// separate this block from the customer rows.
				VARtable.SetRowLine(lastRow - 1, true);
				VARtable.SetRowGap(lastRow - 1, new Distance(0d), new Distance(5d));
			}
			return hasDetails;
		}

		/// <summary>
		/// Name and reference share one row, in columns 1–2 and 3–4. The row advances only if at
		/// least one is present.
		/// </summary>
		public static bool AddCustomerInformation(Room _object, LSection theSection, ref LTableField VARtable, ref int VARcurrentRow)
		{
			bool hasDetails = false;
			string customerName = string.Empty;
			// The CMS name of the configured type takes priority. The room's own customer name is
			// the fallback.
			if (!GetCMSNameByType(_object, gReportCustomerName, ref customerName))
			{
				customerName = _object.CustomerName;
			}
			if (customerName != string.Empty)
			{
				// CF_CubicCapacity switches the label between the customer and client strings.
				VARtable.SetCell(1, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(CF_CubicCapacity ? kCustomerLabelID : kClientLabelID) + ":"));
				VARtable.SetCell(2, VARcurrentRow, new LTextField(theSection, customerName));
				hasDetails = true;
			}

			string customerRef = _object.CustomerRef;
			if (customerRef != string.Empty)
			{
				VARtable.SetCell(3, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kCustomerRefLabelID) + ":"));
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, customerRef));
				hasDetails = true;
			}

			if (hasDetails)
			{
				VARcurrentRow = VARcurrentRow + 1;
				VARtable.SetRowGap(VARcurrentRow - 1, new Distance(5d), new Distance(0d));
			}
			return hasDetails;
		}

		/// <summary>
		/// Pairs the first and second addresses line by line, down to the longer of the two.
		/// secondAddressOnly hides column 1–2 content and label but keeps the delivery side.
		/// </summary>
		public static bool AddAddresses(Room _object, LSection theSection, ref LTableField VARtable, ref int VARcurrentRow, bool secondAddressOnly)
		{
			bool hasDetails = false;
			LegacyArray<string> firstAddress = new LegacyArray<string>();
			LegacyArray<string> secondAddress = new LegacyArray<string>();
			// Each address falls back to the room's customer or delivery address when the CMS
			// lookup for its configured type fails.
			if (!GetCMSAddressByType(_object, CF_ReportFirstAddress, ref firstAddress))
			{
				firstAddress = _object.GetCustomerAddress();
			}
			if (!GetCMSAddressByType(_object, CF_ReportSecondAddress, ref secondAddress))
			{
				secondAddress = _object.GetDeliveryAddress();
			}

			int firstCount = firstAddress.Count();
			int secondCount = secondAddress.Count();
			int lineCount = TInteger.Greatest(firstCount, secondCount);
			bool labelsAdded = false;

			// The row advances for every line index, even when both lines equal kEmptyString, so
			// such a line leaves an empty row.
			for (int line = 1; line <= lineCount; line = line + 1)
			{
				string firstLine = string.Empty;
				string secondLine = string.Empty;
				if (line <= firstAddress.Count())
				{
					firstLine = firstAddress[line];
				}
				if (line <= secondAddress.Count())
				{
					secondLine = secondAddress[line];
				}
				// Labels go only on the first row that has content, so later lines appear without
				// labels.
				if (!(firstLine == kEmptyString) || !(secondLine == kEmptyString))
				{
					if (!labelsAdded)
					{
						if (!secondAddressOnly)
						{
							VARtable.SetCell(1, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":"));
						}
						VARtable.SetCell(3, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kDeliveryLabelID) + ":"));
						labelsAdded = true;
					}
					if (!secondAddressOnly)
					{
						VARtable.SetCell(2, VARcurrentRow, new LTextField(theSection, firstLine));
					}
					VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, secondLine));
					hasDetails = true;
				}
				VARcurrentRow = VARcurrentRow + 1;
			}
			return hasDetails;
		}

		/// <summary>
		/// The home phone goes on the left and the deposit date, labelled as the date, on the
		/// right. The row advances only if either is present.
		/// </summary>
		public static bool AddPhoneDate(Room _object, LSection theSection, ref LTableField VARtable, ref int VARcurrentRow)
		{
			bool hasDetails = false;
			string phoneNumber = _object.GetCustomerPhoneNumber(RoomBase.EPhoneType.Home);
			string depositDate = _object.DepositDate;

			if (!(phoneNumber == kEmptyString))
			{
				VARtable.SetCell(1, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kTelephoneLabelID) + ":"));
				VARtable.SetCell(2, VARcurrentRow, new LTextField(theSection, phoneNumber));
				hasDetails = true;
			}
			if (!(depositDate == kEmptyString))
			{
				VARtable.SetCell(3, VARcurrentRow, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kDateLabelID) + ":"));
				VARtable.SetCell(4, VARcurrentRow, new LTextField(theSection, depositDate));
				hasDetails = true;
			}
			if (hasDetails)
			{
				VARcurrentRow = VARcurrentRow + 1;
			}
			return hasDetails;
		}

		/// <summary>
		/// Lays out general text as title/value pairs, two pairs per row. Unlike the other helpers
		/// it does not advance past the final row, so on return VARcurrentRow is the last row
		/// written.
		/// </summary>
		public static bool AddRoomGeneralText(Room _object, LSection theSection, ref LTableField VARtable, ref int VARcurrentRow)
		{
			bool hasDetails = false;
			int column = 1;
			int generalTextCount = _object.CountGeneralText();
			if (generalTextCount > 0)
			{
				for (int textIndex = 1; textIndex <= generalTextCount; textIndex++)
				{
					bool include = true;
					string title = _object.GetNthGeneralTextTitle(textIndex);
					string value = _object.GetNthGeneralTextValue(textIndex);
					// An item needs both a title and a value. It is then dropped if its title
					// exactly equals an entry in gkExcludeGenTextItemsStr.
					if (!(title == kEmptyString) && !(value == kEmptyString))
					{
						int excludeCount = gkExcludeGenTextItemsStr.Count();
						if (excludeCount > 0)
						{
							for (int excludeIndex = 1; excludeIndex <= excludeCount; excludeIndex++)
							{
								if (gkExcludeGenTextItemsStr[excludeIndex] == title)
								{
									include = false;
									// Setting the index to the count ends the search after the
									// first match.
									excludeIndex = excludeCount;
								}
							}
						}
						if (include)
						{
							// two title/value pairs per row
							if (column == 5)
							{
								column = 1;
								VARcurrentRow = VARcurrentRow + 1;
							}
							VARtable.SetCell(column, VARcurrentRow, new LTextField(theSection, title + ":"));
							column++;
							VARtable.SetCell(column, VARcurrentRow, new LTextField(theSection, value));
							column++;
							hasDetails = true;
						}
					}
				}
			}
			return hasDetails;
		}

		/// <summary>
		/// Always returns true. The table is built and added only when RunningEmbedded() is true;
		/// otherwise nothing is drawn.
		/// </summary>
		public static bool DisplayDealerDetails(Room _object, LSection theSection)
		{
			if (kSystem.RunningEmbedded())
			{
				int numberOfColumns = 4;
				LTableField dealerTable = new LTableField(theSection, numberOfColumns, gPageWidth);
				int row = 1;
				dealerTable.SetCell(1, row, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kDealerNameLabelID) + ":"));
				dealerTable.SetCell(2, row, new LTextField(theSection, _object.DealerName));
				row++;

				string address1 = string.Empty;
				string address2 = string.Empty;
				string address3 = string.Empty;
				string address4 = string.Empty;
				string address5 = string.Empty;
				string address6 = string.Empty;
				_object.GetDealerMainAddress(ref address1, ref address2, ref address3, ref address4, ref address5, ref address6);

				// A fixed layout: row 1 holds the name, rows 2–7 hold the six address lines, and
				// rows 2 and 3 also carry the centre and VAT numbers. Empty address lines still
				// take their rows.
				dealerTable.SetCell(1, row, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kAddressLabelID) + ":"));
				dealerTable.SetCell(2, row, new LTextField(theSection, address1));
				dealerTable.SetCell(3, row, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kDealerCentreNumLabelID) + ":"));
				dealerTable.SetCell(4, row, new LTextField(theSection, _object.DealerKitchenCentreNum));
				row++;
				dealerTable.SetCell(2, row, new LTextField(theSection, address2));
				dealerTable.SetCell(3, row, new LTextField(theSection, TranslationLibrary.GetTranslatedString(kDealerVATNumLabelID) + ":"));
				dealerTable.SetCell(4, row, new LTextField(theSection, _object.DealerVatNum));
				row++;
				dealerTable.SetCell(2, row, new LTextField(theSection, address3));
				row++;
				dealerTable.SetCell(2, row, new LTextField(theSection, address4));
				row++;
				dealerTable.SetCell(2, row, new LTextField(theSection, address5));
				row++;
				dealerTable.SetCell(2, row, new LTextField(theSection, address6));
				row++;

				dealerTable.SetColumnGap(1, new Distance(5d), new Distance(0d));
				dealerTable.SetRowGap(1, new Distance(5d), new Distance(0d));
				// row is 8 here, one past the last filled row, so the bottom gap sits below the
				// address block.
				dealerTable.SetRowGap(row, new Distance(0d), new Distance(5d));
				if (gkCurrentReportStyle == gkClassicReportStyle)
				{
					dealerTable.SetBorders(true, true, true, true);
				}
				for (int column = 1; column <= numberOfColumns; column += 2)
				{
					double columnPairs = Convert.ToDouble(numberOfColumns / 2);
					dealerTable.SetColumnWidth(column, new Distance(30d));
					dealerTable.SetColumnWidth(column + 1, new Distance(gPageWidth / columnPairs) - new Distance(30d));
				}
				dealerTable.SetSplittable(false);
				theSection.AddFieldRelative(Convert.ToInt32(LSection.EPosition.LastFieldAdded), LSection.EPosition.RelBL, dealerTable, LSection.EPosition.RelTL, true, new Distance(0d), new Distance(5d));
			}
			return true;
		}

		/// <summary>
		/// Graphic catalogues show nothing. Others show the manufacturer name. Only non-appliance
		/// catalogues go on to the first DLT block. Returns true only if that block was displayed.
		/// </summary>
		public static bool DisplayDLTInformationRoom(Room _object, LSection theSection, CatRef currentCatRef)
		{
			bool displayed = false;
			if (!IsGraphicCat(currentCatRef))
			{
				DisplayCatManfName(_object, theSection, currentCatRef);
				if (!IsApplianceCat(currentCatRef))
				{
					int blockIndex = 1;
					// Only block 1 is considered. Any further DLT blocks are not shown here.
					DLTBlock dltBlock = currentCatRef.GetNthDLTBlockObj(blockIndex);
					if (dltBlock != null && TDLTBlock.DLT_HasValidEntries(dltBlock))
					{
						displayed = DisplayDLTInformationBlock(dltBlock, theSection);
					}
				}
			}
			return displayed;
		}

		/// <summary>
		/// Returns 0 when the room object has no catalogue unit or the unit has no general data
		/// block.
		/// </summary>
		public static int GetCubicCapacityValue(Room _object, RoomObj roomObj)
		{
			int cubicCapacity = 0;
			// The general numeric slot read for the value, passed unchanged to GetGeneralNumValue.
			int cubicCapacityDataIndex = 12;
			Unit catUnit = roomObj.GetCatUnit();
			if (catUnit != null)
			{
				GenDataBlock generalData = catUnit.GetGeneralDataBlock();
				if (generalData != null)
				{
					cubicCapacity = generalData.GetGeneralNumValue(cubicCapacityDataIndex);
				}
			}
			return cubicCapacity;
		}
	}
}
