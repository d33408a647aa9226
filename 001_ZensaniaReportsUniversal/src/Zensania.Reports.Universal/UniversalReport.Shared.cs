/*
 * Builds parts of a room report and supplies the values they need. The parts are free text,
 * signature blocks, DLT type, entry, colour-link and material listings, and catalogue manufacturer
 * names, written either onto an LSection page or into an RTF or TXT export file. The helpers also
 * work out catalogue VAT, discounts, customer names and addresses, and how a room object differs
 * from its catalogue defaults. Output format comes from the shared flags gExportTypeRTF and
 * gExportTypeTXT, and layout from gkCurrentReportStyle; all three are read from shared state, not
 * passed in. The on-page and export DLT listings follow the same order: pick visible or all types
 * by gDisplayHiddenDlts, skip empty or kSpacer text, filter through CheckDLTReportExclusions, then
 * rename through CheckDLTReportOverrides.
 */
using System;
using System.Linq;
using System.Windows.Forms;


using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
	public static partial class UniversalReport
	{
		#region Business Object Functions

		#region Layout Methods

		/// <summary>
		/// Writes one stored free-text file into the export as a blank line followed by one row per
		/// text line. The file is chosen by freeTextFileSpecIndex in gFreeTextFileSpecs. It always
		/// returns true, including when nothing is written because the spec is null or the file
		/// yields no lines.
		/// </summary>
		public static bool ExportFreeTextSection(
			Room _object,
			LegacyFile exportFile,
			int freeTextFileSpecIndex,
			Fusion.Scripting.EJustification lineJustification)
		{
			// Only looks up the spec when the list holds at least freeTextFileSpecIndex entries.
			if (gFreeTextFileSpecs.Count() >= freeTextFileSpecIndex)
			{
				FileSpec freeTextFileSpec = new FileSpec();
				freeTextFileSpec = gFreeTextFileSpecs[freeTextFileSpecIndex];

				if (freeTextFileSpec != null)
				{
					LegacyArray<string> freeTextLineStrings = new LegacyArray<string>();
					freeTextLineStrings = GetLinesFromFile(freeTextFileSpec);

					int lineCount = freeTextLineStrings.Count();

					// An empty file writes nothing at all, not even the leading blank line.
					if (lineCount > 0)
					{
						if (gExportTypeRTF)
						{
							RTFLibrary.RTFNewLine(exportFile);
						}
						else if (gExportTypeTXT)
						{
							TXTLibrary.TXTNewLine(exportFile);
						}

						// LegacyArray indexing here is 1-based, so lines run from 1 to lineCount
						// inclusive.
						for (int i = 1; i <= lineCount; i++)
						{
							// Each line becomes a row with a single cell; in RTF that cell spans
							// the whole gExportWidth and uses the caller's justification.
							LegacyArray<string> rowContents = new LegacyArray<string>();
							rowContents.AddItem(freeTextLineStrings[i]);

							if (gExportTypeRTF)
							{
								LegacyArray<int> rowColumnWidths = new LegacyArray<int>();
								LegacyArray<Fusion.Scripting.EJustification> rowColumnJustifications = new LegacyArray<Fusion.Scripting.EJustification>();

								rowColumnWidths.AddItem(gExportWidth);
								rowColumnJustifications.AddItem(lineJustification);

								// The font is applied to the cell text before CreateRow writes it,
								// so each row carries gDefaultFont.
								RTFLibrary.RTFSetFontOnArray(exportFile, ref rowContents, gDefaultFont);
								RTFLibrary.CreateRow(exportFile, rowContents, rowColumnWidths, rowColumnJustifications, false);
							}
							else if (gExportTypeTXT)
							{
								// TXT output has no widths or justification; the single cell is
								// written with the shared delimiter.
								TXTLibrary.TXTCreateRow(exportFile, rowContents, gkExportDelimChar);
							}
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Writes the client, date and company signature labels as RTF rows, whatever the export
		/// type. The layout depends on the report style: classic and formal use two left-aligned
		/// half-width columns with dotted lines, and modern uses three centred third-width columns.
		/// Any other style writes only the three leading blank lines.
		/// </summary>
		public static bool ExportClientSignature(
			Room _object,
			LegacyFile exportFile)
		{
			string clientSign, signDate, compSign;

			clientSign = TranslationLibrary.GetTranslatedString(kClientSignatureStringID);
			signDate = TranslationLibrary.GetTranslatedString(kDateOfSignatureStringID);
			compSign = TranslationLibrary.GetTranslatedString(kCompanySignatureStringID);

			LegacyArray<string> rowContents = new LegacyArray<string>();
			LegacyArray<int> rowColumnWidths = new LegacyArray<int>();
			LegacyArray<Fusion.Scripting.EJustification> rowColumnJustifications = new LegacyArray<Fusion.Scripting.EJustification>();

			// Three blank lines separate the signature block from the content before it.
			RTFLibrary.RTFNewLine(exportFile);
			RTFLibrary.RTFNewLine(exportFile);
			RTFLibrary.RTFNewLine(exportFile);

			if (((gkCurrentReportStyle == gkClassicReportStyle) || (gkCurrentReportStyle == gkFormalReportStyle)))
			{
				// Fifty dots are appended to each label to give a line to sign on.
				string sDot = TString.CreateFromChar(".", 50);

				clientSign += sDot;
				signDate += sDot;
				compSign += sDot;

				rowColumnWidths.AddItem(gExportWidth / 2);
				rowColumnWidths.AddItem(gExportWidth / 2);

				rowColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);
				rowColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);
				
				// The first row pairs the client and company labels; the date label goes on a
				// later row under the client column.
				rowContents.AddItem(clientSign);
				rowContents.AddItem(compSign);
				RTFLibrary.RTFSetFontOnArray(exportFile, ref rowContents, gDefaultFont);
				RTFLibrary.CreateRow(exportFile, rowContents, rowColumnWidths, rowColumnJustifications, false);
				
				// The same contents array is emptied and refilled, so the second row reuses the
				// two-column widths and justifications. An empty second cell keeps the column
				// count matching the widths.
				TSystem.EmptySuppliedArray(rowContents);
				rowContents.AddItem(signDate);
				rowContents.AddItem(string.Empty);

				// Five blank lines leave room to sign between the two rows.
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFNewLine(exportFile);

				RTFLibrary.RTFSetFontOnArray(exportFile, ref rowContents, gDefaultFont);
				RTFLibrary.CreateRow(exportFile, rowContents, rowColumnWidths, rowColumnJustifications, false);
			}
			else if (gkCurrentReportStyle == gkModernReportStyle)
			{
				rowColumnWidths.AddItem(gExportWidth / 3);
				rowColumnWidths.AddItem(gExportWidth / 3);
				rowColumnWidths.AddItem(gExportWidth / 3);

				rowColumnJustifications.AddItem(Fusion.Scripting.EJustification.Centre);
				rowColumnJustifications.AddItem(Fusion.Scripting.EJustification.Centre);
				rowColumnJustifications.AddItem(Fusion.Scripting.EJustification.Centre);
				
				// In the modern style all three labels sit on one row, one per column.
				rowContents.AddItem(clientSign);
				rowContents.AddItem(signDate);
				rowContents.AddItem(compSign);
				RTFLibrary.RTFSetFontOnArray(exportFile, ref rowContents, gDefaultFont);
				RTFLibrary.CreateRow(exportFile, rowContents, rowColumnWidths, rowColumnJustifications, false);

				// A separate Arial font is created in the export file for the empty row below the
				// labels.
				int signatureLineFont = RTFLibrary.RTFNewFont(exportFile, RTFLibrary.kArialStr, 72, false, false, false);

				LegacyArray<string> signatureLineContents = new LegacyArray<string>();

				signatureLineContents.AddItem(string.Empty);
				signatureLineContents.AddItem(string.Empty);
				signatureLineContents.AddItem(string.Empty);

				RTFLibrary.RTFSetFontOnArray(exportFile, ref signatureLineContents, signatureLineFont);
				// A row of three empty cells in that font follows the labels; it is the only row
				// here that passes true as CreateRow's last argument.
				RTFLibrary.CreateRow(exportFile, signatureLineContents, rowColumnWidths, rowColumnJustifications, true);
			}

			return true;
		}
		#endregion


		#region Auto-Open Methods

		/// <summary>
		/// Opens the finished report file in an external application, but only when the preferences
		/// ask for it and a usable application path is found. The command line is the application
		/// path, kSpacer, then the full file name in double quotes, so paths with spaces stay one
		/// argument. A failed launch shows the kNoLaunchMessageID text; the method returns true in
		/// every case.
		/// </summary>
		public static bool AutoOpen(Room _object,
									string fileName,
									string fileDirectory)
		{
			string applicationString = string.Empty;

			// AutoOpenRequired fills applicationString with the application path chosen for the
			// current export type.
			if (AutoOpenRequired(_object, ref applicationString))
			{
				FileSpec fileSpec = TString.GetFileSpecFromFileNameString(fileName);
				fileSpec.SetFilePath(fileDirectory);

				// Nothing is launched if the file is not found in fileDirectory.
				if (fileSpec.FileExists())
				{
					string finalAppString = applicationString + kSpacer + "\"" + fileSpec.FullFileName + "\"";
					FileSpec newDir = new FileSpec();
					newDir.SetFilePath(fileDirectory);

					if (kSystem.LaunchApplicationEx(finalAppString, false) == false)
					{
						_object.OK(TranslationLibrary.GetTranslatedString(kNoLaunchMessageID));
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true only when the AutoOpen preference is on and a stored application path for
		/// the current export type points to an existing file. In that case VARapplication holds
		/// that path after MakeLiteral. The RTF or TXT path entries are tried in order, and the
		/// first one that exists wins. If no entry exists, VARapplication keeps the last entry read
		/// and the result is false. If there are no entries, VARapplication keeps the caller's
		/// value.
		/// </summary>
		public static bool AutoOpenRequired(
			Room _object,
			ref string VARapplication)
		{
			bool result = false;

			string sPrefCategory = "AutoOpen";
			string sPrefSection = "AutoOpen";
			string sPrefSectionRTF = "RTFApplicationPath";
			string sPrefSectionTXT = "TXTApplicationPath";

			// The AutoOpen switch is read first; when it is off, no application paths are searched
			// and false is returned.
			result = gReportPreferences.GetPrefBoolean(sPrefCategory, sPrefSection, 1, 1);

			if (result == true)
			{
				if (gExportTypeRTF == true)
				{
					bool bContinueSearching = true;
					int preferenceCount = gReportPreferences.CountPrefEntries(sPrefCategory, sPrefSectionRTF);

					// bContinueSearching ends the loop at the first entry whose file exists, so
					// later entries are never read.
					for (int i = 1; i <= preferenceCount & bContinueSearching; i++)
					{
						VARapplication = gReportPreferences.GetPrefString(sPrefCategory, sPrefSectionRTF, 1, i);
						if (new FileSpec(VARapplication.ToString()).FileExists())
							bContinueSearching = false;
					}
				}
				else if (gExportTypeTXT == true)
				{
					bool bContinueSearching = true;
					int preferenceCount = gReportPreferences.CountPrefEntries(sPrefCategory, sPrefSectionTXT);

					for (int i = 1; i <= preferenceCount & bContinueSearching; i++)
					{
						VARapplication = gReportPreferences.GetPrefString(sPrefCategory, sPrefSectionTXT, 1, i);
						if (new FileSpec(VARapplication.ToString()).FileExists())
							bContinueSearching = false;
					}
				}

				// An empty path means nothing was configured, so the user sees the
				// kNoPathMessageID message. A path that is set but missing on disk returns false
				// without a message.
				if (VARapplication == kEmptyString)
				{
					_object.OK(TranslationLibrary.GetTranslatedString(kNoPathMessageID));
					result = false;
				}
				else if (!new FileSpec(VARapplication.ToString()).FileExists())
				{
					result = false;
				}
				else
				{
					VARapplication = VARapplication.MakeLiteral();
					result = true;
				}
			}

			return result;
		}

		#endregion

		#region CMS Address Methods

		/// <summary>
		/// Copies the customer name selected by nameType into VARnameString and returns whether
		/// that string is non-empty. Only kCustomerName and kCustomerName2 are recognised. For any
		/// other type the caller's string is left as it was and decides the result.
		/// </summary>
		public static bool GetCMSNameByType(
			Room _object,
			int nameType,
			ref string VARnameString)
		{
			bool result = false;

			if (nameType == System.Convert.ToInt32(Room.EName.kCustomerName))
			{
				VARnameString = _object.CustomerName;
			}
			else if (nameType == System.Convert.ToInt32(Room.EName.kCustomerName2))
			{
				VARnameString = _object.CustomerName2;
			}

			if (VARnameString != string.Empty)
				result = true;

			return result;
		}

		/// <summary>
		/// Appends the customer address lines of the given type to VARaddressStrings. It falls back
		/// to the Delivery address when that type has no lines. The array is not cleared first, so
		/// the result is true whenever the array ends up non-empty, including items the caller
		/// already put there.
		/// </summary>
		public static bool GetCMSAddressByType (
			Room _object,
			int addressType,
			ref LegacyArray<string> VARaddressStrings)
		{
			bool result = false;
			
			int addressLineCount = _object.CountAddressLines((RoomBase.EAddressType)addressType);
			// The fallback uses Delivery only once; if Delivery also has no lines, the loop below
			// adds nothing.
			if (addressLineCount == 0)
			{
				addressType = System.Convert.ToInt32(RoomBase.EAddressType.Delivery);
				addressLineCount = _object.CountAddressLines((RoomBase.EAddressType)addressType); 
			}

			// Address lines are numbered from 1 to addressLineCount.
			for (int i = 1; i <= addressLineCount; i++)
			{
				string addressLine = _object.GetCustomerAddressLine((RoomBase.EAddressType)addressType, i);
				
				// Add the address lines to the array of strings
				VARaddressStrings.AddItem(addressLine);
			}

			// Check that strings have been added to the address array
			if (VARaddressStrings.CountArrayItems() != 0)
				result = true;

			return result;
		}

		#endregion

		#region Comparison Methods

		/// <summary>
		/// Returns a single text listing how a room object differs from its catalogue unit.
		/// Dimension differences come first and style differences second, each entry written as a
		/// label and value followed by kDifferenceStringDelimiter and kSpacer. An empty string
		/// means no differences were found.
		/// </summary>
		public static string CheckForDifferences(
			Room _object, 
			RoomObj currentRoomObj)
		{
			string result = string.Empty;
			string dimDifferences = string.Empty;
			string styleDifferences = string.Empty;

			Fusion.Scripting.Unit catUnit = null; 
			catUnit = currentRoomObj.GetCatUnit();
			// Without a catalogue unit there are no suggested sizes to compare, so only style
			// differences are gathered.
			if (catUnit != null)
			{
				dimDifferences += CompareForDimensionDifferences(_object, currentRoomObj, catUnit);
			}

			styleDifferences += CompareForStyleDifferences(_object, currentRoomObj);

			if (dimDifferences != kEmptyString)
				result += dimDifferences;

			if (styleDifferences != kEmptyString)
				result += styleDifferences;

			// Strip off any trailing commas
			if (result != kEmptyString)
			{
				// Each entry ends with a delimiter and kSpacer, so the last pair is removed from
				// the joined text. For example, a length and a height entry end with the height
				// value, not with a trailing delimiter.
				result = TString.TrimRight(result);
				result = TString.StripCharRight(result, kDifferenceStringDelimiter);
			}

			return result;
		}

		/// <summary>
		/// Lists each axis whose current size differs from the catalogue's suggested size, in the
		/// order length, depth, height. Each entry is the axis label, kDifferenceValueDelimiter,
		/// kSpacer, the current size as text, kDifferenceStringDelimiter and kSpacer. Sizes start
		/// at Distance(0) and are filled by GetSizes and VS_GetSuggestedDims.
		/// </summary>
		public static string CompareForDimensionDifferences(
			Room _object,
			RoomObj currentRoomObj,
			Fusion.Scripting.Unit currentCatUnit)
		{
			string result = string.Empty;
			
			Distance currentLength = new Distance(0);
			Distance currentDepth = new Distance(0);
			Distance currentHeight = new Distance(0);

			Distance catLength = new Distance(0);
			Distance catDepth = new Distance(0);
			Distance catHeight = new Distance(0);

			bool lengthAxisIsVariable = false;
			bool depthAxisIsVariable = false;
			bool heightAxisIsVariable = false;

			currentRoomObj.GetSizes(ref currentLength, ref currentDepth, ref currentHeight);

			VS_GetSuggestedDims(currentRoomObj, currentCatUnit, ref catLength, ref catDepth, ref catHeight);

			currentCatUnit.GetVariableAxis(ref lengthAxisIsVariable, ref depthAxisIsVariable, ref heightAxisIsVariable);

			// An axis marked variable on the catalogue unit is always listed, even when its size
			// equals the suggested one.
			if (((currentLength != catLength) || lengthAxisIsVariable) == true)
			{
				string lengthAsStr = currentLength.DistanceAsStr;

				result += kLengthLabel + kDifferenceValueDelimiter;
				result += kSpacer;
				result += lengthAsStr;
				result += kDifferenceStringDelimiter;
				result += kSpacer;
			}

			if (((currentDepth != catDepth) || depthAxisIsVariable) == true)
			{
				string depthAsStr = currentDepth.DistanceAsStr;

				result += kDepthLabel + kDifferenceValueDelimiter;
				result += kSpacer;
				result += depthAsStr;
				result += kDifferenceStringDelimiter;
				result += kSpacer;
			}

			if (((currentHeight != catHeight) || heightAxisIsVariable) == true)
			{
				string heightAsStr = currentHeight.DistanceAsStr;

				result += kHeightLabel + kDifferenceValueDelimiter;
				result += kSpacer;
				result += heightAsStr;
				result += kDifferenceStringDelimiter;
				result += kSpacer;
			}

			return result;
		}

		/// <summary>
		/// Lists DLT types and colour links whose entries on the room object differ from the
		/// catalogue's DLT block at price level 1. The object's own block is walked over all types,
		/// hidden ones included, and SearchForNameValueDifferences checks each name and value
		/// against the catalogue block. Entries are joined in the same label, delimiter and spacer
		/// format as dimension differences.
		/// </summary>
		public static string CompareForStyleDifferences(
			Room _object,
			RoomObj currentRoomObj)
		{
			string result = string.Empty;

			Fusion.Scripting.DLTBlock objDLTBlock = null; 
			objDLTBlock = currentRoomObj.GetObjectDLTBlockObj();

			// No DLT block or catalogue reference means no style differences are reported.
			if (objDLTBlock != null)
			{
				Fusion.Scripting.CatRef catRef = null; 
				catRef = currentRoomObj.GetObjectsCatRef();

				if (catRef != null)
				{
					int defaultPricelevel = 1;

					Fusion.Scripting.DLTBlock catDLTBlockObj = null; 
					catDLTBlockObj = catRef.GetNthDLTBlockObj(defaultPricelevel);

					// When the catalogue block is the same object as the room object's block there
					// is nothing to compare, so the result stays empty.
					if ((catDLTBlockObj != null) && (catDLTBlockObj != objDLTBlock))
					{
						int numberOfTypes = objDLTBlock.CountTotalTypes();
						if (numberOfTypes > 0)
						{
							for (int i = 1; i <= numberOfTypes; i++)
							{
								int typeID = objDLTBlock.GetTotalNthDLTType(i);

								// A type ID of 0 is skipped, together with its colour links.
								if (typeID != 0)
								{
									string typeString = objDLTBlock.GetDLTTypeDescription(typeID);
									string entryString = objDLTBlock.GetDLTEntryDescription(typeID);

									// Check that there are not difference in type entries
									bool doesTypeContainDifferences = SearchForNameValueDifferences(catDLTBlockObj, typeID, typeString, entryString, false, false);

									// A difference is only reported when the object's entry text
									// is not empty and not just kSpacer.
									if ((doesTypeContainDifferences == true) && (entryString != kEmptyString) && (entryString != kSpacer))
									{
										result += typeString;
										result += kDifferenceValueDelimiter;
										result += kSpacer;
										result += entryString;
										result += kDifferenceStringDelimiter;
										result += kSpacer;
									}

									// Colour links are checked for every valid type, whether or
									// not the type's own entry differed.
									int numberOfColourLinks = objDLTBlock.CountDLTColourLinks(typeID);
									if (numberOfColourLinks > 0)
									{
										for (int j = 1; j <= numberOfColourLinks; j++)
										{
											int colourLinkID = objDLTBlock.GetNthDLTColourLink(typeID, j);

											// Check that this is not an empty colour link
											if (colourLinkID != 0)
											{
												string colourLinkString = objDLTBlock.GetDLTColourLinkDescription(colourLinkID);
												string materialString = objDLTBlock.GetDLTMaterialDescription(colourLinkID);

												// Check that there are not difference in colour-link entries
												bool doesColourLinkContainDifferences = SearchForNameValueDifferences(catDLTBlockObj, typeID, colourLinkString, materialString, true, true);

												if ((doesColourLinkContainDifferences == true) && (materialString != kEmptyString) && (materialString != kSpacer))
												{
													result += colourLinkString;
													result += kDifferenceValueDelimiter;
													result += kSpacer;
													result += materialString;
													result += kDifferenceStringDelimiter;
													result += kSpacer;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return result;
		}
		#endregion

		#region Discount Methods

		/// <summary>
		/// Works out a discount from text and reduces VARoriginalAmount by it. Percentages are
		/// taken of the original amount and rounded; fixed amounts are multiplied by 100 before
		/// being subtracted. When VARoriginalAmount is zero or less, nothing is changed and 0 is
		/// returned.
		/// </summary>
		public static int GetDiscountValue(
			Room _object,
			ref bool VARisPercent,
			ref int VARoriginalAmount,
			string discountValue)
		{
			int returnDiscountAmount = 0;

			string currency = kSystem.CurrencySymbol;

			int percentIndex = discountValue.CountDelimitedFields(kPercentChar);		// I.E. 10%			- Returns 2
			int currencyIndex = discountValue.CountDelimitedFields(currency);			// I.E. &10.00		- Returns 2
			                                                                            //		&10.00%		- Returns 3

			if (VARoriginalAmount > 0)
			{
				// Text with a percent sign, or with no currency symbol at all, is treated as a
				// percentage. So a bare "10" counts as 10%, just like "10%".
				if ((percentIndex > 1) || (currencyIndex == 1))
				{
					VARisPercent = true;
					// The number before the percent sign is the rate. For a VARoriginalAmount of
					// 1999 at 10%, 199.9 + 0.5 converts to 200, leaving 1799.
					double discountAsDouble = System.Convert.ToDouble(discountValue.NthDelimitedField(kPercentChar, 1));

					returnDiscountAmount = System.Convert.ToInt32(((System.Convert.ToDouble(VARoriginalAmount)) * discountAsDouble / 100) + 0.5);
					VARoriginalAmount = VARoriginalAmount - returnDiscountAmount;
				}
				else
				{
					VARisPercent = false;
					// With a currency symbol, the text after it is the amount. For example, a
					// field of 10.00 becomes 1000 and is taken off VARoriginalAmount.
					if (currencyIndex > 1)
						returnDiscountAmount = System.Convert.ToInt32(System.Convert.ToDouble(discountValue.NthDelimitedField(currency, 2)) * 100);
					else
						returnDiscountAmount = System.Convert.ToInt32(discountValue) * 100;

					VARoriginalAmount = VARoriginalAmount - returnDiscountAmount;
				}
			}

			return returnDiscountAmount;
		}

		#endregion

		/// <summary>
		/// Returns the VAT rate at index 1 of the catalogue behind the room's main catalogue
		/// reference. It returns 0 when there is no reference or no catalogue.
		/// </summary>
		public static double GetVat(
			Room _object)
		{
			double vat = 0;

			Fusion.Scripting.CatRef catRef = null;
			catRef = _object.GetMainCatRef();

			if (catRef != null)
			{
				Fusion.Scripting.Catalogue catObj = null;
				catObj = catRef.GetCat();

				if (catObj != null)
				{
					vat = catObj.GetCatVatRate(1);
				}
			}

			return vat;
		}
		
		#region DLT Information Methods

		/// <summary>
		/// Adds a four-column DLT table for this block to the section. GetDLTInformation fills the
		/// table, which is then placed under the last field added to the section with a vertical
		/// offset of Distance(2). The table is added even if it has no filled rows.
		/// </summary>
		public static bool DisplayDLTInformationBlock(
			DLTBlock _object,
			LSection theSection)
		{
			int numberOfColumns = 4;
			LTableField dltInfoTable = new LTableField(theSection, numberOfColumns, gPageWidth);

			bool isValid = GetDLTInformation(_object, theSection, ref dltInfoTable, numberOfColumns);

			theSection.AddFieldRelative(System.Convert.ToInt32(LSection.EPosition.LastFieldAdded),
										LSection.EPosition.RelBL,
										dltInfoTable,
										LSection.EPosition.RelTL,
										true,
										new Distance(0),
										new Distance(2));

			return isValid;
		}
		/// <summary>
		/// Fills a four-column table with one group of rows per DLT type. Columns 1 and 2 hold the
		/// type and its entry, and columns 3 and 4 hold its colour links and materials. Column
		/// widths are fixed so that two 30-wide label columns and two value columns fill
		/// gPageWidth. SetCell takes the column first, so columnNumber is actually the current row.
		/// </summary>
		public static bool GetDLTInformation(
			DLTBlock _object,
			LSection theSection,
			ref LTableField VARdltInfoTable,
			int numberOfColumns)
		{
			bool isValid = false;

			VARdltInfoTable.SetRowGap(1, new Distance(5), new Distance(0));
			VARdltInfoTable.SetColumnGap(1, new Distance(5), new Distance(0));

			// Borders are drawn only in the classic style.
			if (gkCurrentReportStyle == gkClassicReportStyle)
			{
				VARdltInfoTable.SetBorders(true, true, true, true);
			}

			VARdltInfoTable.SetColumnWidth(1, new Distance(30));
			VARdltInfoTable.SetColumnWidth(2, new Distance(gPageWidth / 2) - new Distance(30));
			VARdltInfoTable.SetColumnWidth(3, new Distance(30));
			VARdltInfoTable.SetColumnWidth(4, new Distance(gPageWidth / 2) - new Distance(30));

			// Making the table non-splittable keeps it together as one block in the layout.
			VARdltInfoTable.SetSplittable(false);

			int columnNumber = 1;

			int numberOfDLTTypes = 0;
			// When hidden DLTs are off, only displayed entries are counted and fetched; otherwise
			// every type is, hidden ones included. Both branches must use the same mode or the
			// counts and the indices would not match.
			if (!gDisplayHiddenDlts)
				numberOfDLTTypes = _object.CountDLTEntries();
			else
				numberOfDLTTypes = _object.CountTotalTypes();

			if (numberOfDLTTypes > 0)
			{
				for (int i = 1; i <= numberOfDLTTypes; i++)
				{
					int typeId = 0;
					if (!gDisplayHiddenDlts)
						typeId = _object.GetNthDLTTypeID(i);
					else
						typeId = _object.GetTotalNthDLTType(i);

					string dltType = _object.GetDLTTypeDescription(typeId);
					string dltEntry = _object.GetDLTEntryDescription(typeId);
					Fusion.Scripting.DLTEntry dltEntryObj = null; 
					dltEntryObj = _object.GetDLTEntry(typeId);
					string longDesc = TDLTBlock.DLT_GetLongDescForDLTTypeID(_object, typeId);

					// Types whose name or entry is empty or only kSpacer produce no rows and do
					// not move the row counter.
					if ((dltType != kEmptyString) && (dltEntry != kEmptyString) && (dltType != kSpacer) && (dltEntry != kSpacer))
					{
						// Exclusion is checked against the original type name, before any override
						// renames it.
						if (CheckDLTReportExclusions(_object, typeId, dltType) == false)
						{
							CheckDLTReportOverrides(_object, ref dltType, ref dltEntry);
							
							VARdltInfoTable.SetCell(1, columnNumber, new LTextField(theSection, dltType));
							VARdltInfoTable.SetCell(2, columnNumber, new LTextField(theSection, dltEntry));

							// The long description goes into column 2 of the row below the type;
							// the counter is stepped back so colour links still start on the
							// type's own row.
							if (longDesc != string.Empty)
							{
								columnNumber++;
								VARdltInfoTable.SetCell(2, columnNumber, new LTextField(theSection, longDesc, gkSmallFont));
								columnNumber--;
							}

							int numberOfColourLinks = 0;
							if (!gDisplayHiddenDlts)
							{
								if (dltEntryObj != null)
									numberOfColourLinks = CountDisplayedColourLinks(_object, dltEntryObj);
							}
							else
								numberOfColourLinks = _object.CountDLTColourLinks(typeId);

							// Each colour link shown advances the row, so the links stack down
							// columns 3 and 4.
							if (numberOfColourLinks > 0)
							{
								for (int j = 1; j <= numberOfColourLinks; j++)
								{
									int clId = 0;
									if (!gDisplayHiddenDlts)
									{
										if (dltEntryObj != null)
											clId = GetDisplayedColourLinkId(_object, dltEntryObj, j);
									}
									else
										clId = _object.GetNthDLTColourLink(typeId, j);

									string dltCL = _object.GetDLTColourLinkDescription(clId);
									string dltMat = _object.GetDLTMaterialDescription(clId);

									if ((dltCL != kEmptyString) && (dltMat != kEmptyString) && (dltCL != kSpacer) && (dltMat != kSpacer))
									{
										if (CheckDLTReportExclusions(_object, Convert.ToInt32(clId), dltCL) == false)
										{
											CheckDLTReportOverrides(_object, ref dltCL, ref dltMat);
											VARdltInfoTable.SetCell(3, columnNumber, new LTextField(theSection, dltCL));
											VARdltInfoTable.SetCell(4, columnNumber, new LTextField(theSection, dltMat));

											columnNumber++;
										}
									}
								}
							}

							// After a type's links, the row moves on once more, and one further
							// step makes room for a long description placed below.
							columnNumber++;

							if (longDesc != string.Empty)
								columnNumber++;
						}
					}
				}

				// A bottom gap of Distance(5) is set on the row after the last type filled.
				VARdltInfoTable.SetRowGap(columnNumber, new Distance(0), new Distance(5));
			}

			return isValid;
		}

		/// <summary>
		/// Writes the DLT block to the export file as four-column rows, matching the widths and
		/// order of the on-page table. Types without a DLTEntry object are skipped here. The first
		/// colour link shares the row with the type, or with the long description when there is
		/// one. Each later link gets its own row whose first two cells are empty. It always returns
		/// true.
		/// </summary>
		public static bool ExportDLTInformationBlock(
			DLTBlock _object,
			LegacyFile exportFile)
		{
			LegacyArray<int> dltColumnWidths = new LegacyArray<int>();
			LegacyArray<Fusion.Scripting.EJustification> dltColumnJustifications = new LegacyArray<Fusion.Scripting.EJustification>();

			// The widths are in export units and together add up to gExportWidth.
			dltColumnWidths.AddItem(30);
			dltColumnWidths.AddItem((gExportWidth / 2) - 30);
			dltColumnWidths.AddItem(30);
			dltColumnWidths.AddItem((gExportWidth / 2) - 30);

			dltColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);
			dltColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);
			dltColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);
			dltColumnJustifications.AddItem(Fusion.Scripting.EJustification.Left);

			if (gExportTypeRTF)
			{
				RTFLibrary.RTFNewLine(exportFile);
			}
			else if (gExportTypeTXT)
			{
				TXTLibrary.TXTNewLine(exportFile);
			}

			int numberOfDLTTypes = 0;
			if (!gDisplayHiddenDlts)
				numberOfDLTTypes = _object.CountDLTEntries();
			else
				numberOfDLTTypes = _object.CountTotalTypes();

			if (numberOfDLTTypes > 0)
			{
				for (int i = 1; i <= numberOfDLTTypes; i++)
				{
					int typeId = 0;
					if (!gDisplayHiddenDlts)
						typeId = _object.GetNthDLTTypeID(i);
					else
						typeId = _object.GetTotalNthDLTType(i);

					string dltType = _object.GetDLTTypeDescription(typeId);
					string dltEntry = _object.GetDLTEntryDescription(typeId);
					Fusion.Scripting.DLTEntry dltEntryObj = null; 
					dltEntryObj = _object.GetDLTEntry(typeId);
					string longDesc = TDLTBlock.DLT_GetLongDescForDLTTypeID(_object, typeId);

					if ((dltType != kEmptyString) && (dltEntry != kEmptyString) && (dltType != kSpacer) && (dltEntry != kSpacer))
					{
						if (CheckDLTReportExclusions(_object, typeId, dltType) == false)
						{
							if (dltEntryObj != null)
							{
								CheckDLTReportOverrides(_object, ref dltType, ref dltEntry);

								LegacyArray<string> dltRowContents = new LegacyArray<string>();
								LegacyArray<string> dltLongDescRowContents = new LegacyArray<string>();

								dltRowContents.AddItem(dltType);
								dltRowContents.AddItem(dltEntry);

								// A long description gets its own row, with an empty first cell so
								// the text sits under the entry column.
								if (longDesc != string.Empty)
								{
									dltLongDescRowContents.AddItem(string.Empty);
									dltLongDescRowContents.AddItem(longDesc);
								}

								int numberOfColourLinks = 0;
								if (!gDisplayHiddenDlts)
									numberOfColourLinks = CountDisplayedColourLinks(_object, dltEntryObj);
								else
									numberOfColourLinks = _object.CountDLTColourLinks(typeId);

								if (numberOfColourLinks > 0)
								{
									for (int j = 1; j <= numberOfColourLinks; j++)
									{
										int clId = 0;
										if (!gDisplayHiddenDlts)
											clId = GetDisplayedColourLinkId(_object, dltEntryObj, j);
										else
											clId = _object.GetNthDLTColourLink(typeId, j);

										string dltCL = _object.GetDLTColourLinkDescription(clId);
										string dltMat = _object.GetDLTMaterialDescription(clId);

										if ((dltCL != kEmptyString) && (dltMat != kEmptyString) &&
											(dltCL != kSpacer) && (dltMat != kSpacer))
										{
											if (CheckDLTReportExclusions(_object, Convert.ToInt32(clId), dltCL) == false)
											{
												CheckDLTReportOverrides(_object, ref dltCL, ref dltMat);

												// With a long description, the link's cells go on
												// the long-description row; otherwise they extend
												// the type's row.
												if (dltLongDescRowContents.Count() > 0)
												{
													dltLongDescRowContents.AddItem(dltCL);
													dltLongDescRowContents.AddItem(dltMat);
												}
												else
												{
													// After the first link has been written, both arrays
													// are empty, so two empty cells are added first to
													// keep this link in columns 3 and 4.
													if (dltRowContents.Count() == 0)
													{
														dltRowContents.AddItem(kEmptyString);
														dltRowContents.AddItem(kEmptyString);
													}

													dltRowContents.AddItem(dltCL);
													dltRowContents.AddItem(dltMat);
												}
											}
										}

										// Rows are written once per colour link, inside the loop,
										// so each link's row goes out before the next link is
										// read.
										if (gExportTypeRTF)
										{
											RTFLibrary.RTFSetFontOnArray(exportFile, ref dltRowContents, gDefaultFont);
											RTFLibrary.CreateRow(exportFile, dltRowContents, dltColumnWidths, dltColumnJustifications, false);

											if (dltLongDescRowContents.Count() > 0)
											{
												// On the long-description row, cell 2 gets the small
												// font. Cells 3 and 4 keep the default font only
												// when a colour link was added there.
												dltLongDescRowContents[2] = RTFLibrary.RTFSetFontString(dltLongDescRowContents[2], gSmallFont);

												if (dltLongDescRowContents.Count() > 2)
												{
													dltLongDescRowContents[3] = RTFLibrary.RTFSetFontString(dltLongDescRowContents[3], gDefaultFont);
													dltLongDescRowContents[4] = RTFLibrary.RTFSetFontString(dltLongDescRowContents[4], gDefaultFont);
												}
												RTFLibrary.CreateRow(exportFile, dltLongDescRowContents, dltColumnWidths, dltColumnJustifications, false);
											}
										}
										else if (gExportTypeTXT)
										{
											TXTLibrary.TXTCreateRow(exportFile, dltRowContents, gkExportDelimChar);

											if (dltLongDescRowContents.Count() > 0)
											{
												TXTLibrary.TXTCreateRow(exportFile, dltLongDescRowContents, gkExportDelimChar);
											}
										}

										// Both arrays are emptied after writing, which is what
										// lets later links start fresh rows.
										TSystem.EmptySuppliedArray(dltRowContents);
										TSystem.EmptySuppliedArray(dltLongDescRowContents);
									}
								}
								else
								{
									// A type with no colour links writes its type row and, if
									// present, its long-description row in gSmallFont.
									if (gExportTypeRTF)
									{
										RTFLibrary.RTFSetFontOnArray(exportFile, ref dltRowContents, gDefaultFont);
										RTFLibrary.CreateRow(exportFile, dltRowContents, dltColumnWidths, dltColumnJustifications, false);

										if (dltLongDescRowContents.Count() > 0)
										{
											RTFLibrary.RTFSetFontOnArray(exportFile, ref dltLongDescRowContents, gSmallFont);
											RTFLibrary.CreateRow(exportFile, dltLongDescRowContents, dltColumnWidths, dltColumnJustifications, false);
										}
									}
									else if (gExportTypeTXT)
									{
										TXTLibrary.TXTCreateRow(exportFile, dltRowContents, gkExportDelimChar);

										if (dltLongDescRowContents.Count() > 0)
										{
											TXTLibrary.TXTCreateRow(exportFile, dltLongDescRowContents, gkExportDelimChar);
										}
									}
								}

								TSystem.EmptySuppliedArray(dltRowContents);
								TSystem.EmptySuppliedArray(dltLongDescRowContents);
							}
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true when the DLT matches an exclusion, either by number in gkExcludeDLTItemsInt
		/// or by name in gkExcludeDLTItemsStr. Name matching uses TString.CompareStrings and is
		/// only tried when no number matched.
		/// </summary>
		public static bool CheckDLTReportExclusions(
			DLTBlock _object,
			int dltNum,
			string dltName)
		{
			bool bValue = false;

			int countExcludeIntList = gkExcludeDLTItemsInt.Count();
			if (countExcludeIntList > 0)
			{
				for (int itemIndex = 1; itemIndex <= countExcludeIntList; itemIndex++)
				{
					if (gkExcludeDLTItemsInt[itemIndex] == dltNum)
					{
						bValue = true;
						// Setting the index to the count ends the loop after the first match.
						itemIndex = countExcludeIntList;
					}
				}
			}

			if (bValue == false)
			{
				int countExcludeStrList = gkExcludeDLTItemsStr.Count();
				if (countExcludeStrList > 0)
				{
					for (int itemIndex = 1; itemIndex <= countExcludeStrList; itemIndex++)
					{
						if (TString.CompareStrings(gkExcludeDLTItemsStr[itemIndex], dltName))
						{
							bValue = true;
							itemIndex = countExcludeStrList;
						}
					}
				}
			}

			return bValue;
		}

		/// <summary>
		/// Applies report overrides to a DLT name and value in two passes. First,
		/// gkOverrideDLTItemsStr is read as pairs, each a name followed by its replacement; for
		/// example, the pair "Door", "Front" turns the name Door into Front. Then the possibly
		/// renamed name is looked up in gkRoomGenTextTitles, and a non-empty entry at the same
		/// position in gkRoomGenTextValues replaces the value. It returns true only when the name
		/// was replaced.
		/// </summary>
		public static bool CheckDLTReportOverrides(
			DLTBlock _object,
			ref string VARoverrideNameString,
			ref string VARoverrideValueString)
		{
			bool bValue = false;

			// Check name overrides
			int overRideStrCount = gkOverrideDLTItemsStr.Count();
			// The loop steps by two so that only the name half of each pair is compared.
			for (int overridePos = 1; overridePos <= overRideStrCount; overridePos += 2)
			{
				if (TString.CompareStrings(gkOverrideDLTItemsStr[overridePos], VARoverrideNameString))
				{
					// A name in the last position has no replacement after it and is ignored.
					if (overridePos != overRideStrCount)
					{
						VARoverrideNameString = gkOverrideDLTItemsStr[overridePos + 1];
						overridePos = overRideStrCount;
						bValue = true;
					}
				}
			}

			// Check room text value overrides
			int roomGenTextNumber = gkRoomGenTextTitles.Count();
			// gkRoomGenTextTitles and gkRoomGenTextValues are read in parallel, so the value sits
			// at the same position as its title.
			for (int overridePos = 1; overridePos <= roomGenTextNumber; overridePos++)
			{
				if (TString.CompareStrings(gkRoomGenTextTitles[overridePos], VARoverrideNameString))
				{
					string roomGenTextValue = gkRoomGenTextValues[overridePos];
					if (roomGenTextValue != string.Empty)
					{
						VARoverrideValueString = roomGenTextValue;
						overridePos = roomGenTextNumber;
					}
				}
			}

			return bValue;
		}

		/// <summary>
		/// Returns true when this DLT block holds the given name with a different value. For a type
		/// (isColourLink false), the name is matched against the type's description and the value
		/// against its entry. Otherwise, with searchColourLinks set, the first colour link of that
		/// type whose description matches decides, by comparing its material. If the type is not
		/// valid, or the name is not found, no difference is reported.
		/// </summary>
		public static bool SearchForNameValueDifferences(
			DLTBlock _object,
			int typeIDToFind,
			string nameToFind,
			string valueToFind,
			bool isColourLink,
			bool searchColourLinks)
		{
			bool doValuesDiffer = false;

			// Count the number of DLT types and entries (including hidden entries)
			_object.CountTotalTypes();

			// Check that the DLT type is still valid
			if (_object.IsTypeValid(typeIDToFind))
			{
				string typeToFind = _object.GetDLTTypeDescription(typeIDToFind);
				string dltValue = _object.GetDLTEntryDescription(typeIDToFind);

				// Check the DLT name and value
				if ((typeToFind == nameToFind) && (isColourLink == false))
				{
					// The DLT description exists in both objects

					if (dltValue != valueToFind)
					{
						doValuesDiffer = true;
					}
				}
				else
				{
					if (searchColourLinks)
					{
						// Check the colour links for this DLT type
						bool colourLinkFound = false;
						int numberOfColourLinks = _object.CountDLTColourLinks(typeIDToFind);
						if (numberOfColourLinks > 0)
						{
							// The search stops at the first colour link whose name matches,
							// whether or not its material differed.
							for (int j = 1; (j <= numberOfColourLinks) && (colourLinkFound == false); j++)
							{
								int colourLinkID = _object.GetNthDLTColourLink(typeIDToFind, j);
								
								if (colourLinkID != 0)
								{
									string colourLinkString = _object.GetDLTColourLinkDescription(colourLinkID);
									string materialString = _object.GetDLTMaterialDescription(colourLinkID);

									if (colourLinkString == nameToFind)
									{
										if (materialString != valueToFind)
										{
											doValuesDiffer = true;
										}

										colourLinkFound = true;
									}
								}
							}
						}
					}
				}
			}

			return doValuesDiffer;
		}

		#endregion
		
		#region Miscellaneous Methods

		/// <summary>
		/// Adds the manufacturer name for a catalogue, including any override, to the section as a
		/// bold single-cell table placed under the last field added. It returns the name it showed.
		/// </summary>
		public static string DisplayCatManfName(
			Room _object,
			LSection theSection,
			CatRef currentCatRef)
		{
			// Get the category manufacturers
			string manfString = string.Empty;
			manfString = Categories.GetManfNameWithOverride(_object, currentCatRef);
			
			// Add the category manufacturer to output
			LTextField manfField = new LTextField(theSection, manfString, gkBoldFont);
			LTableField manfTable = new LTableField(theSection, 1, gPageWidth);
			manfTable.SetCell(1, 1, manfField);

			theSection.AddFieldRelative(System.Convert.ToInt32(LSection.EPosition.LastFieldAdded),
										LSection.EPosition.RelBL,
										manfTable,
										LSection.EPosition.RelTL,
										true,
										new Distance(0),
										new Distance(2));

			return manfString;
		}

		/// <summary>
		/// Writes the manufacturer name for a catalogue, including any override, after two blank
		/// lines: bold in RTF, plain in TXT. It returns the name it wrote.
		/// </summary>
		public static string ExportCatManfName(
			Room _object,
			LegacyFile exportFile,
			CatRef currentCatRef)
		{
			// Get the category manufacturers
			string manfString = string.Empty;
			manfString = Categories.GetManfNameWithOverride(_object, currentCatRef);

			if (gExportTypeRTF)
			{
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFNewLine(exportFile);
				RTFLibrary.RTFWriteText(exportFile, RTFLibrary.RTFSetFontString(manfString, gBoldFont), false, true);
			}
			else if (gExportTypeTXT)
			{
				TXTLibrary.TXTNewLine(exportFile);
				TXTLibrary.TXTNewLine(exportFile);
				TXTLibrary.TXTWriteText(exportFile, manfString, true);
			}

			return manfString;
		}

		/// <summary>
		/// Returns true only when the reference resolves to a catalogue whose type is Graphic;
		/// false if no catalogue is found.
		/// </summary>
		public static bool IsGraphicCat(
			CatRef _object)
		{
			bool result = false;

			Catalogue catObj = null;
			catObj = _object.GetCat();

			if (catObj != null)
			{
				int catType = Convert.ToInt32(catObj.CatalogueType);

				if (catType == System.Convert.ToInt32(CatalogueBase.ECatalogueType.Graphic))
				{
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns true only when the reference resolves to a catalogue whose type is Appliance;
		/// false if no catalogue is found.
		/// </summary>
		public static bool IsApplianceCat(
			CatRef _object)
		{
			bool result = false;

			Catalogue catObj = null;
			catObj = _object.GetCat();

			if (catObj != null)
			{
				int catType = Convert.ToInt32(catObj.CatalogueType);

				if (catType == System.Convert.ToInt32(CatalogueBase.ECatalogueType.Appliance))
				{
					result = true;
				}
			}

			return result;
		}
		#endregion

		#endregion
	}
}
