/*
 * Shows the report, catalogue and named-view choice dialogues for a room, and carries the user's
 * answers from one pass to the next through the room's general data block. DisplayDialogues is the
 * entry point. A non-interactive call runs the dialogues, writes the answers into numbered slots
 * and sets a flag at boolean slot 1. A later interactive call sees that flag, clears it, and reads
 * the answers back instead of asking again, deleting each slot as it reads it. Lists are stored as
 * runs of consecutive slots ending in a terminator value, so every read must start from the same
 * index and follow the same order as the matching write. The public static arrays and flags hold
 * the current choices between calls, and the report choice is copied into the UniversalReport.CF_
 * settings.
 */
using System;
using System.Linq;
using Fusion.Scripting;

namespace Zensania.Reports.Universal
{
	/*
		The DialogueInterfaces class covers user choice dialogues and any functionality related to
		modifying or supplementing the information gathered from Room General Data.
	*/


	public static class DialogueInterfaces
	{
		private static FusionSystem kSystem = new FusionSystem();
		
		/// <summary>
		/// Entry keys looked up inside each report's preference section. GetReportInfoFromFile and
		/// SetReportFlagsFromSelection both read these same keys, so renaming one here changes what
		/// both of them read.
		/// </summary>
		public static String gkReportTypeEntry = "ReportType";
		public static String gkCustomerDetailsEntry = "CustomerDetails";
		public static String gkRangeDetailsEntry = "RangeDetails";
		public static String gkItemDetailsEntry = "ItemDetails";
		public static String gkTotalDetailsEntry = "TotalDetails";
		public static String gkIncludePricesEntry = "IncludePrices";
		public static String gkShowTradePricesEntry = "ShowTradePrices";
		public static String gkShowProfitLossPricesEntry = "ShowProfitLossPrices";
		/// <summary>
		/// A preference section counts as a report when its name splits on this delimiter into at
		/// least two fields and the first field equals gkReportNameSectionPrefix. For example,
		/// "Report-Kitchen" is listed as a report named "Kitchen", and the lookup rebuilds the same
		/// section name as prefix + delimiter + name.
		/// </summary>
		public static String gkSectionNameDelimChar = "-";
		public static String gkReportNameSectionPrefix = "Report";
		public static int	kbPromptForRanges = 200;
		public static int kFirstRangeChoiceField = 201;
		public static int kNumberOfRangeChoices = 5;
		/// <summary>
		/// String IDs passed to TranslationLibrary.GetTranslatedString for dialogue titles, labels
		/// and summary text.
		/// </summary>
		public static int kDialogtxtBtnCancelID = 500;
		public static int kDialogtxtBtnOKID = 501;
		public static int kSelectAllID = 502;
		public static int kCatDialogTitleID = 600;
		public static int kReportDialogTitle = 700;
		public static int kExportStringID = 701;
		public static int kExVatStringID = 65;
		public static int kIncVatStringID = 66;
		public static int kShowVatStringID = 702;
		public static int kNoVatStringID = 703;
		public static int kIncDecoWithUnitsStringID = 704;
		public static int kIncDecoStringID = 705;
		public static int kReportStringID = 706;
		public static int kGraphicViewDialogTitleID = 800;
		public static int kBorderLabelID = 801;
		public static int kWidthLabelID = 802;
		public static int kAddViewLabelID = 803;
		public static int kDelViewLabelID = 804;
		public static int kSelectedViewsLabelID = 805;
		public static int kAvailableViewsLabelID = 806;
		/// <summary>
		/// gDialog_RoomCatRefs holds the room's catalogues after filtering, and
		/// gDialog_SelectedCatRefs holds the ones chosen from them. DisplayDialogues empties both
		/// at the start of every call.
		/// </summary>
		public static LegacyArray<CatRef> gDialog_RoomCatRefs = new  LegacyArray<CatRef>();
		public static LegacyArray<CatRef> gDialog_SelectedCatRefs = new LegacyArray<CatRef>();
		/// <summary>
		/// These four arrays run in parallel: entry n of each describes the same chosen view (name,
		/// type, width, height). GetNamedViewInfo always adds to and deletes from all four
		/// together.
		/// </summary>
		public static LegacyArray<String> gSelectedNamedViews = new LegacyArray<String>();
		public static LegacyArray<int> gSelectedNamedViewTypes = new LegacyArray<int>();
		public static LegacyArray<Distance> gSelectedNamedViewWidths = new LegacyArray<Distance>();
		public static LegacyArray<Distance> gSelectedNamedViewHeights = new LegacyArray<Distance>();
		public static Boolean gShowBorderOnGraphic = false;
		/// <summary>
		/// Starting indexes for the named-view data in the general data block. Each stored list
		/// begins at its start index + 1. Strings, integers, distances and booleans are written
		/// through their own setters, each with its own running index.
		/// </summary>
		public static int gkGenDataStringStartIndex = 1050;
		public static int gkGenDataIntegerStartIndex = 1050;
		public static int gkGenDataDistanceStartIndex = 1050;
		public static int gkGenDataBooleanStartIndex = 1050;
		/// <summary>
		/// Boolean slot that marks stored choices as waiting to be read back. The graphic border
		/// flag is written at gkGenDataBooleanStartIndex + 1, so it does not land on this slot.
		/// </summary>
		public static int gkHasGenDataBoolIndex = 1;

		#region DialogFunctions
		//catch the display of these dialogues and the selection of choices if printing has already
		//been confirmed...
		public static Boolean DisplayDialogues(Room _object, LSection theSection, Boolean isInteractive) {
			// Only the catalogue arrays are reset here. The named-view arrays are kept, because
			// GetNamedViewInfo pre-fills its selected list from them and GetStringInfo and its
			// siblings append to them.
			gDialog_RoomCatRefs.EmptyArray();
			gDialog_SelectedCatRefs.EmptyArray();
			Boolean dialogDisplayResult = true;
			Boolean isPrinting = false;
			GenDataBlock roomGenData = new GenDataBlock();
			roomGenData = _object.GetGeneralDataBlock();
			// With no general data block, every dialogue step is skipped and the method returns
			// true.
			if (roomGenData != null) {
				// Stored answers are read back only on an interactive call that finds the flag
				// set. The flag is deleted at once, so the following pass runs the dialogues again
				// unless something stores it anew.
				if (isInteractive && CheckForPrintBoolean(roomGenData)) {
					isPrinting = true;
					RemovePrintBoolean(roomGenData);
				}			//do a printPrelim report select
				// This is the first step that can fail, so its result is assigned outright. The
				// later steps combine their results with &=, so any single failure makes the whole
				// call return false.
				if (UniversalReport.CF_UseReportSelectDialogue) {
					dialogDisplayResult = SelectReport(_object);
				}
				//OrderReport optional catalogue choice 
				if (UniversalReport.CF_ReportType == _Globals.kOrderReport) {
					// Catalogue unique IDs go in integer slots starting at 1151, with a terminator
					// after the last ID. For example, three IDs fill 1151–1153 and the terminator
					// sits at 1154.
					int genDataIntegerIndex = 1150;	//generalised index for GenDataIntegers
					if (isPrinting) {	//get them from General Data
						LegacyArray<int> catRefIDArray = new LegacyArray<int>();
						GetIntegerInfo(roomGenData, ref catRefIDArray, ref genDataIntegerIndex);		//generalised index for GenDataIntegers
						GetCatRefsUsingIDs(_object, ref gDialog_SelectedCatRefs, catRefIDArray);
						// On the printing pass, the stored IDs must still match at least one of
						// the room's current catalogues; if none match, the call fails.
						dialogDisplayResult &= gDialog_SelectedCatRefs.Count() > 0;	//rejection rule for lack of catalogue.
					}
					else {		//do the choice dialogue
						dialogDisplayResult &= GetUserCatalogueChoice(_object);			//pops up an optional catalogue choice
					}
					// Only the non-interactive pass writes. It sets the flag at slot 1 and then
					// stores the IDs from the same starting index that the read branch uses.
					if (!isInteractive) {
						//store the finished info in roomGenData
						Boolean hasGenDataBool = true;
						roomGenData.SetGeneralBoolValue(gkHasGenDataBoolIndex, hasGenDataBool);
						LegacyArray<int> catIDArray = new LegacyArray<int>();
						// Catalogues are stored by CatUniqueId rather than by object, and
						// GetCatRefsUsingIDs matches them against the room's catalogues again on
						// reload.
						GetCatIDs(_object, gDialog_SelectedCatRefs, ref catIDArray);
						StoreIntegerInfo(roomGenData, catIDArray, ref genDataIntegerIndex);
					}
				}	//End of OrderReport exceptions
				if (UniversalReport.CF_ShowRoomGraphic) {
					// The four running indexes are passed by reference, so each get or store call
					// moves its index on to that list's terminator. The widths and heights share
					// the distance index, so the heights follow the widths' terminator. For
					// example, two views put widths at 1051–1052, a terminator at 1053, heights at
					// 1054–1055 and a terminator at 1056, while the border flag goes to boolean
					// slot 1051.
					int genDataStringIndex = gkGenDataStringStartIndex;
					int genDataIntegerIndex = gkGenDataIntegerStartIndex;
					int genDataDistanceIndex = gkGenDataDistanceStartIndex;
					int genDataBooleanIndex = gkGenDataBooleanStartIndex;
					// The reads must follow the same order as the stores below (names, types,
					// widths, heights, border) because of the shared distance index.
					if (isPrinting) {
						GetStringInfo(roomGenData, ref gSelectedNamedViews, ref genDataStringIndex);
						GetIntegerInfo(roomGenData, ref gSelectedNamedViewTypes, ref genDataIntegerIndex);
						GetDistanceInfo(roomGenData, ref gSelectedNamedViewWidths, ref genDataDistanceIndex);
						GetDistanceInfo(roomGenData, ref gSelectedNamedViewHeights, ref genDataDistanceIndex);
						GetBooleanInfo(roomGenData, ref gShowBorderOnGraphic, ref genDataBooleanIndex);
					}
					else {
						dialogDisplayResult &= GetNamedViewInfo(_object, ref gSelectedNamedViews, ref gSelectedNamedViewTypes, ref gSelectedNamedViewWidths, ref gSelectedNamedViewHeights, ref gShowBorderOnGraphic);
					}
					// As with the catalogues, only the non-interactive pass writes the flag and
					// the view data.
					if (!isInteractive) {
						//store the finished info in roomGenData
						Boolean hasGenDataBool = true;
						roomGenData.SetGeneralBoolValue(gkHasGenDataBoolIndex, hasGenDataBool);
						StoreStringInfo(roomGenData, gSelectedNamedViews, ref genDataStringIndex);
						StoreIntegerInfo(roomGenData, gSelectedNamedViewTypes, ref genDataIntegerIndex);
						StoreDistanceInfo(roomGenData, gSelectedNamedViewWidths, ref genDataDistanceIndex);
						StoreDistanceInfo(roomGenData, gSelectedNamedViewHeights, ref genDataDistanceIndex);
						StoreBooleanInfo(roomGenData, gShowBorderOnGraphic, ref genDataBooleanIndex);
					}
				}	//End of Graphics Features exceptions
			}	// End of GenDataBlock check
			return dialogDisplayResult;
		}	//End of function DisplayDialogues

		
		public static Boolean SelectReport(Room _object) {
			// Returns true only when the preferences have at least one section, the dialogue ends
			// with OK and a non-zero report type, and the flags are then applied.
			Boolean returnResult = false;
			LegacyArray<String> reportNames = new LegacyArray<string>();
			LegacyArray<bool> reportBooleanFlags = new LegacyArray<bool>();
			LegacyArray<int> reportTypes = new LegacyArray<int>();
			if (GetReportInfoFromFile(_object, ref reportNames, ref reportTypes, ref reportBooleanFlags)) {
				String theExportFormat = String.Empty;
				int theChosenReportType = 0;
				String theChosenReportName = String.Empty;
				// The flag array filled by GetReportInfoFromFile is passed in by ref. The dialogue
				// replaces it with the four checkbox states, which are the values
				// SetReportFlagsFromSelection then reads.
				if (DisplayReportChoiceDialogue (_object, reportNames, reportTypes, ref reportBooleanFlags, ref theExportFormat, ref theChosenReportType, ref theChosenReportName)) {
					returnResult = SetReportFlagsFromSelection(_object, theChosenReportType, theChosenReportName, reportBooleanFlags, theExportFormat); //success
				}
			}
			return returnResult;
		}	//End of function SelectReport
	
		public static Boolean GetReportInfoFromFile(Room _object, ref LegacyArray<String> VARreportNames, ref LegacyArray<int> VARreportTypes, ref LegacyArray<Boolean> VARreportBooleanFlags) {
			Boolean retResult = false;  //QW7951
			// Scans every preference section. The result is true whenever any section exists, even
			// if none of them is a report section; in that case the name list stays empty.
			LegacyArray<String> prefSections = new LegacyArray<String>();
			prefSections = UniversalReport.gReportPreferences.GetPrefSections();
			int nPrefSections = prefSections.Count();
			if (nPrefSections > 0) {
				for (int i = 1; i <= nPrefSections; i++) {
					String thisPrefSection = prefSections[i];
					if (thisPrefSection.CountDelimitedFields(gkSectionNameDelimChar) > 1) {
						if (thisPrefSection.NthDelimitedField(gkSectionNameDelimChar, 1) == gkReportNameSectionPrefix) {
							VARreportNames.AddItem(thisPrefSection.NthDelimitedField(gkSectionNameDelimChar, 2));
							// Each report adds one type and seven booleans in a fixed order, so
							// report n's flags sit at positions 7(n-1)+1 through 7n.
							VARreportTypes.AddItem(UniversalReport.gReportPreferences.GetPrefInteger(thisPrefSection, gkReportTypeEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkCustomerDetailsEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkRangeDetailsEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkItemDetailsEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkTotalDetailsEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkIncludePricesEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkShowTradePricesEntry, 1, 1));
							VARreportBooleanFlags.AddItem(UniversalReport.gReportPreferences.GetPrefBoolean(thisPrefSection, gkShowProfitLossPricesEntry, 1, 1));
						}
					}
				}
				retResult = true;
			}
			return retResult;
		}	//End of GetReportInfoFromFile

		public static Boolean DisplayReportChoiceDialogue(Room _object, LegacyArray<String> reportNames, LegacyArray<int> reportTypes, ref LegacyArray<bool> VARreportBooleanFlags, ref String VARtheExportFormat, ref int VARtheChosenReportType, ref String VARchosenReportName) {
			// Returns true only for OK with a chosen report whose type is non-zero. The chosen
			// name, type, export format and four checkbox flags are passed back through the ref
			// parameters.
			Boolean returnResult = false;
			String theDialogTitle = TranslationLibrary.GetTranslatedString(kReportDialogTitle);
			using (UserDialog theDialogue =  _object.GetSystem().CreateUserDialog(theDialogTitle)) {
				// Layout: a base column with three rows (choices, summary box, OK/Cancel). The
				// choices row is split into three columns: report buttons, four checkbox rows, and
				// the export format radio group.
				int baseControlGroup = theDialogue.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
				int studyChoicesRow = theDialogue.AddRowToControlGroup(baseControlGroup, false, false);
				int additionalInfoRow = theDialogue.AddRowToControlGroup(baseControlGroup, false, false);
				int okCancelRow = theDialogue.AddRowToControlGroup(baseControlGroup, false, false);
				int studyChoicesColumnGroup = theDialogue.AddColumnToControlGroup(studyChoicesRow, false, false);
				int requiredAndExportColumnGroup = theDialogue.AddColumnToControlGroup(studyChoicesRow, false, false);
				int exportFormatColumn = theDialogue.AddColumnToControlGroup(studyChoicesRow, false, false);
				int requiredInfoRow1 = theDialogue.AddRowToControlGroup(requiredAndExportColumnGroup, false, false);
				int requiredInfoRow2 = theDialogue.AddRowToControlGroup(requiredAndExportColumnGroup, false, false);
				int requiredInfoRow3 = theDialogue.AddRowToControlGroup(requiredAndExportColumnGroup, false, false);
				int requiredInfoRow4 = theDialogue.AddRowToControlGroup(requiredAndExportColumnGroup, false, false);

				LegacyArray<String> exportButtonArray = new  LegacyArray<string>();
				exportButtonArray.AddItem(_Globals.kTXTExport);
				exportButtonArray.AddItem(_Globals.kRTFExport);
				exportButtonArray.AddItem(_Globals.kXMLExport);
				// Radio buttons are numbered from 1 in the order TXT, RTF, XML. If the current
				// export type matches none of them, the default index stays 0.
				int defaultPressedButtonIndex = 0;
				if (UniversalReport.CF_ExportType == _Globals.kTXTExport) {
					defaultPressedButtonIndex = 1;
				}
				else if (UniversalReport.CF_ExportType == _Globals.kRTFExport) {
					defaultPressedButtonIndex = 2;
				}
				else if (UniversalReport.CF_ExportType == _Globals.kXMLExport) {
					defaultPressedButtonIndex = 3;
				}
		 
				String theExportString = TranslationLibrary.GetTranslatedString(kExportStringID);
				// Each checkbox starts from the current UniversalReport setting, so the dialogue
				// opens with the last applied choices.
				int exportCheckBoxId = theDialogue.AddCheckBox(requiredInfoRow1, false, theExportString, UniversalReport.CF_DoExport);
				int exportFormatRadioId = theDialogue.AddRadioButtonGroup(exportFormatColumn, false, exportButtonArray, defaultPressedButtonIndex);
				String theIncVatString = TranslationLibrary.GetTranslatedString(kIncVatStringID);
				String theExVatString = TranslationLibrary.GetTranslatedString(kExVatStringID);
				int vatCheckBoxId = theDialogue.AddCheckBox(requiredInfoRow2, false, theIncVatString, UniversalReport.CF_IncVat);
				String theVATString = TranslationLibrary.GetTranslatedString(kShowVatStringID);
				int showVatCheckBoxId = theDialogue.AddCheckBox(requiredInfoRow3, false, theVATString, UniversalReport.CF_ShowVAT);
				String theInclDecoWhereUnitsString = TranslationLibrary.GetTranslatedString(kIncDecoWithUnitsStringID);
				int decoWhereUnitsCheckBoxId = theDialogue.AddCheckBox(requiredInfoRow4, false, theInclDecoWhereUnitsString, UniversalReport.CF_IncDecWithUnits);

				LegacyArray<int> reportButtonArray = new LegacyArray<int>();
				int nReports = reportNames.Count();
				// One push button per report. reportButtonArray holds the button IDs in the same
				// order as reportNames, so index i in one matches index i in the other.
				if (nReports > 0) {
					for (int i = 1; i <= nReports; i++) {
						int currentButtonID = theDialogue.AddPushButton(studyChoicesColumnGroup, true, reportNames[i]);
						reportButtonArray.AddItem(currentButtonID);
					}
				}
				String theReportString = TranslationLibrary.GetTranslatedString(kReportStringID);
				// Read-only summary of the current choices. It is rewritten after every control
				// hit in the loop below.
				int reportStringBoxId = theDialogue.AddStringBox(additionalInfoRow, false, theReportString, String.Empty, 33);
				theDialogue.DisableControl(reportStringBoxId);

				String theDialogtxtBtnOK = TranslationLibrary.GetTranslatedString(kDialogtxtBtnOKID);
				String theDialogtxtBtnCancel = TranslationLibrary.GetTranslatedString(kDialogtxtBtnCancelID);
				int okButtonId = theDialogue.AddPushButton(okCancelRow, false, theDialogtxtBtnOK);
				int cancelButtonId = theDialogue.AddPushButton(okCancelRow, false, theDialogtxtBtnCancel);
				theDialogue.SetDefaultButton(okButtonId);
				theDialogue.SetEscapeButton(cancelButtonId);
				// The export format radio group is enabled only while the export checkbox is
				// ticked, both at open and when the checkbox is toggled.
				if (UniversalReport.CF_DoExport) {
					theDialogue.EnableControl(exportFormatRadioId);
				}
				else {
					theDialogue.DisableControl(exportFormatRadioId);
				}
				theDialogue.Open();

				String reportSettingsString = String.Empty;
				Boolean dialogueDone = false;
				// The dialogue loops until OK or Cancel. After every hit, including the final one,
				// it rebuilds the summary text and the flag array from the current control states.
				while (!dialogueDone) {
					int controlToCheck = theDialogue.ControlHit();
					if (controlToCheck == okButtonId) {
						dialogueDone = true;
						returnResult = true;
					}
					else if (controlToCheck == cancelButtonId) {
						dialogueDone = true;
						returnResult = false;
					}
					else if (controlToCheck == exportCheckBoxId) {
						if (theDialogue.GetCheckBoxPushed(exportCheckBoxId)) {
							theDialogue.EnableControl(exportFormatRadioId);
						}
						else {
							theDialogue.DisableControl(exportFormatRadioId);
						}
					}
					else {
						// A report button press reads that report's type from its "Report-<name>"
						// section. Later presses overwrite the name and type, so the last report
						// pressed wins.
						for (int i = 1; i <= nReports; i++) {
							if (controlToCheck == reportButtonArray[i]) {
								VARchosenReportName = reportNames[i];
								String sectionName = gkReportNameSectionPrefix + gkSectionNameDelimChar;
								VARtheChosenReportType = UniversalReport.gReportPreferences.GetPrefInteger(sectionName + VARchosenReportName, gkReportTypeEntry, 1, 1);
							}
						}
					}
					// Example: with "Quote" chosen, Show VAT and Inc VAT ticked, the deco box
					// ticked and TXT export selected, the summary is the name, the inc-VAT text,
					// the inc-deco text, and the TXT tag joined to the export text, with kSpacer
					// between each part.
					reportSettingsString = VARchosenReportName;
					if (theDialogue.GetCheckBoxPushed(showVatCheckBoxId)) {
						if (theDialogue.GetCheckBoxPushed(vatCheckBoxId)) {
							reportSettingsString =  reportSettingsString + UniversalReport.kSpacer + theIncVatString;
						}
						else {
							reportSettingsString = reportSettingsString + UniversalReport.kSpacer + theExVatString;
						}
					}
					else {
						reportSettingsString =  reportSettingsString + UniversalReport.kSpacer + TranslationLibrary.GetTranslatedString(kNoVatStringID);
					}
					if (theDialogue.GetCheckBoxPushed(decoWhereUnitsCheckBoxId)) {
						reportSettingsString = reportSettingsString + UniversalReport.kSpacer + TranslationLibrary.GetTranslatedString(kIncDecoStringID);
					}
					// The export format is set only while the export box is ticked. A radio index
					// outside 1–3 leaves the previous format in place, and an unticked box clears
					// it to empty.
					if (theDialogue.GetCheckBoxPushed(exportCheckBoxId)) {
						int theSelectedRadioBox = theDialogue.GetRadioButtonPressed(exportFormatRadioId);
						if (theSelectedRadioBox == 1) {
							VARtheExportFormat = _Globals.kTXTExport;
							reportSettingsString = reportSettingsString + UniversalReport.kSpacer + _Globals.kTXTExport + theExportString;
						}
						else if (theSelectedRadioBox == 2) {
							VARtheExportFormat = _Globals.kRTFExport;
							reportSettingsString = reportSettingsString + UniversalReport.kSpacer + _Globals.kRTFExport + theExportString;
						}
						else if (theSelectedRadioBox == 3) {
							VARtheExportFormat = _Globals.kXMLExport;
							reportSettingsString = reportSettingsString + UniversalReport.kSpacer + _Globals.kXMLExport + theExportString;
						}
					}
					else {
						VARtheExportFormat = String.Empty;
					}
					// The flag order is export, inc VAT, show VAT, deco with units.
					// SetReportFlagsFromSelection reads them by these positions, 1 to 4.
					LegacyArray<Boolean> reportBooleanFlagsArray = new LegacyArray<Boolean>();
					reportBooleanFlagsArray.AddItem(theDialogue.GetCheckBoxPushed(exportCheckBoxId));
					reportBooleanFlagsArray.AddItem(theDialogue.GetCheckBoxPushed(vatCheckBoxId));
					reportBooleanFlagsArray.AddItem(theDialogue.GetCheckBoxPushed(showVatCheckBoxId));
					reportBooleanFlagsArray.AddItem(theDialogue.GetCheckBoxPushed(decoWhereUnitsCheckBoxId));
					VARreportBooleanFlags = reportBooleanFlagsArray;
					// The summary box is enabled only long enough to write its value, then
					// disabled again.
					theDialogue.EnableControl(reportStringBoxId);
					theDialogue.SetStringBoxValue(reportStringBoxId, reportSettingsString);
					theDialogue.DisableControl(reportStringBoxId);
				}
				// A type of 0 means no report button was pressed (the caller starts the type at
				// 0), or the chosen section's type read as 0. Either way, OK is turned into a
				// failure.
				if (VARtheChosenReportType == 0) {
					returnResult = false;
				}
			}
			return returnResult;
		}	//End of DisplayReportChoiceDialogue

		public static Boolean SetReportFlagsFromSelection(Room _object, int theChosenReportType, String theChosenReportName, LegacyArray<Boolean> reportBooleanFlags, String theExportFormat) {
			// Always returns true. The export, VAT and deco flags come from the dialogue array,
			// and the content flags come from the chosen report's preference section.
			// UniversalReport.SetReportFlags runs last, after every CF_ value has been assigned.
			Boolean returnVal = true;
			UniversalReport.CF_ReportType = theChosenReportType;
			UniversalReport.CF_IncDecWithUnits = reportBooleanFlags[4];
			UniversalReport.CF_ExportType = theExportFormat;
			UniversalReport.CF_DoExport = reportBooleanFlags[1];

			String sectionName = gkReportNameSectionPrefix + gkSectionNameDelimChar;
			UniversalReport.CF_ShowCustomerDetails = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkCustomerDetailsEntry, 1, 1);
			UniversalReport.CF_ShowRangeDetails = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkRangeDetailsEntry, 1, 1);
			UniversalReport.CF_ShowItemLists = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkItemDetailsEntry, 1, 1);
			UniversalReport.CF_ShowTotals = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkTotalDetailsEntry, 1, 1);
			UniversalReport.CF_IncludePrices = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkIncludePricesEntry, 1, 1);
			UniversalReport.CF_IncVat = reportBooleanFlags[2];
			UniversalReport.CF_TradePrices = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkShowTradePricesEntry, 1, 1);
			UniversalReport.CF_ShowProfit = UniversalReport.gReportPreferences.GetPrefBoolean(sectionName + theChosenReportName, gkShowProfitLossPricesEntry, 1, 1);
			UniversalReport.CF_ShowVAT = reportBooleanFlags[3];
			UniversalReport.SetReportFlags(_object);
			return returnVal;
		}	//End of function SetReportFlagsFromSelection

		public static Boolean GetUserCatalogueChoice(Room _object) {
			// Builds the candidate list from the room's catalogues, removing the sales catalogue
			// type and any catalogue with no room units. With more than one left, the user chooses
			// (in test mode the first is taken without a dialogue). With exactly one, it is chosen
			// silently. With none, the method returns false.
			Boolean wasSuccessful = false;
			gDialog_RoomCatRefs = _object.GetCatRefs();
			Categories.RemoveCatalogueType(_object, gDialog_RoomCatRefs, Convert.ToInt32(CatalogueBase.ECatalogueType.kCatalogueTypeSales));
			Categories.RemoveCataloguesWithNoRoomUnits(_object, ref gDialog_RoomCatRefs);
			if (gDialog_RoomCatRefs.Count() > 1) {
				if (_object.GetSystem().GetTestMode()) {
					if (gDialog_RoomCatRefs.Count() > 0) {
						gDialog_SelectedCatRefs.AddItem(gDialog_RoomCatRefs[1]);
					}
					wasSuccessful = true;
				}
				else {
					wasSuccessful = DisplayCatSelectDialogue(_object, ref gDialog_SelectedCatRefs, gDialog_RoomCatRefs);
				}
			}
			else {
				if (gDialog_RoomCatRefs.Count() > 0) {
					gDialog_SelectedCatRefs.AddItem(gDialog_RoomCatRefs[1]);
					wasSuccessful = true;
				}
			}
			return wasSuccessful;
		}	//End of function GetUserCatalogueChoice

		public static Boolean DisplayCatSelectDialogue(Room _object, ref LegacyArray<CatRef> VARtheCatRefs, LegacyArray<CatRef> availRoomCatRefs) {
			Boolean dialogueReturnResult = true;
			// The caller's array is replaced, so the selection always starts empty. Cancel returns
			// false and adds nothing.
			VARtheCatRefs = new LegacyArray<CatRef>();	
			using (UserDialog catalogueDialogue = _object.GetSystem().CreateUserDialog(TranslationLibrary.GetTranslatedString(kCatDialogTitleID))) {
				int baseControlGroup = catalogueDialogue.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);
				int catalogueChoiceRow = catalogueDialogue.AddRowToControlGroup(baseControlGroup, false, false);
				int okCancelRow = catalogueDialogue.AddRowToControlGroup(baseControlGroup, false, false);
				int cataWidth = 25;
				int cataHeight = 25;
				LegacyArray<String> catalogueNameArray = new LegacyArray<String>();
				// Names are built in the same order as availRoomCatRefs, which lets list position
				// i map back to catalogue i after OK.
				catalogueNameArray = GetCatNamesForCatRefs(_object, availRoomCatRefs);
				int catChoiceListControlId = catalogueDialogue.AddStringList(catalogueChoiceRow, false, catalogueNameArray, 0, cataWidth, cataHeight, true);
				catalogueDialogue.SetStringListSelected(catChoiceListControlId, 0);
				String theDialogtxtBtnOK = TranslationLibrary.GetTranslatedString(kDialogtxtBtnOKID);
				String theDialogtxtBtnCancel = TranslationLibrary.GetTranslatedString(kDialogtxtBtnCancelID);
				String theSelectAll = TranslationLibrary.GetTranslatedString(kSelectAllID);
				int okButtonId = catalogueDialogue.AddPushButton(okCancelRow, false, theDialogtxtBtnOK);
				int cancelButtonId = catalogueDialogue.AddPushButton(okCancelRow, false, theDialogtxtBtnCancel);
				int selectAllButtonId = catalogueDialogue.AddPushButton(okCancelRow, false, theSelectAll);
				catalogueDialogue.SetDefaultButton(okButtonId);
				catalogueDialogue.SetEscapeButton(cancelButtonId);
				catalogueDialogue.Open();
				Boolean dialogueDone = false;
				// Only Cancel and OK end the loop. Select All marks every list item and keeps the
				// dialogue open.
				while (!dialogueDone) {
					int controlToCheck = catalogueDialogue.ControlHit();
					if (controlToCheck == cancelButtonId) {
						dialogueReturnResult = false;
						dialogueDone = true;
					}
					else if (controlToCheck == okButtonId) {
						dialogueReturnResult = true;
						dialogueDone = true;
					}
					else if (controlToCheck == selectAllButtonId) {
						catalogueDialogue.StringListSelectAllItems(catChoiceListControlId, true);
					}
				}
				catalogueDialogue.Close();
				if (dialogueReturnResult) {  //set choice for normal exit (OK)
					LegacyArray<String> theSelectedCatNames = new LegacyArray<string>();
					theSelectedCatNames = catalogueDialogue.StringListGetSelectedItems(catChoiceListControlId);
					int nSelectedCats = theSelectedCatNames.Count();
					int nCatStringsInList = catalogueDialogue.StringListCountItems(catChoiceListControlId);
					// Each list item is checked against every selected name. If two catalogues
					// have the same name and one of them is selected, both are added, because the
					// match is by text.
					for (int i = 1; i <= nCatStringsInList; i++) {
						String theCatStringFromList = catalogueDialogue.StringListGetItem(catChoiceListControlId, i);
						if (nSelectedCats > 0) {
							for (int j = 1; j <= nSelectedCats; j++) {
								if (theSelectedCatNames[j] == theCatStringFromList) {
									VARtheCatRefs.AddItem(availRoomCatRefs[i]);	
								}
							}
						}
					}
				}
			}
			return dialogueReturnResult;
        }	//End of function DisplayCatSelectDialogue

		public static LegacyArray<String> GetCatNamesForCatRefs(Room _object, LegacyArray<CatRef> theCatRefs) {
			// Returns one name per reference, in input order, so result index i matches theCatRefs
			// index i. An empty input gives an empty array.
			LegacyArray<String> catNameArray = new LegacyArray<String>();
			int nCatRefs = theCatRefs.Count();
			if (nCatRefs > 0) {
				for (int i = 1; i <= nCatRefs; i++) {
					CatRef theCurrentCatRef = theCatRefs[i];
 					String theCatName = theCurrentCatRef.CatName;
					catNameArray.AddItem(theCatName);
				}
			}
			return catNameArray;
		}	//End of function GetCatNamesForCatRefs

		//the line of a chosen view in the dialogue's list: "name, width * height"
		static String SelectedViewListEntry(String viewName, Distance width, Distance height) {
			// Example: view "Front" with width 600 and height 400 gives "Front," followed by the
			// two distance strings joined by "*", with kSpacer between each part.
			return viewName + "," + UniversalReport.kSpacer + width.DistanceAsStr + UniversalReport.kSpacer + "*" + UniversalReport.kSpacer + height.DistanceAsStr;
		}

		public static Boolean GetNamedViewInfo(Room _object, ref LegacyArray<String> VARselectedNamedViews, ref LegacyArray<int> VARviewTypes, ref LegacyArray<Distance> VARwidths, ref LegacyArray<Distance> VARheights, ref Boolean VARshowBorder) {
			// With no named views, the dialogue is skipped and the arrays are left untouched. Both
			// paths return true, so this step never makes DisplayDialogues fail.
			if (_object.NameViewsCount() > 0) {
				using (UserDialog graphicViewDialogue = _object.GetSystem().CreateUserDialog(TranslationLibrary.GetTranslatedString(kGraphicViewDialogTitleID))) {
					int mainControlGroup = graphicViewDialogue.AddColumnToControlGroup(Constants.kuiBaseDialog, false, false);

					//set up the String Lists
					String perspectiveLabel = TranslationLibrary.GetTranslatedString(UniversalReport.kPerspectiveLabelID);
					String planLabel = TranslationLibrary.GetTranslatedString(UniversalReport.kPlanLabelID);
					String elevationLabel = TranslationLibrary.GetTranslatedString(UniversalReport.kElevationLabelID);
					LegacyArray<String> addedViews = new LegacyArray<String>();  //used for current list contents;
					// The selected list is pre-filled from the existing arrays. This relies on the
					// width and height arrays having at least as many entries as the names.
					for (int i = 1; i <= VARselectedNamedViews.Count(); i++) {
						addedViews.AddItem(SelectedViewListEntry(VARselectedNamedViews[i], VARwidths[i], VARheights[i]));
					}
					LegacyArray<String> currentSelectionList = new LegacyArray<String>();
					LegacyArray<String> perspList = new LegacyArray<String>();
					LegacyArray<String> planList = new LegacyArray<String>();
					LegacyArray<String> elevList = new LegacyArray<String>();
					perspList = AddNamedViewsToArray(_object, (int)EViewType.ViewPerspective);
					planList = AddNamedViewsToArray(_object, (int)EViewType.Plan);
					elevList = AddNamedViewsToArray(_object, (int)EViewType.Elevation2);

					//initialise control flags
					Boolean hasPerspectives = false;
					Boolean hasPlans = false;
					Boolean hasElevations = false;
					int defaultButtonIndex = 0;
					int perspRadioButtonIndex = 1;
					int planRadioButtonIndex = 2;
					int elevRadioButtonIndex = 3;
					int defaultType = 0;   //used to initialise NamedViewArray...

					// The checks run from elevation to plan to perspective, and each later match
					// overwrites the earlier one. The first non-empty type in the order
					// perspective, plan, elevation therefore sets the initial list, radio button
					// and type.
					if (elevList.Count() > 0) {
						currentSelectionList = elevList;
						hasElevations = true;
						defaultButtonIndex = elevRadioButtonIndex;
						defaultType = (int)EViewType.Elevation2;
					}
					if (planList.Count() > 0) {
						currentSelectionList = planList;
						hasPlans = true;
						defaultButtonIndex = planRadioButtonIndex;
						defaultType = (int)EViewType.Plan;
					}
					if (perspList.Count() > 0) {
						currentSelectionList = perspList;
						hasPerspectives = true;
						defaultButtonIndex = perspRadioButtonIndex;
						defaultType = (int)EViewType.ViewPerspective;
					}

					//selected view list stuff...
					int selectedNamedViewRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					graphicViewDialogue.AddLabel(selectedNamedViewRow, false, TranslationLibrary.GetTranslatedString(kSelectedViewsLabelID));
					int selectedNamedViewButtons = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					int listWidth = 25;
					int listHeight = 25;
					int selectedNamedViewsListControlId = graphicViewDialogue.AddStringList(selectedNamedViewButtons, false, addedViews, 1, listWidth, listHeight, false);
					graphicViewDialogue.StringListForceSelection(selectedNamedViewsListControlId, false);
					int namedViewButtonRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					int addNamedViewButtonId = graphicViewDialogue.AddPushButton(namedViewButtonRow, false, TranslationLibrary.GetTranslatedString(kAddViewLabelID));
					int delNamedViewButtonId = graphicViewDialogue.AddPushButton(namedViewButtonRow, false, TranslationLibrary.GetTranslatedString(kDelViewLabelID));
					// Add stays disabled until both the width and the height exceed zero, which is
					// rechecked after every hit at the bottom of the loop. Delete stays disabled
					// until the selected list has an entry.
					graphicViewDialogue.DisableControl(addNamedViewButtonId);
					graphicViewDialogue.DisableControl(delNamedViewButtonId);

					//available view list stuff...
					int availableNamedViewRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					graphicViewDialogue.AddLabel(availableNamedViewRow, false, TranslationLibrary.GetTranslatedString(kAvailableViewsLabelID));
					int availableNamedViewButtons = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					int availableViewListControlId = graphicViewDialogue.AddStringList(availableNamedViewButtons, false, currentSelectionList, 1, listWidth, listHeight, false);

					//view type choice stuff
					int typeAndWidthRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					int typeSelectionRadioButtonCol = graphicViewDialogue.AddColumnToControlGroup(typeAndWidthRow, false, false);
					int widthControlColumn = graphicViewDialogue.AddColumnToControlGroup(typeAndWidthRow, false, false);
					LegacyArray<String> radioButtonList = new LegacyArray<string>();
					radioButtonList.AddItem(perspectiveLabel);
					radioButtonList.AddItem(planLabel);
					radioButtonList.AddItem(elevationLabel);
					int typeSelectionRadioButtonId = graphicViewDialogue.AddRadioButtonGroup(typeSelectionRadioButtonCol, false, radioButtonList, defaultButtonIndex);
					// Radio buttons for view types that have no named views are disabled, so the
					// type switch below only ever loads a non-empty list.
					if (!hasPerspectives) {
						graphicViewDialogue.EnableNthRadioButton(typeSelectionRadioButtonId, 1, false);
					}
					if (!hasPlans) {
						graphicViewDialogue.EnableNthRadioButton(typeSelectionRadioButtonId, 2, false);
					}
					if (!hasElevations) {
						graphicViewDialogue.EnableNthRadioButton(typeSelectionRadioButtonId, 3, false);
					}
					int widthControlRow = graphicViewDialogue.AddRowToControlGroup(widthControlColumn, false, false);
					int heightControlRow = graphicViewDialogue.AddRowToControlGroup(widthControlColumn, false, false);
					String widthLabel = TranslationLibrary.GetTranslatedString(kWidthLabelID);
					String heightLabel = TranslationLibrary.GetTranslatedString(UniversalReport.kHeightLabelID);
					int widthControlId = graphicViewDialogue.AddDistanceBox(widthControlRow, false, widthLabel, new Distance(0.0));
					int heightControlId = graphicViewDialogue.AddDistanceBox(heightControlRow, false, heightLabel, new Distance(0.0));

					//add border choice in here too...
					int borderRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					String borderChoiceString = TranslationLibrary.GetTranslatedString(kBorderLabelID);
					int showBorderCheckBoxId = graphicViewDialogue.AddCheckBox(borderRow, false, borderChoiceString, true);

					//OK and cancel buttons...
					int okCancelRow = graphicViewDialogue.AddRowToControlGroup(mainControlGroup, false, false);
					int okButtonId = graphicViewDialogue.AddPushButton(okCancelRow, false, TranslationLibrary.GetTranslatedString(kDialogtxtBtnOKID));
					int cancelButtonId = graphicViewDialogue.AddPushButton(okCancelRow, false, TranslationLibrary.GetTranslatedString(kDialogtxtBtnCancelID));
					graphicViewDialogue.SetDefaultButton(okButtonId);
					graphicViewDialogue.SetEscapeButton(cancelButtonId);
					graphicViewDialogue.Open();
					Boolean doneWithDialogue = false;
					while (!doneWithDialogue) {
						int controlToCheck = graphicViewDialogue.ControlHit();
						graphicViewDialogue.GetStringListSelected(availableViewListControlId);
						if (controlToCheck == okButtonId) {
							// OK keeps the arrays exactly as edited and records the border
							// checkbox.
							VARshowBorder = graphicViewDialogue.GetCheckBoxPushed(showBorderCheckBoxId);
							doneWithDialogue = true;
						}
						else if (controlToCheck == cancelButtonId) {
							// Cancel empties all four view arrays and leaves the border flag as it
							// was.
							VARselectedNamedViews.EmptySuppliedArray();
							VARviewTypes.EmptySuppliedArray();	
							VARwidths.EmptySuppliedArray();	
							VARheights.EmptySuppliedArray();									
							doneWithDialogue = true;
						}
						else if (controlToCheck == addNamedViewButtonId) {  //the add button was hit...
							// Add takes the highlighted available view, the type currently shown,
							// and the two distance values. It appends to all four arrays and the
							// display list together, so the same index refers to the same view in
							// each.
							int indexOfHighlightedListItem = 0;
							indexOfHighlightedListItem = graphicViewDialogue.GetStringListSelected(availableViewListControlId);
							String theViewStr = graphicViewDialogue.StringListGetItem(availableViewListControlId, indexOfHighlightedListItem);
							VARselectedNamedViews.AddItem(theViewStr);
							VARviewTypes.AddItem(defaultType);
							Distance theWidth = graphicViewDialogue.GetDistanceBoxValue(widthControlId);
							Distance theHeight = graphicViewDialogue.GetDistanceBoxValue(heightControlId);
							VARwidths.AddItem(theWidth);
							VARheights.AddItem(theHeight);
							addedViews.AddItem(SelectedViewListEntry(theViewStr, theWidth, theHeight));
							ReplaceStringListContents(graphicViewDialogue, selectedNamedViewsListControlId, addedViews);
              if (graphicViewDialogue.StringListCountItems(selectedNamedViewsListControlId) > 0) {
								graphicViewDialogue.EnableControl(delNamedViewButtonId);
							}
						}
						else if (controlToCheck == delNamedViewButtonId) {
							// Delete removes the highlighted index from all five parallel lists,
							// so they stay aligned.
							int indexOfHighlightedListItem = graphicViewDialogue.GetStringListSelected(selectedNamedViewsListControlId);
							VARselectedNamedViews.Delete(indexOfHighlightedListItem);
							VARheights.Delete(indexOfHighlightedListItem);
							VARwidths.Delete(indexOfHighlightedListItem);
							VARviewTypes.Delete(indexOfHighlightedListItem);
							addedViews.Delete(indexOfHighlightedListItem);
							ReplaceStringListContents(graphicViewDialogue, selectedNamedViewsListControlId, addedViews);
							if (graphicViewDialogue.StringListCountItems(selectedNamedViewsListControlId) == 0) {
								graphicViewDialogue.DisableControl(delNamedViewButtonId);
							}

						}
						else if (controlToCheck == typeSelectionRadioButtonId) {  //radio button set was clicked
							// Switching the type reloads the available list with that type's views
							// and makes later adds use that type. The & checks both sides, but
							// each side is a plain bool.
							int thePressedButtonIndex = graphicViewDialogue.GetRadioButtonPressed(typeSelectionRadioButtonId);
							LegacyArray<String> newList = new LegacyArray<String>();
							if (((thePressedButtonIndex == perspRadioButtonIndex) & (hasPerspectives))) {
								newList = AddNamedViewsToArray(_object, (int)EViewType.ViewPerspective);
								defaultType = (int)EViewType.ViewPerspective;
							}
							else if (((thePressedButtonIndex == planRadioButtonIndex) & (hasPlans))) {
								newList = AddNamedViewsToArray(_object, (int)EViewType.Plan);
								defaultType = (int)EViewType.Plan;
							}
							else if (((thePressedButtonIndex == elevRadioButtonIndex) & (hasElevations))) {
								newList = AddNamedViewsToArray(_object, (int)EViewType.Elevation2);
								defaultType = (int)EViewType.Elevation2;
							}
							ReplaceStringListContents(graphicViewDialogue, availableViewListControlId, newList);
						}
						if ((graphicViewDialogue.GetDistanceBoxValue(widthControlId) > new Distance(0.0)) & (graphicViewDialogue.GetDistanceBoxValue(heightControlId) > new Distance(0.0))) {
							graphicViewDialogue.EnableControl(addNamedViewButtonId);
						}
						else {
							graphicViewDialogue.DisableControl(addNamedViewButtonId);
						}
					}	//End while
					graphicViewDialogue.Close();
				}	//End of using
			}
			return true;
		}	//End of function GetNamedViewInfo

		public static LegacyArray<String> AddNamedViewsToArray(Room _object, int namedViewType) {
			// Collects the names of the room's named views of one type, in order from 1 to that
			// type's count; a count of 0 gives an empty array.
			LegacyArray<String> returnArray = new LegacyArray<String>();
			int countOfNamedViewsOfThisType = _object.NameViewsCountOfType((EViewType)namedViewType);
			if (countOfNamedViewsOfThisType > 0) {  //do a loop here
  			for (int i = 1; i <= countOfNamedViewsOfThisType; i++) {
  				returnArray.AddItem(_object.NameViewsGetNthNameOfType(i, (EViewType)namedViewType));
  			}
			}
			return returnArray;
		}	//End of function AddNamedViewsToArray

		public static Boolean ReplaceStringListContents(UserDialog _object, int stringListControl, LegacyArray<String> newStrings) {
			// Items are deleted from the last to the first, so each deletion leaves the lower
			// indexes valid. The new strings are then added and item 1 is selected. The method
			// always returns true.
			int itemCount = _object.StringListCountItems(stringListControl);
			if (itemCount > 0) {
				for (int i = itemCount; i > 0; i--) {
					_object.StringListDeleteItem(stringListControl, i);
				}
			}
			int nItems = newStrings.Count();
			if (nItems > 0) {
				for (int i = 1; i <= nItems; i++) {
					_object.StringListAddItem(stringListControl, newStrings[i]);
				}
			}
			_object.SetStringListSelected(stringListControl, 1);
			return true;
		}	//End of function ReplaceStringListContents
		#endregion
		#region GenDataBlockStorageUtilityFunctions
		public static Boolean StoreStringInfo(GenDataBlock _object, LegacyArray<String> stringArray, ref int VARgenDataIndex) {
			// Writes the strings at index+1 through index+n, then the terminator at index+n+1, and
			// leaves the index on the terminator so the next store continues after it. For
			// example, starting at 1050 with two strings uses 1051 and 1052, puts the terminator
			// at 1053, and returns 1053. An empty array writes only the terminator, at 1051.
			String terminatorString = "~##~";
			int nStrings = stringArray.Count();
			for (int i = 1; i <= nStrings; i++) {
				VARgenDataIndex++;
				_object.SetGeneralTextValue(VARgenDataIndex, stringArray[i]);
			}
			VARgenDataIndex = ++VARgenDataIndex;
			_object.SetGeneralTextValue(VARgenDataIndex, terminatorString);
			return true;
		}	//End of function StoreStringInfo

		public static Boolean GetStringInfo(GenDataBlock _object, ref LegacyArray<String> VARstringArray, ref int VARgenDataIndex) {
			// Reads from index+1 onward, appending every value up to the terminator and deleting
			// each slot it reads, the terminator included. It then steps the index back to the
			// terminator slot, so the index matches where StoreStringInfo left it. Values are
			// appended to what the array already holds.
			String terminatorString = "~##~";
			VARgenDataIndex++;
			String currentString = String.Empty;
			while (currentString != terminatorString) {
				currentString = _object.GetGeneralTextValue(VARgenDataIndex);
				if (currentString != terminatorString) {
					VARstringArray.AddItem(currentString);
				}
				_object.DeleteGeneralTextValue(VARgenDataIndex);
				VARgenDataIndex++;
			}
			VARgenDataIndex--;
			return true;
		}	//End of function GetStringInfo

		public static Boolean StoreIntegerInfo(GenDataBlock _object, LegacyArray<int> integerArray, ref int VARgenDataIndex) {
			// Same layout as StoreStringInfo: values in consecutive slots, then the terminator
			// value, with the index left on the terminator slot.
			int terminatorInteger = 12345678;
			int nIntegers = integerArray.Count();
			for (int i = 1; i <= nIntegers; i++) {
				VARgenDataIndex++;
				_object.SetGeneralNumValue(VARgenDataIndex, integerArray[i]);
			}
			VARgenDataIndex = ++VARgenDataIndex; //increment and apply;
			_object.SetGeneralNumValue(VARgenDataIndex, terminatorInteger);
			return true;
		}	//End of function StoreIntegerInfo

		public static Boolean GetIntegerInfo(GenDataBlock _object, ref LegacyArray<int> VARintegerArray, ref int VARgenDataIndex) {
			int terminatorInteger = 12345678;
			// This bound is compared with the slot index, not with a count of reads, so the loop
			// also stops once the index passes 10000.
			int maxIterations = 10000;   //to stop infinite loops;
			VARgenDataIndex++;
			int currentIntValue = 0;
			while ((currentIntValue != terminatorInteger) & (VARgenDataIndex <= maxIterations)) {
				currentIntValue = _object.GetGeneralNumValue(VARgenDataIndex);
				if (currentIntValue != terminatorInteger) {
					VARintegerArray.AddItem(currentIntValue);
				}
				_object.DeleteGeneralNumValue(VARgenDataIndex);
				VARgenDataIndex++;
			}
			VARgenDataIndex--;
			return true;
		}	//End of function GetIntegerInfo

		public static Boolean StoreDistanceInfo(GenDataBlock _object, LegacyArray<Distance> distanceArray, ref int VARgenDataIndex) {
			// Same layout as the other stores. Only DistanceValue is written, and the terminator
			// is written as a float value.
			Double terminatorDistance = 12345678;
			int nDistances = distanceArray.Count();
			for (int i = 1; i <= nDistances; i++) {
				VARgenDataIndex++;
				_object.SetGeneralFloatValue(VARgenDataIndex, distanceArray[i].DistanceValue);
			}
			VARgenDataIndex = ++VARgenDataIndex;
			_object.SetGeneralFloatValue(VARgenDataIndex, terminatorDistance);
			return true;
		}	//End of function StoreDistanceInfo

		public static Boolean GetDistanceInfo(GenDataBlock _object, ref LegacyArray<Distance> VARdistanceArray, ref int VARgenDataIndex) {
			Double terminatorDistance = 12345678;
			// Reads float slots up to the terminator, deleting each one, and steps back so the
			// index ends on the terminator slot, as with the string and integer reads.
			VARgenDataIndex++;
			Double currentDistanceValue = 0.0;
			while (currentDistanceValue != terminatorDistance) {
				currentDistanceValue = _object.GetGeneralFloatValue(VARgenDataIndex);
				if (currentDistanceValue != terminatorDistance) {
					VARdistanceArray.AddItem(new Distance(Convert.ToInt32(currentDistanceValue)));
				}
				_object.DeleteGeneralFloatValue(VARgenDataIndex);
				VARgenDataIndex++;
			}
			VARgenDataIndex--;
			return true;
		}	//End of function GetDistanceInfo

		public static Boolean StoreBooleanInfo(GenDataBlock _object, Boolean boolean, ref int VARgenDataIndex) {
			// A single slot with no terminator: the index moves on by exactly one.
			VARgenDataIndex++;
			_object.SetGeneralBoolValue(VARgenDataIndex, boolean);
			return true;
		}	//End of function StoreBooleanInfo

		public static Boolean GetBooleanInfo(GenDataBlock _object, ref Boolean VARboolean, ref int VARgenDataIndex) {
			// Reads the one slot after the index and deletes it, mirroring StoreBooleanInfo.
			VARgenDataIndex++;
			Boolean currentBool = new Boolean();
			currentBool = false;
			currentBool = _object.GetGeneralBoolValue(VARgenDataIndex);
			VARboolean = currentBool;
			_object.DeleteGeneralBoolValue(VARgenDataIndex);
			return true;
		}	//End of function GetBoolean Info
		#endregion

		#region CatRefStorageUtilityFunctions
		public static Boolean GetCatRefsUsingIDs(Room _object, ref LegacyArray<CatRef> VARcatRefArray, LegacyArray<int> catRefIDArray) {
			// Keeps each of the room's current catalogues whose unique ID appears in the stored
			// list; a positive IsItemInIntegerArray result counts as found. The result follows the
			// room's order, and IDs with no matching catalogue are dropped.
			LegacyArray<CatRef> availRoomCatRefs = new LegacyArray<CatRef>();
			availRoomCatRefs = _object.GetCatRefs();
			int nAvailableCatRefs = availRoomCatRefs.Count();
			if (nAvailableCatRefs > 0) {
				for (int availIndex = 1; availIndex <= nAvailableCatRefs; availIndex++) {
					CatRef currentCatRef = null;
					currentCatRef = availRoomCatRefs[availIndex];
					if (currentCatRef != null) {
						int currentUniqueID = currentCatRef.CatUniqueId;
						if (catRefIDArray.IsItemInIntegerArray(currentUniqueID) > 0) {
							VARcatRefArray.AddItem(currentCatRef);
						}
					}
				}
			}
			return true;
		}	//End of function GetCatRefsUsingIDs

		public static Boolean GetCatIDs(Room _object, LegacyArray<CatRef> catRefArray, ref LegacyArray<int> VARcatRefIDArray) {
			// Collects CatUniqueId for each non-null reference in array order and appends to the
			// caller's array. GetCatRefsUsingIDs reverses this on the printing pass.
			int nAvailableCatRefs = catRefArray.Count();
			if (nAvailableCatRefs > 0) {
				for (int availIndex = 1; availIndex <= nAvailableCatRefs; availIndex++) {
					CatRef currentCatRef = null;
					currentCatRef = catRefArray[availIndex];
					if (currentCatRef != null) {
						int currentUniqueID = currentCatRef.CatUniqueId;
						VARcatRefIDArray.AddItem(currentUniqueID);
					}
				}
			}
			return true;
		}	//End of function GetCatIDs
		#endregion
		
		#region GenDataBlockPrintBooleanFunctions
		public static Boolean CheckForPrintBoolean(GenDataBlock _object) {
			// Reads the flag that DisplayDialogues sets at gkHasGenDataBoolIndex when choices have
			// been stored.
			return _object.GetGeneralBoolValue(gkHasGenDataBoolIndex);
		}	//End function CheckForPrintBoolean


		public static Boolean RemovePrintBoolean(GenDataBlock _object) {
			// Deletes the flag so the stored choices are read back only once.
			_object.DeleteGeneralBoolValue(gkHasGenDataBoolIndex);
			return true;
		}	//End function RemovePrint Boolean
		#endregion
	}
}
