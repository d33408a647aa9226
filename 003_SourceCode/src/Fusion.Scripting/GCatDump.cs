/*
 * Exports rendered pictures of catalogue items to image files and can import them back as
 * catalogue illustrations. Main opens a temporary editing room on the first selected catalogue and
 * hands control to ExportLinks, ExportDLTExport or Core. Core loads Preferences from the ini
 * PrefList, lets the user edit them in PreferenceDialog, saves them on OK and queues the filtered
 * unit names for a background job in JSON batches. ExportDLTExport gathers DLT entries into
 * parallel 1-based arrays and lets the user adjust settings and the entry list. For each checked
 * entry it places a non-standard object in the room, builds a named view and exports it at up to
 * three sizes, then clears the room. The ini is loaded before any dialog opens and is saved only
 * after an OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Fusion.Scripting
{
    /// <summary>
    /// Holds every ini key, dialog label and default as a public static field, next to static entry
    /// points and helpers. There is no instance state. The methods share data only through these
    /// statics, the PrefList passed between them and the temporary room they all draw into.
    /// </summary>
    public class GCatDump
    {
        // Developmental version flag
        public static bool CF_DevelopmentVersion = false;
        /// <summary>
        /// Shared FusionSystem instance. GetRenderSettings reads the render menu strings from it,
        /// Main reads the user temp folder and SetDirUserDocFolder reads the documents folder.
        /// GetRenderSettings ignores its own parameter and always uses this instance.
        /// </summary>
        private static FusionSystem kSystem = new FusionSystem();
        /// <summary>
        /// When true, Main offers the ExportLinks dialogues before it falls back to Core, and
        /// PreferenceDialog adds the import-links checkbox, path box and Browse button. When false,
        /// those three controls are never created and their ids stay 0.
        /// </summary>
        public static bool gkExportLinks = true;

        /// <summary>
        /// Three values of one type, one for each export option set: Item1 drives set 1, Item2 set
        /// 2 and Item3 set 3, matching the three control groups in the dialogs. The fields are
        /// public so Preferences can be written into the background job's JSON.
        /// </summary>
        [Serializable]
        public class Triplet<_Type>
        {
            public _Type Item1;
            public _Type Item2;
            public _Type Item3;

            /// <summary>
            /// Leaves every item at its type's default, so a string triplet built this way holds
            /// three nulls. For that reason ReadFromPrefList builds the path triplet with the
            /// three-argument form, because it later calls EndsWith on each item.
            /// </summary>
            public Triplet()
            {
                this.Item1 = default(_Type);
                this.Item2 = default(_Type);
                this.Item3 = default(_Type);
            }

            public Triplet(_Type one, _Type two, _Type three)
            {
                this.Item1 = one;
                this.Item2 = two;
                this.Item3 = three;
            }
        }

        /// <summary>
        /// Settings for the per-unit export that Core runs. ReadFromPrefList builds one from the
        /// ini entries and the built-in defaults, and PreferenceDialog edits it in place.
        /// WriteToPrefList stores it back, and Core copies the same object into BackgroundSettings
        /// for every batch it queues.
        /// </summary>
        [Serializable]
        public class Preferences
        {
            /// <summary>
            /// 1-based position in the view popup: 1 Plan, 2 Perspective, 3 Elevation, in the order
            /// the dialogs add the labels. Position 2 is kDefaultViewPopIndex, and it is the only
            /// value that enables the longitude and latitude boxes.
            /// </summary>
            public int viewType;
            /// <summary>
            /// 1-based position in the menu from GetRenderSettings. The Create*View methods
            /// subtract one and accept only 0 to 6 as an ERenderMode, so the valid values here are
            /// 1 to 7.
            /// </summary>
            public int renderSetting;
            /// <summary>
            /// Lens angle given to the view builders. It is stored and read with the angle forms of
            /// the PrefList accessors, and the plan and elevation builders halve it for their
            /// camera distance maths.
            /// </summary>
            public double fieldOfView;
            /// <summary>
            /// Used only by the perspective builders, through GetPerspectivePreviewPosition. The
            /// dialog labels give 0 to 360 degrees for longitude and -90 to +90 for latitude, but
            /// nothing in this class clamps either value.
            /// </summary>
            public double longitude;
            public double latitude;
            /// <summary>
            /// Catalogue type IDs, not menu positions: PreferenceDialog converts the chosen
            /// positions through GetNthPrimaryType and GetNthSecondaryType. ReadFromPrefList never
            /// fills these fields. A value equal to kAllTypes (0) switches off that part of the
            /// FilterMatch test.
            /// </summary>
            public int primaryType;
            public int secondaryType;
            /// <summary>
            /// Passed to FilterMatch as wantGraphicItems. Graphic items are queued only when this
            /// is true; non-graphic units pass that test whatever its value.
            /// </summary>
            public bool showGraphics;
            public bool importLinks;
            /// <summary>
            /// Picture width for each option set, as later given to SetPixelsX. The defaults are
            /// 60, 100 and 200.
            /// </summary>
            public Triplet<int> exportPictureWidth;
            public Triplet<int> exportPictureHeight;
            /// <summary>
            /// BMP and JPG switches for each option set. Every item defaults to true when its ini
            /// entry is missing, so a fresh ini exports both formats at all three sizes.
            /// </summary>
            public Triplet<bool> exportBMP;
            public Triplet<bool> exportJPG;
            /// <summary>
            /// JPEG quality for each option set, defaulting to kJPGQuality (100). It is handed to
            /// SetQuality only when the matching JPG switch is on.
            /// </summary>
            public Triplet<int> exportQuality;

            /// <summary>
            /// Export folder for each option set. After ReadFromPrefList, and after an OK in
            /// PreferenceDialog, every item ends with the directory separator. WriteToPrefList
            /// relies on that trailing separator when it strips the path back to its folder.
            /// </summary>
            public Triplet<string> exportPath;

            /// <summary>
            /// Path of the links import file. ReadFromPrefList seeds it with the startup folder,
            /// and PreferenceDialog replaces it only when an OK passes the empty-path check.
            /// </summary>
            public string importFile;
            /// <summary>
            /// Number of unit names per background job in Core, defaulting to 1000. It is read from
            /// the ini but never written back by WriteToPrefList, so only an edit of the file
            /// itself changes it.
            /// </summary>
            public int batchSize;
            /// <summary>
            /// Scene light intensity as a percent, defaulting to 200. It reaches
            /// SetSceneLightIntensity unchanged, with no clamping to the 0 to 200 range named in
            /// the label.
            /// </summary>
            public int brightness;


            /// <summary>
            /// Every field follows one pattern: assign the built-in default, then override it only
            /// if CountPrefEntries finds the key, so a GetPref call never runs for a missing key.
            /// The third argument of GetPref and SetPref is a 1-based value index, as IsHandleType
            /// shows by walking it. The primary, secondary, graphics and import-link settings are
            /// not read here; PreferenceDialog reads them itself.
            /// </summary>
            public static Preferences ReadFromPrefList(PrefList prefList)
            {
                Preferences output = new Preferences();
                output.exportPictureHeight = new Triplet<int>();
                output.exportPictureWidth = new Triplet<int>(); ;
                output.exportBMP = new Triplet<bool>();
                output.exportJPG = new Triplet<bool>();
                output.exportQuality = new Triplet<int>();
                // Starts every path at the application folder so that no item is null. When no
                // stored path exists, UserDocFolderFor replaces it with the documents folder, and
                // if that folder cannot be found the application folder stays.
                output.exportPath = new Triplet<string>(Application.StartupPath, Application.StartupPath, Application.StartupPath);
                output.importFile = Application.StartupPath;
                output.batchSize = 1000;
                // Brightness is a percent from 0 to 200, not a 0 to 1 factor, so the default 200
                // is the top of that range.
                output.brightness = kBrightnessDefault; //brightness is now a percent from 0 to 200
                output.viewType = kDefaultViewPopIndex;
                if (prefList.CountPrefEntries(kCatDumpSection, kViewTypeEntry) > 0)
                {
                    // The stored view type is a popup position, read back directly as the popup's
                    // initial selection in PreferenceDialog.
                    output.viewType = prefList.GetPrefInteger(kCatDumpSection, kViewTypeEntry, 1, 1);
                }
                output.renderSetting = kDefaultRenderPopIndex;
                if (prefList.CountPrefEntries(kCatDumpSection, kRenderSettingTypeEntry) > 0)
                {
                    output.renderSetting = prefList.GetPrefInteger(kCatDumpSection, kRenderSettingTypeEntry, 1, 1);
                }
                output.fieldOfView = kLensAngleDefault;
                if (prefList.CountPrefEntries(kCatDumpSection, kFieldOfViewEntry) > 0)
                {
                    // Read with the angle accessor so it round-trips with the SetPrefAngle call in
                    // WriteToPrefList.
                    output.fieldOfView = prefList.GetPrefAngle(kCatDumpSection, kFieldOfViewEntry, 1, 1);
                }
                output.longitude = kDefaultLongitude;
                if (prefList.CountPrefEntries(kCatDumpSection, kLongitudeEntry) > 0)
                {
                    output.longitude = prefList.GetPrefReal(kCatDumpSection, kLongitudeEntry, 1, 1);
                }
                output.latitude = kDefaultLatitude;
                if (prefList.CountPrefEntries(kCatDumpSection, kLatitudeEntry) > 0)
                {
                    output.latitude = prefList.GetPrefReal(kCatDumpSection, kLatitudeEntry, 1, 1);
                }
                // Set 1 settings; sets 2 and 3 below repeat the same keys with their own suffix
                // and their own size defaults.
                output.exportBMP.Item1 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportBMPs1Entry) > 0)
                {
                    output.exportBMP.Item1 = prefList.GetPrefBoolean(kCatDumpSection, kExportBMPs1Entry, 1, 1);
                }
                output.exportJPG.Item1 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportJPGs1Entry) > 0)
                {
                    output.exportJPG.Item1 = prefList.GetPrefBoolean(kCatDumpSection, kExportJPGs1Entry, 1, 1);
                }
                output.exportQuality.Item1 = kJPGQuality;
                if (prefList.CountPrefEntries(kCatDumpSection, kJPEGQuality1Entry) > 0)
                {
                    output.exportQuality.Item1 = prefList.GetPrefInteger(kCatDumpSection, kJPEGQuality1Entry, 1, 1);
                }
                output.exportPictureWidth.Item1 = kDefaultPictureWidth1;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapWidth1Entry) > 0)
                {
                    output.exportPictureWidth.Item1 = prefList.GetPrefInteger(kCatDumpSection, kBitmapWidth1Entry, 1, 1);
                }
                output.exportPictureHeight.Item1 = kDefaultPictureHeight1;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapHeight1Entry) > 0)
                {
                    output.exportPictureHeight.Item1 = prefList.GetPrefInteger(kCatDumpSection, kBitmapHeight1Entry, 1, 1);
                }
                output.exportBMP.Item2 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportBMPs2Entry) > 0)
                {
                    output.exportBMP.Item2 = prefList.GetPrefBoolean(kCatDumpSection, kExportBMPs2Entry, 1, 1);
                }
                output.exportJPG.Item2 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportJPGs2Entry) > 0)
                {
                    output.exportJPG.Item2 = prefList.GetPrefBoolean(kCatDumpSection, kExportJPGs2Entry, 1, 1);
                }
                output.exportQuality.Item2 = kJPGQuality;
                if (prefList.CountPrefEntries(kCatDumpSection, kJPEGQuality2Entry) > 0)
                {
                    output.exportQuality.Item2 = prefList.GetPrefInteger(kCatDumpSection, kJPEGQuality2Entry, 1, 1);
                }
                output.exportPictureWidth.Item2 = kDefaultPictureWidth2;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapWidth2Entry) > 0)
                {
                    output.exportPictureWidth.Item2 = prefList.GetPrefInteger(kCatDumpSection, kBitmapWidth2Entry, 1, 1);
                }
                output.exportPictureHeight.Item2 = kDefaultPictureHeight2;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapHeight2Entry) > 0)
                {
                    output.exportPictureHeight.Item2 = prefList.GetPrefInteger(kCatDumpSection, kBitmapHeight2Entry, 1, 1);
                }
                output.exportBMP.Item3 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportBMPs3Entry) > 0)
                {
                    output.exportBMP.Item3 = prefList.GetPrefBoolean(kCatDumpSection, kExportBMPs3Entry, 1, 1);
                }
                output.exportJPG.Item3 = true;
                if (prefList.CountPrefEntries(kCatDumpSection, kExportJPGs3Entry) > 0)
                {
                    output.exportJPG.Item3 = prefList.GetPrefBoolean(kCatDumpSection, kExportJPGs3Entry, 1, 1);
                }
                output.exportQuality.Item3 = kJPGQuality;
                if (prefList.CountPrefEntries(kCatDumpSection, kJPEGQuality3Entry) > 0)
                {
                    output.exportQuality.Item3 = prefList.GetPrefInteger(kCatDumpSection, kJPEGQuality3Entry, 1, 1);
                }
                output.exportPictureWidth.Item3 = kDefaultPictureWidth3;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapWidth3Entry) > 0)
                {
                    output.exportPictureWidth.Item3 = prefList.GetPrefInteger(kCatDumpSection, kBitmapWidth3Entry, 1, 1);
                }
                output.exportPictureHeight.Item3 = kDefaultPictureHeight3;
                if (prefList.CountPrefEntries(kCatDumpSection, kBitmapHeight3Entry) > 0)
                {
                    output.exportPictureHeight.Item3 = prefList.GetPrefInteger(kCatDumpSection, kBitmapHeight3Entry, 1, 1);
                }
                // A stored path wins; otherwise the documents folder is used. Either way the next
                // step forces a trailing separator: on Windows, where kBackSlashChar is the
                // backslash, "C:\Exports" becomes "C:\Exports\".
                if (prefList.CountPrefEntries(kCatDumpSection, kExportPath1Entry) > 0)
                {
                    output.exportPath.Item1 = prefList.GetPrefString(kCatDumpSection, kExportPath1Entry, 1, 1);
                }
                else
                {
                    output.exportPath.Item1 = UserDocFolderFor(output.exportPath.Item1);
                }
                if(!output.exportPath.Item1.EndsWith(kBackSlashChar))
                {
                    output.exportPath.Item1 += kBackSlashChar;
                }
                if (prefList.CountPrefEntries(kCatDumpSection, kExportPath2Entry) > 0)
                {
                    output.exportPath.Item2 = prefList.GetPrefString(kCatDumpSection, kExportPath2Entry, 1, 1);
                }
                else
                {
                    output.exportPath.Item2 = UserDocFolderFor(output.exportPath.Item2);
                }
                if(!output.exportPath.Item2.EndsWith(kBackSlashChar))
                {
                    output.exportPath.Item2 += kBackSlashChar;
                }
                if (prefList.CountPrefEntries(kCatDumpSection, kExportPath3Entry) > 0)
                {
                    output.exportPath.Item3 = prefList.GetPrefString(kCatDumpSection, kExportPath3Entry, 1, 1);
                }
                else
                {
                    output.exportPath.Item3 = UserDocFolderFor(output.exportPath.Item3);
                }
                if(!output.exportPath.Item3.EndsWith(kBackSlashChar))
                {
                    output.exportPath.Item3 += kBackSlashChar;
                }
                // No size rule is applied here. A negative stored batchSize later makes Core's
                // List constructor throw, and 0 makes Core flush before every add.
                if (prefList.CountPrefEntries(kCatDumpSection, kBatchSizeEntry) > 0)
                {
                    output.batchSize = prefList.GetPrefInteger(kCatDumpSection, kBatchSizeEntry, 1, 1);
                }
                if (prefList.CountPrefEntries(kCatDumpSection, kBrightnessEntry) > 0)
                {
                    output.brightness = prefList.GetPrefInteger(kCatDumpSection, kBrightnessEntry, 1, 1);
                }
                return output;
            }
            /// <summary>
            /// Writes every Preferences field except batchSize and importFile. The two menu
            /// positions and the import path arrive as arguments because the object holds type IDs,
            /// while the dialog needs positions to restore its selection next time. The same keys
            /// are read back by ReadFromPrefList and PreferenceDialog.
            /// </summary>
            public void WriteToPrefList(PrefList prefList, int chosenPrimaryIndex, int chosenSecondaryIndex, string importFilePath)
            {
                prefList.SetPrefInteger(this.viewType, kCatDumpSection, kViewTypeEntry, 1, 1);
                prefList.SetPrefInteger(this.renderSetting, kCatDumpSection, kRenderSettingTypeEntry, 1, 1);
                prefList.SetPrefAngle(this.fieldOfView, kCatDumpSection, kFieldOfViewEntry, 1, 1);
                prefList.SetPrefInteger(this.brightness, kCatDumpSection, kBrightnessEntry, 1, 1);
                prefList.SetPrefReal(this.longitude, kCatDumpSection, kLongitudeEntry, 1, 1);
                prefList.SetPrefReal(this.latitude, kCatDumpSection, kLatitudeEntry, 1, 1);
                // Positions, not IDs, are stored for the primary and secondary menus;
                // PreferenceDialog indexes primaryTypesFull with the stored value.
                prefList.SetPrefInteger(chosenPrimaryIndex, kCatDumpSection, kPrimaryEntry, 1, 1);
                prefList.SetPrefInteger(chosenSecondaryIndex, kCatDumpSection, kSecondaryEntry, 1, 1);
                prefList.SetPrefBoolean(this.showGraphics, kCatDumpSection, kGraphicsEntry, 1, 1);
                prefList.SetPrefBoolean(this.importLinks, kCatDumpSection, kImportLinksEntry, 1, 1);
                prefList.SetPrefString(importFilePath, kCatDumpSection, kImportLinksPathEntry, 1, 1);
                prefList.SetPrefBoolean(this.exportBMP.Item1, kCatDumpSection, kExportBMPs1Entry, 1, 1);
                prefList.SetPrefBoolean(this.exportJPG.Item1, kCatDumpSection, kExportJPGs1Entry, 1, 1);
                prefList.SetPrefInteger(this.exportQuality.Item1, kCatDumpSection, kJPEGQuality1Entry, 1, 1);
                prefList.SetPrefBoolean(this.exportBMP.Item2, kCatDumpSection, kExportBMPs2Entry, 1, 1);
                prefList.SetPrefBoolean(this.exportJPG.Item2, kCatDumpSection, kExportJPGs2Entry, 1, 1);
                prefList.SetPrefInteger(this.exportQuality.Item2, kCatDumpSection, kJPEGQuality2Entry, 1, 1);
                prefList.SetPrefBoolean(this.exportBMP.Item3, kCatDumpSection, kExportBMPs3Entry, 1, 1);
                prefList.SetPrefBoolean(this.exportJPG.Item3, kCatDumpSection, kExportJPGs3Entry, 1, 1);
                prefList.SetPrefInteger(this.exportQuality.Item3, kCatDumpSection, kJPEGQuality3Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureWidth.Item1, kCatDumpSection, kBitmapWidth1Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureHeight.Item1, kCatDumpSection, kBitmapHeight1Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureWidth.Item2, kCatDumpSection, kBitmapWidth2Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureHeight.Item2, kCatDumpSection, kBitmapHeight2Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureWidth.Item3, kCatDumpSection, kBitmapWidth3Entry, 1, 1);
                prefList.SetPrefInteger(this.exportPictureHeight.Item3, kCatDumpSection, kBitmapHeight3Entry, 1, 1);
                // Path.GetDirectoryName drops the last segment, so with the trailing separator the
                // folder itself is stored: "C:\Exports\" gives "C:\Exports". A path without the
                // separator would lose its last folder name here.
                prefList.SetPrefString(Path.GetDirectoryName(this.exportPath.Item1), kCatDumpSection, kExportPath1Entry, 1, 1);
                prefList.SetPrefString(Path.GetDirectoryName(this.exportPath.Item2), kCatDumpSection, kExportPath2Entry, 1, 1);
                prefList.SetPrefString(Path.GetDirectoryName(this.exportPath.Item3), kCatDumpSection, kExportPath3Entry, 1, 1);
            }
        }

        /// <summary>
        /// Separates a base file name from its extension when ExportDLTExport builds names such as
        /// "12_7_S.jpg".
        /// </summary>
        public static string kFileDelimiter = ".";
        /// <summary>
        /// Ini section that holds every entry this class reads or writes.
        /// </summary>
        public static string kCatDumpSection = "CatDump";
        public static string kViewTypeEntry = "ViewType";
        public static string kRenderSettingTypeEntry = "RenderSetting";
        public static string kFieldOfViewEntry = "HorzFieldOfView";
        /// <summary>
        /// Multi-valued entry listing DLT type IDs whose size comes from the base catalogue alias
        /// chain. Only IsHandleType reads it, and nothing in this class writes it.
        /// </summary>
        public static string kHandleTypeEntry = "HandleType";
		public static string kLongitudeEntry = "Longitude";
        public static string kLatitudeEntry = "Latitude";
        public static string kPrimaryEntry = "Primary";
        public static string kSecondaryEntry = "Secondary";
        public static string kGraphicsEntry = "Graphics";
        public static string kImportLinksEntry = "ImportLinks";
        public static string kImportLinksPathEntry = "ImportLinksPath";
        public static string kReportPictSizeEntry = "ReportPictSize";
        public static string kExportBMPs1Entry = "BMPs1";
        public static string kExportJPGs1Entry = "JPGs1";
        public static string kExportBMPs2Entry = "BMPs2";
        public static string kExportJPGs2Entry = "JPGs2";
        public static string kExportBMPs3Entry = "BMPs3";
        public static string kExportJPGs3Entry = "JPGs3";
        public static string kExportPath1Entry = "Path1";
        public static string kExportPath2Entry = "Path2";
        public static string kExportPath3Entry = "Path3";
        public static string kJPEGQuality1Entry = "JPEGQuality1";
        public static string kJPEGQuality2Entry = "JPEGQuality2";
        public static string kJPEGQuality3Entry = "JPEGQuality3";
        public static string kBitmapWidth1Entry = "BitmapWidth1";
        public static string kBitmapHeight1Entry = "BitmapHeight1";
        public static string kBitmapWidth2Entry = "BitmapWidth2";
        public static string kBitmapHeight2Entry = "BitmapHeight2";
        public static string kBitmapWidth3Entry = "BitmapWidth3";
        public static string kBitmapHeight3Entry = "BitmapHeight3";
        public static string kPrimaryTypeIDEntry = "PrimaryID";
        public static string kSecondaryTypeIDEntry = "SecondaryID";
        public static string kSelectedFileInfoEntry = "FileInfo";
        public static string kExportUnitNumEntry = "UnitNum";
        public static string kBatchSizeEntry = "BatchSize";
        public static string kBrightnessEntry = "Brightness";
        //############################################
        public static string kDialogHeader = "Unit Graphic Export";
        public static string kDLTEntryDialogHeader = "Unit Graphic Export";
        public static string kViewSettingsLabel = "View Settings";
        public static string kViewTypeLabel = "View Type";
        public static string kRenderSettingsLabel = "Render";
        public static string kRangeNameLabel = "Range";
        public static string kFieldOfViewLabel = "Field Of View Angle";
        public static string kBrightnessLabel = "Brightness (0-200%)";
        public static string kLongitudeLabel = "Longitude (0 to 360 degrees)";
        public static string kLatitudeLabel = "Latitude (-90 to +90 degrees)";
        public static string kFilterOptionsLabel = "Filter Options";
        public static string kPrimaryTypeLabel = "Primary Type";
        public static string kSecondaryTypeLabel = "Secondary Type";
        public static string kIncludeGrapLabel = "Include Graphics";
		public static string kImportLinksLabel = "Import Unit Names and Links";
		public static string kPictureSizeLabel = "Picture Size";
        public static string kSmallSizeLabel = "Small";
        public static string kMediumSizeLabel = "Medium";
        public static string kLargeSizeLabel = "Large";
        public static string kDisplayReportLabel = "Display Report";
        public static string kExportOption1Label = "Export Options 1";
        public static string kExportOption2Label = "Export Options 2";
        public static string kExportOption3Label = "Export Options 3";
        public static string kExportBitmapsLabel = "Export Bitmaps   ";
        public static string kExportWMFLabel = "Export WMFs   ";
        public static string kExportJPGLabel = "Export JPEGs   ";
        public static string kExportQualityLabel = "Quality";
        public static string kByLabel = " X ";
        public static string kPathLabel = "Path";
        public static string kOkLabel = "   OK   ";
        public static string kCancelLabel = "Cancel";
        public static string kBrowseLabel = "Browse";
        public static string kDLTLISTButtonLabel = "DLT Entry List";
        public static string kSelectAllButtonLabel = "Select All";
        public static string kDeselectAllButtonLabel = "Deselect All";
        public static string kDlgSpacer = "   ";
        public static string kBrowserDlfTitle = "Select Folder";
		/// <summary>
		/// Multiplier on the camera distance in the plan and elevation builders. The unscaled
		/// distance is the one at which the box's near face just fills the lens angle; 1.5 moves
		/// the camera half as far again, leaving a margin round the object.
		/// </summary>
		public static double kResizeFactor = 1.5d;
        public static int kCreateDialogOK = 1;
        public static int kCreateDialogCancel = 2;
        /// <summary>
        /// First part of the message shown when an export folder does not exist. At OK,
        /// kRevertDirectory follows on a new line, because the path is then replaced by the
        /// documents folder.
        /// </summary>
        public static string kInvalidDirectory = "Error - Invalid export path: ";
        public static string kRevertDirectory = "            Reverting to: ";
        /// <summary>
        /// Type ID that means "no filter" in FilterMatch, for the primary type and the secondary
        /// type alike.
        /// </summary>
        public static int kAllTypes = 0;
        /// <summary>
        /// Positions of the view labels in the popup, 1-based in the order Plan, Perspective,
        /// Elevation. The default is the perspective position.
        /// </summary>
        public static int kPlanPopIndex = 1;
        public static int kPerspPopIndex = 2;
        public static int kElevPopIndex = 3;
        public static int kDefaultViewPopIndex = kPerspPopIndex;
        public static string kViewTypePlanLabel = "Plan";
        public static string kViewTypePersLabel = "Perspective";
        public static string kViewTypeElevLabel = "Elevation";
        /// <summary>
        /// The render popup starts at its first item, which the view builders turn into ERenderMode
        /// 0.
        /// </summary>
        public static int kDefaultRenderPopIndex = 1;
        /// <summary>
        /// Depth limit for DepthSmallerThanThreshold. Objects whose Z size is at most this are
        /// always drawn with the plan builder in ExportDLTExport, whatever view type was chosen.
        /// </summary>
        public static Distance kDefaultPlanThreshold = new Distance(5.0);
        /// <summary>
        /// Lens angle used when the ini has no field-of-view entry.
        /// </summary>
        public static double kLensAngleDefault = 40.0;
        public static int kBrightnessDefault = 200;
        public static int kDefaultLongitude = 45;
        public static int kDefaultLatitude = 20;
        /// <summary>
        /// Default pixel sizes for option sets 1, 2 and 3: 60 by 60, 100 by 100 and 200 by 200.
        /// </summary>
        public static int kDefaultPictureWidth1 = 60;
        public static int kDefaultPictureHeight1 = 60;
        public static int kDefaultPictureWidth2 = 100;
        public static int kDefaultPictureHeight2 = 100;
        public static int kDefaultPictureWidth3 = 200;
        public static int kDefaultPictureHeight3 = 200;
        /// <summary>
        /// Extensions appended after kFileDelimiter to exported picture names.
        /// </summary>
        public static string kBitmapFileType = "bmp";
        public static string kJPGFileType = "jpg";
        public static int kJPGQuality = 100;

        public static double kPerspXFactor = 0.6;
        public static double kPerspYFactor = 1.1;
        public static double kPerspZFactor = 1.45;
        /// <summary>
        /// The platform's directory separator. It both ends folder paths and appears in the
        /// filename sanitizers as a character to replace.
        /// </summary>
        public static string kBackSlashChar = Path.DirectorySeparatorChar.ToString();
        /// <summary>
        /// Replacement text for each character that cannot appear in a file name. Both sanitizers
        /// pair these strings with the matching k...Char values by position. The separator's
        /// replacement carries its own spaces, and those survive even the space-dropping variant,
        /// because that variant removes only spaces that came from the input.
        /// </summary>
        public static string kBackSlashReplaceChars = " #1 ";
        public static string kForwardSlashChar = "/";
        public static string kForwardSlashReplaceChars = "#2";
        public static string kColonChar = ":";
        public static string kColonReplaceChars = "#3";
        public static string kAsterixChar = "*";
        public static string kAsterixReplaceChars = "#4";
        public static string kQuestionMarkChar = "?";
        public static string kQuestionMarkReplaceChars = "#5";
        public static string kSpeechMarkChar = "\"";
        public static string kSpeechMarkReplaceChars = "#6";
        public static string kLessThanChar = "<";
        public static string kLessThanReplaceChars = "#7";
        public static string kGreaterThanChar = ">";
        public static string kGreaterThanReplaceChars = "#8";
        public static string kPipeChar = "|";
        public static string kPipeReplaceChars = "#9";
        /// <summary>
        /// Shown when a run ends: by Core once the last batch is queued, and by ExportDLTExport
        /// after the optional import.
        /// </summary>
        public static string gkExportCompleteMessage = "Unit Graphic Export now complete";
        /// <summary>
        /// Shown when ExportDLTExport cannot reopen the catalogue by its path for the import step.
        /// </summary>
        public static string gkImportErrorMessage = "Unable to import images. Catalogue may be open in another room.";
        /// <summary>
        /// Ini file name. Both entry methods pass it through CustomDialogs.FindTheScriptsFiles
        /// before loading and saving with the resulting path.
        /// </summary>
        public static string gkIniFileName = "gcatdump.ini";
        public static string gkIniFileType = "ini";
        /// <summary>
        /// Entry point for the per-unit export. It loads the ini and shows PreferenceDialog; only
        /// if that returns true does it save the ini and queue jobs. Matching units are gathered by
        /// name into batches of at most batchSize, and each batch goes as JSON to
        /// GCatDumpBackground through RunInBackground, so no picture is rendered in this method.
        /// Returns true whether or not anything was queued.
        /// </summary>
        public static bool Core(Catalogue cat, Room tempRoom, Catalogue baseCat)
        {
            FileSpec iniFileSpec = new FileSpec(gkIniFileName.ToString());
            CustomDialogs.FindTheScriptsFiles(iniFileSpec);
            PrefList scriptPrefsList = new PrefList();
            // Preferences must be loaded before the dialog is shown, since ReadFromPrefList and
            // the dialog both read this list.
            scriptPrefsList.LoadPreferences(iniFileSpec.ToString());

            GCatDump.Preferences prefs;
            // True only after an OK with no import-path error and at least one BMP or JPG box
            // ticked. On Cancel, or with no format ticked, the file on disk stays as it was, even
            // though the dialog may have written into the in-memory list.
            bool foundPreferences = PreferenceDialog(cat, tempRoom, scriptPrefsList, out prefs);

            if (foundPreferences)
            {
                scriptPrefsList.SavePreferences(iniFileSpec.ToString());

                BackgroundSettings Input;
                Input = new BackgroundSettings();

                // The progress range covers every unit, but Next is called only for units that
                // pass the filter.
                int progressDialogCount = cat.CountUnits();
                // The capacity is batchSize; a negative value makes this constructor throw before
                // any unit is visited.
                List<string> batch = new List<string>(prefs.batchSize);
                ProgressDialog dlg = new ProgressDialog(progressDialogCount);

                foreach (var unit in cat.Units)
                {
                    // A unit is queued only if it passes the graphic and type filters and its
                    // CanCallIn flag is true.
                    if (FilterMatch(unit, prefs.showGraphics, prefs.primaryType, prefs.secondaryType) && unit.CanCallIn)
                    {
                        string unitName = unit.UnitName;
                        dlg.ChangeMessage(unitName);

                        // The batch is flushed before the new name is added, so a full batch goes
                        // out only when one more match arrives. With batchSize 1000 and 2500
                        // matches, the jobs carry 1000, 1000 and then 500 in the final send. With
                        // exactly 2000 matches, the second 1000 go out in the final send after the
                        // loop.
                        if(batch.Count >= prefs.batchSize)
                        {
                            // One BackgroundSettings value is reused for every job. This works
                            // because SerializeObject copies the names into the JSON string before
                            // Clear empties the list.
                            Input.Units = batch;
                            Input.Prefs = prefs;

                            tempRoom.RunInBackground(typeof(GCatDumpBackground), JsonConvert.SerializeObject(Input));

                            batch.Clear();
                        }
                        batch.Add(unitName);

                        dlg.Next();
                    }
                }

                // The final send always happens, even with an empty list when no unit matched, so
                // at least one job is queued per run.
                Input.Units = batch;
                Input.Prefs = prefs;

                tempRoom.RunInBackground(typeof(GCatDumpBackground), JsonConvert.SerializeObject(Input));

                LegacyArray<string> completeMessage;
                completeMessage = new LegacyArray<string>(0);
                completeMessage.AddItem(gkExportCompleteMessage);
                // The completion box is shown as soon as the jobs are queued.
                CustomDialogs.DisplayOKBox(tempRoom, kDialogHeader, completeMessage, CustomDialogs.gkAlertInfoImageName);
            }
            return true;
        }
        /// <summary>
        /// Walks every value of the multi-valued HandleType entry, value index 1 up to the count,
        /// and stops at the first one equal to the DLT type ID. An entry with no values gives
        /// false.
        /// </summary>
        public static bool IsHandleType(int dltTypeID, PrefList prefList)
        {
            bool same = false;
            int numDLTTypes = prefList.CountPrefValues(kCatDumpSection, kHandleTypeEntry, 1);
            for (int c = 1; c <= numDLTTypes; c++)
            {
                if (prefList.GetPrefInteger(kCatDumpSection, kHandleTypeEntry, c, 1) == dltTypeID)
                {
                    same = true;
                    break;
                }
            }
            return same;
        }
        /// <summary>
        /// Entry point for the DLT entry export. It first collects every DLT entry with non-zero
        /// drawing offsets whose type has a preview drawing, then opens PreferenceDLTExportDialog.
        /// On OK it renders each checked entry at up to three sizes. Successful exports are
        /// remembered per size, so that when import is chosen the pictures can be loaded into the
        /// reopened catalogue and set as illustrations. Returns true in every case.
        /// </summary>
        public static bool ExportDLTExport(Catalogue cat, Room tempRoom, Catalogue baseCat, PPSystem system)
        {
            FileSpec iniFileSpec = new FileSpec(gkIniFileName.ToString());
            CustomDialogs.FindTheScriptsFiles(iniFileSpec);
            PrefList scriptPrefsList = new PrefList();
            scriptPrefsList.LoadPreferences(iniFileSpec.ToString());

            // Starting values only. On OK the dialog overwrites them through ref parameters; on
            // Cancel nothing after the dialog runs.
            double longitude = 0.0;
            int brightness = kBrightnessDefault;
            int viewType = Convert.ToInt32(EViewType.ViewPerspective);
            int renderSetting = 1;
            double fieldOfView = 0.0;
            double latitude = 0.0;
            int exportPictureWidth1 = 500;
            int exportPictureHeight1 = 500;
            int exportPictureWidth2 = 500;
            int exportPictureHeight2 = 500;
            int exportPictureWidth3 = 500;
            int exportPictureHeight3 = 500;
            int primaryType = 1;
            int secondaryType = 1;
            int exportQuality1 = 100;
            int exportQuality2 = 100;
            int exportQuality3 = 100;

            FileSpec exportPath1 = new FileSpec();
            FileSpec exportPath2 = new FileSpec();
            FileSpec exportPath3 = new FileSpec();
            FileSpec importFile = new FileSpec();
            bool showGraphics = false;
            bool importLinks = false;
            bool exportBMP1 = true;
            bool exportJPG1 = true;
            bool exportBMP2 = true;
            bool exportJPG2 = true;
            bool exportBMP3 = true;
            bool exportJPG3 = true;
            bool import = true;

            // Per-entry parallel arrays, all 1-based and appended together, so one index k names
            // one DLT entry. For that entry they hold its "type_item" label, its type ID, its
            // selected flag, its item ID, its drawing offsets and the preview drawing numbers of
            // its type.
            LegacyArray<string> dltTypeNameArray = new LegacyArray<string>(0);
            LegacyArray<int> dltTypeIDArray = new LegacyArray<int>(0);
            LegacyArray<bool> dltTypeSettingArray = new LegacyArray<bool>(0);
            LegacyArray<int> dltTypeEntryIDArray = new LegacyArray<int>(0);
            LegacyArray<int> dltTypeEntryDrawingOffsetXArray = new LegacyArray<int>(0);
            LegacyArray<int> dltTypeEntryDrawingOffsetYArray = new LegacyArray<int>(0);
            LegacyArray<int> dlyTypeDimXArray = new LegacyArray<int>(0);
            LegacyArray<int> dlyTypeDimYArray = new LegacyArray<int>(0);
            // Per-type arrays: description, type ID and a checked flag for each DLT type that has
            // a preview drawing. The entry list dialogue shows these and uses them to switch whole
            // types on or off.
            LegacyArray<string> dlyTypeArray = new LegacyArray<string>(0);
            LegacyArray<int> dlyTypeArrayID = new LegacyArray<int>(0);
            LegacyArray<bool> dlyEntrySettingArray = new LegacyArray<bool>(0);

            // Maps a DLT entry to its exported base name, one map per size, filled only when an
            // export call succeeds. DLTID does not override Equals or GetHashCode, so every new
            // DLTID is a separate key. Adding the same entry twice, once for BMP and once for JPG,
            // therefore gives two entries.
            Dictionary<GCatDump.DLTID, string> aliasMapBaseFile = new Dictionary<GCatDump.DLTID, string>();
            Dictionary<GCatDump.DLTID, string> aliasMapMedFile = new Dictionary<GCatDump.DLTID, string>();
            Dictionary<GCatDump.DLTID, string> aliasMapLargeFile = new Dictionary<GCatDump.DLTID, string>(); 
			
            // Walks DLT types 1 to CountDLTTypes; the count is evaluated once, in the loop
            // initializer.
            for (int c = cat.CountDLTTypes(), DLTWalker = 1; DLTWalker <= c; DLTWalker++)
            {
                int dltTypeEntryID = cat.GetNthDLTType(DLTWalker);
                string dltType = cat.GetDLTTypeDesc(dltTypeEntryID);

                int xDim = 0;
                int yDim = 0;
                // Fills xDim and yDim with the type's preview drawing numbers. A zero in either
                // means the type has no preview, and then all of its entries are left out.
                cat.GetDLTTypePreviewDrawing(dltTypeEntryID, ref xDim, ref yDim);
                bool include = true;
                if (xDim == 0 || yDim == 0)
                {
                    include = false;
                }
                if (include)
                {
                    dlyTypeArray.AddItem(dltType);
                    dlyTypeArrayID.AddItem(dltTypeEntryID);
                    dlyEntrySettingArray.AddItem(true);
                    // Walks the items of the type by 1-based position; entries that cannot be
                    // fetched are skipped.
                    for (int d = cat.CountDLTItems(dltTypeEntryID), entryWalker = 1; entryWalker <= d; entryWalker++)
                    {
                        int itemId = cat.GetNthDLTItemID(dltTypeEntryID, entryWalker);
                        DLTEntry dltEntry = cat.GetDLTEntry(dltTypeEntryID, itemId);
                        if (dltEntry != null)
                        {
                            int itemOffsetX = 0;
                            int itemOffsetY = 0;
                            dltEntry.GetDrawingOffset(ref itemOffsetX, ref itemOffsetY);
                            // Only entries with both drawing offsets non-zero are listed, so an
                            // entry with offsets (5, 0) is left out.
                            if ((itemOffsetX != 0 && itemOffsetY != 0))
                            {
                                string entryName = dltEntry.EntryName;
                                // The list label is "typeID_itemID", for example "12_7". After
                                // ReplaceInvalidFileCharsAndSpaces it also becomes the base of
                                // every file name for the entry.
                                dltTypeNameArray.AddItem(dltTypeEntryID + "_" + itemId);
                                dltTypeIDArray.AddItem(dltTypeEntryID);
                                dltTypeSettingArray.AddItem(true);
                                dltTypeEntryDrawingOffsetXArray.AddItem(itemOffsetX);
                                dltTypeEntryDrawingOffsetYArray.AddItem(itemOffsetY);
                                dltTypeEntryIDArray.AddItem(itemId);
                                // Each entry keeps its type's preview drawing numbers. They are
                                // later used to fetch the drawing and to give the placed object
                                // its drawing numbers.
                                dlyTypeDimXArray.AddItem(xDim);
                                dlyTypeDimYArray.AddItem(yDim);
                            }
                        }
                    }
                }
            }
      
            // Arguments match the dialog's parameters by position, not by name. The entry labels
            // go to dlyTypeArray, the entry flags to dlyTypeSettingArray, the type descriptions to
            // dltTypeNameArray, the type IDs to dltTypeIDArray, each entry's type ID to
            // dltTypeEntryIDArray and the type flags to dlyTypeEntrySettingArray.
            // DisplayDLTEntryListDialogue depends on this order to list types and switch their
            // entries on or off.
            if (PreferenceDLTExportDialog(cat, tempRoom, ref scriptPrefsList, ref viewType, ref renderSetting, ref fieldOfView,
                                                 ref longitude, ref latitude, ref primaryType, ref secondaryType, ref showGraphics, ref importLinks,
                                                 ref exportPictureWidth1, ref exportPictureHeight1, ref exportPictureWidth2, ref exportPictureHeight2,
                                                 ref exportPictureWidth3, ref exportPictureHeight3, ref exportBMP1, ref exportJPG1, ref exportBMP2,
                                                 ref exportJPG2, ref exportBMP3, ref exportJPG3, ref exportQuality1, ref exportQuality2, ref exportQuality3,
                                                 ref exportPath1, ref exportPath2, ref exportPath3, ref importFile, ref dltTypeNameArray, ref dltTypeSettingArray,
                                                 ref import, ref dlyTypeArray, ref dlyTypeArrayID,
                                                 ref dltTypeIDArray, ref dlyEntrySettingArray, ref brightness))
            {
                // The ini is saved only after OK, so Cancel leaves the file as it was.
                scriptPrefsList.SavePreferences(iniFileSpec.ToString());
                LegacyArray<string> importFileList = new LegacyArray<string>(0);
                ExportLinks.LoadImportFileStrings(ref importFileList, importFile);

                int lcGCatCatID = GetMainCatDefaultIdSeries(tempRoom);

                // Name of the single named view reused for every picture. It is deleted after each
                // size so that the next AddPerspectiveNamedView can use the name again.
                string namedViewName = "UnitView";

                ProgressDialog dlg = new ProgressDialog(cat.CountUnits());

                int dltWalker, k;
                dltWalker = dltTypeNameArray.Count();
                // k runs over every listed entry, 1-based like all LegacyArray indexing here.
                for (k = 1; k <= dltWalker; k++)
                {
                    // Entries that were switched off, either directly or by unticking their type
                    // in the entry list, are skipped.
                    if (dltTypeSettingArray[k] == true)
                    {
                        // The drawing is fetched from the main catalogue by the type's preview
                        // drawing numbers. If it is missing, nothing is exported for the entry and
                        // the room is left as it is.
                        Drawing drawing = cat.GetDrawing(dlyTypeDimXArray[k], dlyTypeDimYArray[k]);
                        if (drawing != null)
                        {
                            Distance objectSizeX = new Distance(0);
                            Distance objectSizeY = new Distance(0);
                            Distance objectSizeZ = new Distance(0);


                            // Handle types take their size from the base catalogue instead of the
                            // preview drawing. Each alias surface of the preview leads to a
                            // drawing in baseCat, and that drawing's own alias surfaces lead to
                            // the drawing that is measured.
                            bool isHandleType = IsHandleType(dltTypeIDArray[k], scriptPrefsList);
                            int baseXDim = 0;
                            int baseYDim = 0;
                            if (isHandleType)
                            {
                                // Surfaces are counted from 1. Only alias surfaces with both
                                // drawing numbers non-zero are followed.
                                for (int e = drawing.CountSurfaces(), surfaceWalker = 1; surfaceWalker <= e; surfaceWalker++)
                                {
                                    Surface currentSurface = drawing.GetNthSurface(surfaceWalker);
                                    if (currentSurface != null)
                                    {
                                        if (currentSurface.Surface_GetType == ESurfaceType.ESurface_Alias)
                                        {
                                            int aliasXDim = 0;
                                            int aliasYDim = 0;

                                            currentSurface.GetAliasDrawingNumber(ref aliasXDim, ref aliasYDim);

                                            if (aliasYDim != 0 & aliasXDim != 0)
                                            {
                                                // The first-level alias drawing is looked up by the
                                                // alias X number together with this entry's stored Y
                                                // drawing offset.
                                                Drawing aliasDrawing = baseCat.GetDrawing(aliasXDim, dltTypeEntryDrawingOffsetYArray[k]);
                                                if (aliasDrawing != null)
                                                {
                                                    for (int d = aliasDrawing.CountSurfaces(), baseWalker = 1; baseWalker <= d; baseWalker++)
                                                    {
                                                        Surface baseSurface = aliasDrawing.GetNthSurface(baseWalker);
                                                        if (baseSurface != null)
                                                        {
                                                            if (baseSurface.Surface_GetType == ESurfaceType.ESurface_Alias)
                                                            {
                                                                int baseAliasXDim = 0;
                                                                int baseAliasYDim = 0;

                                                                baseSurface.GetAliasDrawingNumber(ref baseAliasXDim, ref baseAliasYDim);
                                                                // When several second-level aliases resolve, each
                                                                // one overwrites the sizes and base numbers, so the
                                                                // last one in surface order wins. If none resolves,
                                                                // the sizes stay zero and baseXDim and baseYDim stay
                                                                // 0.
                                                                Drawing baseDrawing = baseCat.GetDrawing(baseAliasXDim, baseAliasYDim);
                                                                if (baseDrawing != null)
                                                                {
                                                                    baseXDim = baseAliasXDim;
                                                                    baseYDim = baseAliasYDim;

                                                                    Distance objectSizeXTemp = new Distance(0);
                                                                    Distance objectSizeYTemp = new Distance(0);
                                                                    Distance objectSizeZTemp = new Distance(0);

                                                                    baseDrawing.GetMaxDims(ref objectSizeX, ref objectSizeY, ref objectSizeZ);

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

                            else
                            {
                                // Other types use the maximum extents of the preview drawing
                                // directly.
                                drawing.GetMaxDims(ref objectSizeX, ref objectSizeY, ref objectSizeZ);
                            }

                            CatRef tempRef = null;
                           
                            // Without a main catalogue reference nothing is exported for this
                            // entry and the room-clearing loop below does not run.
                            tempRef = tempRoom.GetMainCatRef();

                            if (tempRef != null)
                            {
                                // Local ID of the room's main catalogue, used for every
                                // non-standard object added for this entry.
                                int cat1ID = tempRef.LocalCatId;

                                //resource hungry, create a progress dialog to help resolve this issue.
                                dlg.ChangeMessage("test");


                                string unitName = dltTypeNameArray[k];
                                // Spaces are dropped and reserved characters replaced, so the
                                // label can be used as a file name.
                                unitName = ReplaceInvalidFileCharsAndSpaces(unitName);
                                //Small picture
                                if ((exportBMP1 | exportJPG1))
                                {
                                    // The JPG path doubles as the skip test: if "<name>_S.jpg"
                                    // already exists in set 1's folder, the whole small size is
                                    // skipped, the BMP included. A BMP-only run writes no JPG, so
                                    // the same entry is exported again on the next run.
                                    FileSpec fileSpecPlanBase = new FileSpec(exportPath1.FilePath + kBackSlashChar +
                                                                             unitName + "_S" + kFileDelimiter +
                                                                             kJPGFileType);
                                    if (fileSpecPlanBase.FileExists() == false)
                                    {
                                        bool viewReturn = false;
                                        // The placed object gets the preview drawing numbers, or
                                        // for handle types the base alias numbers found above,
                                        // which are 0 and 0 when none resolved.
                                        int newXDim = dlyTypeDimXArray[k];
                                        int newYDim = dlyTypeDimYArray[k];
                                        if (isHandleType)
                                        {
                                            newXDim = baseXDim;
                                            newYDim = baseYDim;
                                        }

                                        // Adds a fresh non-standard object for this size. Every
                                        // object is removed once all three sizes are done.
                                        int nsRef = tempRoom.AddNonStandard(cat1ID, "Non-Standard Unit", "",
                                        EObjectClass.eobject_NonStandard, newXDim,
                                        newYDim);

                                        RoomObj nsRoomObject = null;
                                        nsRoomObject = tempRoom.GetObjectByRef(nsRef);

                                        if (nsRoomObject != null)
                                        {

                                            Distance xDimDist = new Distance(objectSizeX);
                                            Distance yDimDist = new Distance(objectSizeY);
                                            Distance zDimDist = new Distance(objectSizeZ);

                                            // The measured sizes are applied to the new object,
                                            // and the view builders later read them back through
                                            // GetSizes.
                                            nsRoomObject.SetSizes(xDimDist, yDimDist, zDimDist);
                                            // The small size takes the room's default DLT block,
                                            // points it at this entry and attaches it. The medium
                                            // and large sizes start from the new object's own
                                            // block instead.
                                            DLTBlock noneDLTBlock = tempRoom.GetDefaultDLTBlock();
                                            if (noneDLTBlock != null)
                                            {
                                                noneDLTBlock.SetDLTEntryID(dltTypeIDArray[k], dltTypeEntryIDArray[k]);
                                                nsRoomObject.SetDLTBlock(noneDLTBlock);
                                            }
                                            // Resolved before the depth test and the view builders
                                            // read the object's sizes.
                                            nsRoomObject.ForceResolve();

                                            // A shallow object, with a Z size of at most 5.0,
                                            // always gets the plan view. Otherwise the chosen view
                                            // type selects the perspective or plan builder, and
                                            // any other value gives the elevation builder.
                                            if (DepthSmallerThanThreshold(nsRoomObject))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth1),
                                                                           new Distance(exportPictureHeight1), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.ViewPerspective))
                                            {
                                                viewReturn = CreatePerspGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                            renderSetting, fieldOfView,
                                                                            longitude, latitude,
                                                                            new Distance(exportPictureWidth1),
                                                                            new Distance(exportPictureHeight1), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.Plan))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth1),
                                                                           new Distance(exportPictureHeight1), brightness);
                                            }
                                            else
                                            {
                                                viewReturn = CreateElevGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth1),
                                                                           new Distance(exportPictureHeight1), brightness);
                                            }
                                        }
                                        else
                                        {
                                            // Failures are reported only when
                                            // CF_DevelopmentVersion is set; otherwise this size is
                                            // skipped without a message.
                                            if (CF_DevelopmentVersion)
                                            {
                                                cat.OK("Could not create Room Object");
                                            }
                                        }
                                        // Files are written only if a named view was created. If
                                        // no view was made, the room object still stays until the
                                        // clean-up below.
                                        if (viewReturn)
                                        {
                                            if (exportBMP1)
                                            {
                                                // The BMP goes to "<name>_S.bmp" in the same folder
                                                // as the JPG tested above.
                                                FileSpec bmpFileSpec =
                                                new FileSpec(exportPath1.FilePath + kBackSlashChar +
                                                             unitName + "_S" + kFileDelimiter + kBitmapFileType);
                                                NamedViewExportSettings viewExportSettings =
                                                new NamedViewExportSettings();
                                                viewExportSettings.SetExportType(EExportImageFormatType.BMP);
                                                viewExportSettings.SetExportLocation(bmpFileSpec.ToString());
                                                viewExportSettings.SetPixelsX(exportPictureWidth1);
                                                viewExportSettings.SetPixelsY(exportPictureHeight1);
                                                // Each export has no border and no info block, and
                                                // draws a new view rather than reusing an existing
                                                // one.
                                                viewExportSettings.SetIncludeBorder(false);
                                                viewExportSettings.SetIncludeInfoBlock(false);
                                                viewExportSettings.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettings))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create BMP file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    // Recorded only when the export succeeded, so only
                                                    // files that were written get linked as
                                                    // illustrations later.
                                                    aliasMapBaseFile.Add(dltEntry, unitName + "_S");
                                                }
                                            }
                                            if (exportJPG1)
                                            {
                                                NamedViewExportSettings viewExportSettingsJpg =
                                                new NamedViewExportSettings();
                                                viewExportSettingsJpg.SetExportType(EExportImageFormatType.JPEG);
                                                // The JPG is written to the same path that was
                                                // tested for existence at the start of this size.
                                                viewExportSettingsJpg.SetExportLocation(fileSpecPlanBase.ToString());
                                                viewExportSettingsJpg.SetPixelsX(exportPictureWidth1);
                                                viewExportSettingsJpg.SetPixelsY(exportPictureHeight1);
                                                viewExportSettingsJpg.SetIncludeBorder(false);
                                                viewExportSettingsJpg.SetIncludeInfoBlock(false);
                                                viewExportSettingsJpg.SetQuality(exportQuality1);
                                                viewExportSettingsJpg.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettingsJpg))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create JPG file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    aliasMapBaseFile.Add(dltEntry, unitName + "_S");
                                                }
                                            }
                                            // Removes the named view so the name is free for the
                                            // next size or the next entry.
                                            tempRoom.DeleteNamedView(namedViewName, EViewType.ViewPerspective, true);
                                        }
                                    }
                                }

                                //Medium picture
                                if ((exportBMP2 | exportJPG2))
                                {
                                    // The medium size mirrors the small one with set 2's folder,
                                    // size and quality and the "_M" suffix. Its DLT block comes
                                    // from the new object rather than the room default.
                                    FileSpec fileSpecPlanMed = new FileSpec(exportPath2.FilePath + kBackSlashChar +
                                                                            unitName + "_M" + kFileDelimiter +
                                                                            kJPGFileType);
                                    if (fileSpecPlanMed.FileExists() == false)
                                    {
                                        bool viewReturn = false;
                                        int newXDim = dlyTypeDimXArray[k];
                                        int newYDim = dlyTypeDimYArray[k];
                                        if (isHandleType)
                                        {
                                            newXDim = baseXDim;
                                            newYDim = baseYDim;
                                        }

                                        int nsRef = tempRoom.AddNonStandard(cat1ID, "Non-Standard Unit", "",
                                        EObjectClass.eobject_NonStandard, newXDim,
                                        newYDim);

                                        RoomObj nsRoomObject = null;
                                        nsRoomObject = tempRoom.GetObjectByRef(nsRef);

                                        if (nsRoomObject != null)
                                        {

                                            Distance xDimDist = new Distance(objectSizeX);
                                            Distance yDimDist = new Distance(objectSizeY);
                                            Distance zDimDist = new Distance(objectSizeZ);

                                            nsRoomObject.SetSizes(xDimDist, yDimDist, zDimDist);
                                            // Starts from the block already on the new object and
                                            // points it at this entry.
                                            DLTBlock noneDLTBlock = nsRoomObject.GetObjectDLTBlockObj();
                                            if (noneDLTBlock != null)
                                            {
                                                noneDLTBlock.SetDLTEntryID(dltTypeIDArray[k], dltTypeEntryIDArray[k]);
                                                nsRoomObject.SetDLTBlock(noneDLTBlock);
                                            }
                                            nsRoomObject.ForceResolve();

                                            if (DepthSmallerThanThreshold(nsRoomObject))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth2),
                                                                           new Distance(exportPictureHeight2), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.ViewPerspective))
                                            {
                                                viewReturn = CreatePerspGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                            renderSetting, fieldOfView,
                                                                            longitude, latitude,
                                                                            new Distance(exportPictureWidth2),
                                                                            new Distance(exportPictureHeight2), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.Plan))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth2),
                                                                           new Distance(exportPictureHeight2), brightness);
                                            }
                                            else
                                            {
                                                viewReturn = CreateElevGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth2),
                                                                           new Distance(exportPictureHeight2), brightness);
                                            }
                                        }
                                        else
                                        {
                                            if (CF_DevelopmentVersion)
                                            {
                                                cat.OK("Could not create Room Object");
                                            }
                                        }
                                        if (viewReturn)
                                        {
                                            if (exportBMP2)
                                            {
                                                FileSpec bmpFileSpec =
                                                new FileSpec(exportPath2.FilePath + kBackSlashChar +
                                                             unitName + "_M" + kFileDelimiter + kBitmapFileType);
                                                NamedViewExportSettings viewExportSettings =
                                                new NamedViewExportSettings();
                                                viewExportSettings.SetExportType(EExportImageFormatType.BMP);
                                                viewExportSettings.SetExportLocation(bmpFileSpec.ToString());
                                                viewExportSettings.SetPixelsX(exportPictureWidth2);
                                                viewExportSettings.SetPixelsY(exportPictureHeight2);
                                                viewExportSettings.SetIncludeBorder(false);
                                                viewExportSettings.SetIncludeInfoBlock(false);
                                                viewExportSettings.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettings))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create BMP file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    aliasMapMedFile.Add(dltEntry, unitName + "_M");
                                                }
                                            }
                                            if (exportJPG2)
                                            {
                                                NamedViewExportSettings viewExportSettingsJpg =
                                                new NamedViewExportSettings();
                                                viewExportSettingsJpg.SetExportType(EExportImageFormatType.JPEG);
                                                viewExportSettingsJpg.SetExportLocation(fileSpecPlanMed.ToString());
                                                viewExportSettingsJpg.SetPixelsX(exportPictureWidth2);
                                                viewExportSettingsJpg.SetPixelsY(exportPictureHeight2);
                                                viewExportSettingsJpg.SetIncludeBorder(false);
                                                viewExportSettingsJpg.SetIncludeInfoBlock(false);
                                                viewExportSettingsJpg.SetQuality(exportQuality2);
                                                viewExportSettingsJpg.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettingsJpg))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create JPG file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    aliasMapMedFile.Add(dltEntry, unitName + "_M");
                                                }
                                            }
                                            tempRoom.DeleteNamedView(namedViewName, EViewType.ViewPerspective, true);
                                        }
                                    }
                                }

                                //Large
                                if ((exportBMP3 | exportJPG3))
                                {
                                    // The large size mirrors the medium one with set 3's settings
                                    // and the "_L" suffix.
                                    FileSpec fileSpecPlanLarge = new FileSpec(exportPath3.FilePath + kBackSlashChar +
                                                                              unitName + "_L" + kFileDelimiter +
                                                                              kJPGFileType);
                                    if (fileSpecPlanLarge.FileExists() == false)
                                    {
                                        bool viewReturn = false;
                                        int newXDim = dlyTypeDimXArray[k];
                                        int newYDim = dlyTypeDimYArray[k];
                                        if (isHandleType)
                                        {
                                            newXDim = baseXDim;
                                            newYDim = baseYDim;
                                        }

                                        int nsRef = tempRoom.AddNonStandard(cat1ID, "Non-Standard Unit", "",
                                        EObjectClass.eobject_NonStandard, newXDim,
                                        newYDim);

                                        RoomObj nsRoomObject = null;
                                        nsRoomObject = tempRoom.GetObjectByRef(nsRef);

                                        if (nsRoomObject != null)
                                        {

                                            Distance xDimDist = new Distance(objectSizeX);
                                            Distance yDimDist = new Distance(objectSizeY);
                                            Distance zDimDist = new Distance(objectSizeZ);

                                            nsRoomObject.SetSizes(xDimDist, yDimDist, zDimDist);
                                            DLTBlock noneDLTBlock = nsRoomObject.GetObjectDLTBlockObj();
                                            if (noneDLTBlock != null)
                                            {
                                                noneDLTBlock.SetDLTEntryID(dltTypeIDArray[k], dltTypeEntryIDArray[k]);
                                                nsRoomObject.SetDLTBlock(noneDLTBlock);
                                            }
                                            nsRoomObject.ForceResolve();

                                            if (DepthSmallerThanThreshold(nsRoomObject))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth3),
                                                                           new Distance(exportPictureHeight3), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.ViewPerspective))
                                            {
                                                viewReturn = CreatePerspGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                            renderSetting, fieldOfView,
                                                                            longitude, latitude,
                                                                            new Distance(exportPictureWidth3),
                                                                            new Distance(exportPictureHeight3), brightness);
                                            }
                                            else if (viewType == Convert.ToInt32(EViewType.Plan))
                                            {
                                                viewReturn = CreatePlanGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth3),
                                                                           new Distance(exportPictureHeight3), brightness);
                                            }
                                            else
                                            {
                                                viewReturn = CreateElevGraphViewForNonStandard(tempRoom, nsRoomObject, cat, namedViewName,
                                                                           renderSetting, fieldOfView,
                                                                           new Distance(exportPictureWidth3),
                                                                           new Distance(exportPictureHeight3), brightness);
                                            }
                                        }
                                        else
                                        {
                                            if (CF_DevelopmentVersion)
                                            {
                                                cat.OK("Could not create Room Object");
                                            }
                                        }
                                        if (viewReturn)
                                        {
                                            if (exportBMP3)
                                            {
                                                FileSpec bmpFileSpec =
                                                new FileSpec(exportPath3.FilePath + kBackSlashChar +
                                                             unitName + "_L" + kFileDelimiter + kBitmapFileType);
                                                NamedViewExportSettings viewExportSettings =
                                                new NamedViewExportSettings();
                                                viewExportSettings.SetExportType(EExportImageFormatType.BMP);
                                                viewExportSettings.SetExportLocation(bmpFileSpec.ToString());
                                                viewExportSettings.SetPixelsX(exportPictureWidth3);
                                                viewExportSettings.SetPixelsY(exportPictureHeight3);
                                                viewExportSettings.SetIncludeBorder(false);
                                                viewExportSettings.SetIncludeInfoBlock(false);
                                                viewExportSettings.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettings))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create BMP file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    aliasMapLargeFile.Add(dltEntry, unitName + "_L");
                                                }
                                            }
                                            if (exportJPG3)
                                            {
                                                NamedViewExportSettings viewExportSettingsJpg =
                                                new NamedViewExportSettings();
                                                viewExportSettingsJpg.SetExportType(EExportImageFormatType.JPEG);
                                                viewExportSettingsJpg.SetExportLocation(fileSpecPlanLarge.ToString());
                                                viewExportSettingsJpg.SetPixelsX(exportPictureWidth3);
                                                viewExportSettingsJpg.SetPixelsY(exportPictureHeight3);
                                                viewExportSettingsJpg.SetIncludeBorder(false);
                                                viewExportSettingsJpg.SetIncludeInfoBlock(false);
                                                viewExportSettingsJpg.SetQuality(exportQuality3);
                                                viewExportSettingsJpg.SetReuseExistingView(false);

                                                if (!tempRoom.ExportNamedView(namedViewName, viewExportSettingsJpg))
                                                {
                                                    if (CF_DevelopmentVersion)
                                                    {
                                                        cat.OK("Could not create JPG file!");
                                                    }
                                                }
                                                else
                                                {
                                                    DLTID dltEntry = new DLTID();
                                                    dltEntry.DLTType = dltTypeIDArray[k];
                                                    dltEntry.DLTEntry = dltTypeEntryIDArray[k];

                                                    aliasMapLargeFile.Add(dltEntry, unitName + "_L");
                                                }
                                            }
                                            tempRoom.DeleteNamedView(namedViewName, EViewType.ViewPerspective, true);
                                        }
                                    }
                                }
                                //Remove each object from room
                                int tempCount2 = 0;

                                // Removes every object in the temp room, not only those added for
                                // this entry. It works from the last index down, so deleting one
                                // object never shifts an index still to be visited: with 3 objects
                                // the order is 3, 2, 1.
                                tempCount2 = tempRoom.CountObjects();
                                for (;tempCount2 > 0; tempCount2--)
                                {
                                    RoomObj crtRoomObject = null;
                                    crtRoomObject = tempRoom.GetNthObject(tempCount2);
                                    if (crtRoomObject != null)
                                    {
                                        int refid = crtRoomObject.ObjectRef;
                                        tempRoom.DeleteRoomObject(refid);
                                    }
                                }
                            }
                        }
                    }
                }

                // The progress dialog advances once, after all entries.
                dlg.Next();
                // Import step: save and close the temp room, reopen the catalogue by its real
                // path, add every file found in each export folder as an image, then point each
                // exported entry at its picture by base name.
                if (import == true)
                {
                    // The catalogue path is read before the room is closed, because the room is
                    // not used again after CloseRoom.
                    string hardCatPath = cat.RealCatLongName;
                    tempRoom.SaveRoomAs("tempRoom");
                    system.CloseRoom(tempRoom);

                    // Opened through the system by path, so the illustrations are written to a
                    // separate catalogue object, not through the room's reference.
                    Catalogue workingCat = system.OpenCatalogue(hardCatPath);
                    if (workingCat != null)
                    {

                        // Images added through this manager belong to the reopened catalogue.
                        ImageManager imageManager = new ImageManager(workingCat);
                        FileSpec fileSpecSmall =
                        new FileSpec(exportPath1.FilePath + kBackSlashChar);
                        FileSystem fileSystem = new FileSystem();
                        // Every file listed in the folder is loaded, including files left by
                        // earlier runs or files unrelated to this export.
                        foreach (string fileName in
                        fileSystem.GetFileList(fileSpecSmall.GetFullFileName()))
                        {
                            Image newImage = new Image();
                            newImage.LoadFromFile(fileName);
                            // Each image's description is the file's name, as returned by the
                            // GetFileName helper.
                            newImage.SetDescription(fileName.GetFileName());
                            imageManager.AddImage(newImage);
                        }

                        FileSpec fileSpecMed =
                        new FileSpec(exportPath2.FilePath + kBackSlashChar);
                        foreach (string fileName in
                        fileSystem.GetFileList(fileSpecMed.GetFullFileName()))
                        {
                            Image newImage = new Image();
                            newImage.LoadFromFile(fileName);
                            newImage.SetDescription(fileName.GetFileName());
                            imageManager.AddImage(newImage);
                        }

                        FileSpec fileSpecLarge =
                        new FileSpec(exportPath3.FilePath + kBackSlashChar);
                        foreach (string fileName in
                        fileSystem.GetFileList(fileSpecLarge.GetFullFileName()))
                        {
                            Image newImage = new Image();
                            newImage.LoadFromFile(fileName);
                            newImage.SetDescription(fileName.GetFileName());
                            imageManager.AddImage(newImage);
                        }
                        // Each successful small export sets the entry's Small illustration
                        // reference to the base name, for example "12_7_S", and saves the entry.
                        // Entries that can no longer be fetched are skipped. The Medium and Large
                        // loops below do the same with their own maps.
                        foreach (var pair in aliasMapBaseFile)
                        {
                            DLTID dltRef = pair.Key;
                            int dltType = dltRef.DLTType;
                            int dltEntry = dltRef.DLTEntry;
                            string imageReference = pair.Value;
                            DLTEntry entry = workingCat.GetDLTEntry(dltType, dltEntry);
                            if (entry != null)
                            {
                                entry.SetIllustration(EIllustrationType.Small, imageReference);
                                entry.Save();
                            }
                        }
                        foreach (var pair in aliasMapMedFile)
                        {
                            DLTID dltRef = pair.Key;
                            int dltType = dltRef.DLTType;
                            int dltEntry = dltRef.DLTEntry;
                            string imageReference = pair.Value;
                            DLTEntry entry = workingCat.GetDLTEntry(dltType, dltEntry);
                            if (entry != null)
                            {
                                entry.SetIllustration(EIllustrationType.Medium, imageReference);
                                entry.Save();
                            }
                        }
                        foreach (var pair in aliasMapLargeFile)
                        {
                            DLTID dltRef = pair.Key;
                            int dltType = dltRef.DLTType;
                            int dltEntry = dltRef.DLTEntry;
                            string imageReference = pair.Value;
                            DLTEntry entry = workingCat.GetDLTEntry(dltType, dltEntry);
                            if (entry != null)
                            {
                                entry.SetIllustration(EIllustrationType.Large, imageReference);
                                entry.Save();
                            }
                        }
                    }
                    else
                    {
                        // Reached when OpenCatalogue returns null; the completion box below is
                        // still shown afterwards.
                        LegacyArray<string> importErrormessage = new LegacyArray<string>(0);
                        importErrormessage.AddItem(gkImportErrorMessage);
                        CustomDialogs.DisplayBox(system, kDialogHeader, CustomDialogs.gCustDlg_kOkText, importErrormessage,
                                                 CustomDialogs.gkAlertInfoImageName);
                    }
                }

                LegacyArray<string> completeMessage = new LegacyArray<string>(0);

                completeMessage.AddItem(gkExportCompleteMessage);

                CustomDialogs.DisplayBox(system, kDialogHeader, CustomDialogs.gCustDlg_kOkText, completeMessage,
                                         CustomDialogs.gkAlertInfoImageName);
            }

            return true;

        }
        /// <summary>
        /// Script entry point. It works only on the first selected catalogue: it creates a room
        /// file with that catalogue in the user temp folder, closes it and reopens it for editing,
        /// then chooses an export path. Returns true in every case, including when nothing is
        /// selected.
        /// </summary>
        [Main]
        public static bool Main(PPSystem ppSystem)
        {
            LegacyArray<int> catSelection = new LegacyArray<int>(0);
            catSelection = (LegacyArray<int>)ppSystem.GetCatalogueSelection();

            if (catSelection.Count() > 0)
            {
                LegacyArray<int> catID = new LegacyArray<int>(0);
                // LegacyArray indexing is 1-based, so this takes the first selected catalogue ID.
                catID.AddItem(catSelection[1]);

                FileSpec tempRoomSavePath = new FileSpec(kSystem.UserAppTempFolder);
                // Room file "TempRoom.rom" in the user temp folder; every run uses the same name.
                tempRoomSavePath.SetFileName("TempRoom", "rom");

                Room tempRoom = ppSystem.CreateNewRoomWithCatalogues(tempRoomSavePath.GetFullFileName(), catID);
                // Closed straight after creation and reopened for editing; all later calls use the
                // reopened room.
                ppSystem.CloseRoom(tempRoom);

                
                Room tempRoom3 = ppSystem.OpenRoomForEditing(tempRoomSavePath.GetFullFileName());

                // The warning box appears only in development builds.
                if (CF_DevelopmentVersion)
                {
                    tempRoom3.OK("Warning: This script is for internal testing only and is not for release");
                }

                // Builds the ExportLinks tab string from its ASCII code before any ExportLinks
                // dialogue runs.
                var charValue = (char)ExportLinks.gkTabCharAscii;
                ExportLinks.gkTabChar = charValue.ToString();

                CatRef mainRef = null;
                // mainRef, cat and baseCat must all be non-null; if any is missing, Main ends
                // without a message.
                mainRef = tempRoom3.GetMainCatRef();
                if (mainRef != null)
                {
                    Catalogue cat = null;
                    cat = mainRef.GetCat();
                    if (cat != null)
                    {
                        Catalogue baseCat = null;
                        baseCat = mainRef.GetBaseCat();
                        if (baseCat != null)
                        {
                            bool runCore = true;
                            // With gkExportLinks set, DisplayUnitDLTChoiceDialogue decides the
                            // path. True runs ExportDLTExport. False shows DisplayMainDialogue,
                            // and if that returns true the link info is exported. Core runs only
                            // when neither of those ran, or directly when gkExportLinks is false.
                            if (gkExportLinks)
                            {
                                bool chooseUnitTypes = ExportLinks.DisplayUnitDLTChoiceDialogue(tempRoom3);
                                if (chooseUnitTypes == false)
                                {
                                    bool choiceReturn = ExportLinks.DisplayMainDialogue(tempRoom3);
                                    if (choiceReturn == true)
                                    {
                                        ExportLinks.ExportLinkInfo(cat);
                                        runCore = false;
                                    }
                                }
                                else
                                {
                                    ExportDLTExport(cat, tempRoom3, baseCat, ppSystem);
                                    runCore = false;
                                }
                            }
                            if (runCore)
                            {
                                Core(cat, tempRoom3, baseCat);
                            }

                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a named perspective view for a catalogue unit. The unit's suggested dimensions,
        /// resolved through GetFinalDistance, define a box from the object's position to position
        /// plus size. GetPerspectivePreviewPosition turns that box, the lens angle, longitude,
        /// latitude and picture size into camera and focus points. Returns false when every size is
        /// zero, no system or preview position is found, the render index is out of range, or any
        /// view step fails.
        /// </summary>
        public static bool CreatePerspGraphView(Room room, RoomObj roomObject, Catalogue catalogue, Unit unit,
                                                string viewName, int renderId, double lensAngle, double longitude,
                                                double latitude, Distance width, Distance height, int brightness)
        {
            
            bool result = false;
            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);
            int baseCatId = GetMainCatDefaultIdSeries(room);

            ResolveSuggestedDims(unit, baseCatId, ref sizeX, ref sizeY, ref sizeZ, catalogue);

            // A unit whose three sizes are all zero gets no view and false is returned.
            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {
                PPSystem system = room.GetSystem();
                if (system != null)
                {
                    Distance pointX = roomObject.ObjectPos.X;
                    Distance pointY = roomObject.ObjectPos.Y;
                    Distance pointZ = roomObject.ObjectPos.Z;

                    Distance targetPointX = new Distance(pointX + sizeX);
                    Distance targetPointY = new Distance(pointY + sizeY);
                    Distance targetPointZ = new Distance(pointZ + sizeZ);

                    Distance resultX = new Distance(0);
                    Distance resultY = new Distance(0);
                    Distance resultZ = new Distance(0);

                    Distance focusResultX = new Distance(0);
                    Distance focusResultY = new Distance(0);
                    Distance focusResultZ = new Distance(0);

                    // The picture size arrives as Distance values built from pixel counts and is
                    // cast back to int, so a 60-pixel width reaches this call as 60.
                    if (system.GetPerspectivePreviewPosition(pointX, pointY, pointZ, targetPointX, targetPointY,
                                                             targetPointZ, lensAngle, longitude, latitude,
                                                             (int)width.DistanceValue, (int)height.DistanceValue,
                                                             ref resultX, ref resultY, ref resultZ, ref focusResultX,
                                                             ref focusResultY, ref focusResultZ))
                    {
                        // Turns the 1-based render menu position into an ERenderMode, so 1 to 7
                        // become 0 to 6. Any other value shows "Invalid Render selected", whatever
                        // CF_DevelopmentVersion is set to.
                        renderId--;
                        if (renderId >= 0 && renderId <= 6)
                        {
                            int clippingPlaneY = 0;
                            PerspectiveNamedViewSettings viewSettings = null;
                            // Settings are copied from the room's "*Perspective" view, renamed and
                            // given fixed values. Anything not set here keeps the value it had in
                            // that view.
                            viewSettings = room.GetPerspectiveNamedViewSettings("*Perspective");
                            if (viewSettings != null)
                            {

                                viewSettings.SetName(viewName);
                                viewSettings.SetRenderMode((ERenderMode)renderId);
                                viewSettings.SetShowUnknownLayers(true);
                                viewSettings.SetViewPos(resultX, resultY, resultZ);
                                viewSettings.SetFocusPos(focusResultX, focusResultY, focusResultZ);
                                // Fixed values: clip plane at 0, no background, lighting theme 0
                                // and no tracking, so every exported picture uses the same scene
                                // setup.
                                viewSettings.SetClipPlanePos(clippingPlaneY);
                                viewSettings.SetLensAngle(lensAngle);
                                viewSettings.SetBackgroundID(0);
                                viewSettings.SetBackgroundName(string.Empty);
                                viewSettings.SetLightingThemeID(0);
                                viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                                // Lighting is applied in a second step. After the add, the stored
                                // view is fetched by its new name, global lighting is switched off
                                // in favour of the chosen brightness, and the settings are written
                                // back. Only that final write decides the result.
                                if (room.AddPerspectiveNamedView(viewSettings))
                                {
                                    viewSettings = room.GetPerspectiveNamedViewSettings(viewName);
                                    if (viewSettings != null)
                                    {
                                        viewSettings.SetInheritGlobalLighting(false);
                                        viewSettings.SetSceneLightIntensity(brightness);
                                        result = room.SetPerspectiveNamedViewSettings(viewSettings);
                                    }
                                }
                            }
                            // The failure message appears only with CF_DevelopmentVersion;
                            // otherwise false is returned without a message.
                            if (CF_DevelopmentVersion && result == false)
                            {
                                room.OK("Error: Could not generate a new NamedView for object!");
                            }
                        }
                        else
                        {
                            room.OK("Invalid Render selected");
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same as CreatePerspGraphView, except that the box size comes from the room object's
        /// current sizes rather than the unit's suggested dimensions. ExportDLTExport needs this
        /// because it sets those sizes itself before calling.
        /// </summary>
        public static bool CreatePerspGraphViewForNonStandard(Room room, RoomObj roomObject, Catalogue catalogue,
                                                              string viewName, int renderId,
                                                              double lensAngle, double longitude, double latitude,
                                                              Distance width, Distance height, int brightness)
        {
            
            bool result = false;
            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);
            int baseCatId = GetMainCatDefaultIdSeries(room);
            roomObject.GetSizes(ref sizeX, ref sizeY, ref sizeZ);
            
            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {
                PPSystem system = room.GetSystem();
                if (system != null)
                {
                    Distance pointX = roomObject.ObjectPos.X;
                    Distance pointY = roomObject.ObjectPos.Y;
                    Distance pointZ = roomObject.ObjectPos.Z;

                    Distance targetPointX = new Distance(pointX + sizeX);
                    Distance targetPointY = new Distance(pointY + sizeY);
                    Distance targetPointZ = new Distance(pointZ + sizeZ);

                    Distance resultX = new Distance(0);
                    Distance resultY = new Distance(0);
                    Distance resultZ = new Distance(0);

                    Distance focusResultX = new Distance(0);
                    Distance focusResultY = new Distance(0);
                    Distance focusResultZ = new Distance(0);

                    if (system.GetPerspectivePreviewPosition(pointX, pointY, pointZ, targetPointX, targetPointY,
                                                             targetPointZ, lensAngle, longitude, latitude,
                                                             (int)width.DistanceValue, (int)height.DistanceValue,
                                                             ref resultX, ref resultY, ref resultZ, ref focusResultX,
                                                             ref focusResultY, ref focusResultZ))
                    {
                        renderId--;
                        if (renderId >= 0 && renderId <= 6)
                        {
                            int clippingPlaneY = 0;
                            PerspectiveNamedViewSettings viewSettings = null;
                            viewSettings = room.GetPerspectiveNamedViewSettings("*Perspective");
                            if (viewSettings != null)
                            {

                                viewSettings.SetName(viewName);
                                viewSettings.SetRenderMode((ERenderMode)renderId);
                                viewSettings.SetShowUnknownLayers(true);
                                viewSettings.SetViewPos(resultX, resultY, resultZ);
                                viewSettings.SetFocusPos(focusResultX, focusResultY, focusResultZ);
                                viewSettings.SetClipPlanePos(clippingPlaneY);
                                viewSettings.SetLensAngle(lensAngle);
                                viewSettings.SetBackgroundID(0);
                                viewSettings.SetBackgroundName(string.Empty);
                                viewSettings.SetLightingThemeID(0);
                                viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                                if (room.AddPerspectiveNamedView(viewSettings))
                                {
                                    viewSettings = room.GetPerspectiveNamedViewSettings(viewName);
                                    if (viewSettings != null)
                                    {
                                        viewSettings.SetInheritGlobalLighting(false);
                                        viewSettings.SetSceneLightIntensity(brightness);
                                        result = room.SetPerspectiveNamedViewSettings(viewSettings);
                                    }
                                }
                            }
                            if (CF_DevelopmentVersion && result==false)
                            {
                                room.OK("Error: Could not generate a new NamedView for object!");
                            }
                        }
                        else
                        {
                            room.OK("Invalid Render selected");
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Builds a top-down named view for a unit. The focus is the box centre, (sizeX/2, sizeY/2,
        /// sizeZ/2), measured from the origin rather than from the object's position. The camera
        /// sits straight above at the larger of halfX/tan(a/2)+sizeZ and halfY/tan(a/2)+sizeZ,
        /// times kResizeFactor. With tan(a/2)=0.5 and sizes 600, 400, 800: 300/0.5+800=1400 and
        /// 200/0.5+800=1200, so the camera Z is 1400*1.5=2100.
        /// </summary>
        public static bool CreatePlanGraphView(Room _object, RoomObj roomObject, Catalogue catalogue, Unit unit,
                                      string viewName, int renderId, double lensAngle,
                                      Distance width, Distance height, int brightness)
        {
            bool result = false;

            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);

            int baseCatId = GetMainCatDefaultIdSeries(_object);

            ResolveSuggestedDims(unit, baseCatId, ref sizeX, ref sizeY, ref sizeZ, catalogue);
            
            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {

                Distance pointX = new Distance(sizeX / 2);
                Distance pointY = new Distance(sizeY / 2);
                Distance pointZ = new Distance(sizeZ / 2);

                Distance widthCalc = new Distance(sizeX / 2);
                Distance depthCalc = new Distance(sizeY / 2);
                double calcVAngle = (lensAngle / 2);

                Distance vResult = new Distance((widthCalc / Tan(calcVAngle)) + sizeZ);
                Distance hResult = new Distance((depthCalc / Tan(calcVAngle)) + sizeZ);
                Distance resultMax = new Distance(vResult);
                // The larger distance is kept, so both the width and the depth fit within the lens
                // angle.
                if (hResult > resultMax)
                {
                    resultMax = hResult;
                }

                resultMax = resultMax * kResizeFactor;

                Distance cameraPointX = new Distance(pointX);
                Distance cameraPointY = new Distance(pointY);
                Distance cameraPointZ = new Distance(resultMax);

                renderId--;
                if (renderId >= 0 && renderId <= 6)
                {
                    int clippingPlaneY = 0;
                    PerspectiveNamedViewSettings viewSettings = null;
                    viewSettings = _object.GetPerspectiveNamedViewSettings("*Perspective");
                    if (viewSettings != null)
                    {

                        viewSettings.SetName(viewName);
                        viewSettings.SetRenderMode((ERenderMode)renderId);
                        viewSettings.SetShowUnknownLayers(true);
                        viewSettings.SetViewPos(cameraPointX, cameraPointY, cameraPointZ);
                        viewSettings.SetFocusPos(pointX, pointY, pointZ);
                        viewSettings.SetClipPlanePos(clippingPlaneY);
                        viewSettings.SetLensAngle(lensAngle);
                        viewSettings.SetBackgroundID(0);
                        viewSettings.SetBackgroundName(string.Empty);
                        viewSettings.SetLightingThemeID(0);
                        viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                        if (_object.AddPerspectiveNamedView(viewSettings))
                        {
                            viewSettings = _object.GetPerspectiveNamedViewSettings(viewName);
                            if (viewSettings != null)
                            {
                                viewSettings.SetInheritGlobalLighting(false);
                                viewSettings.SetSceneLightIntensity(brightness);
                                result = _object.SetPerspectiveNamedViewSettings(viewSettings);
                            }
                        }
                    }
                    if (CF_DevelopmentVersion && result == false)
                    {
                        _object.OK("Error: Could not generate a new NamedView for object!");
                    }
                }
                else
                {
                    _object.OK("Invalid Render selected");
                }
            }
            return result;
        }
        /// <summary>
        /// Plan view built as in CreatePlanGraphView, but with sizes taken from the room object.
        /// ExportDLTExport uses it for shallow objects and for the plan view type.
        /// </summary>
        public static bool CreatePlanGraphViewForNonStandard(Room _object, RoomObj roomObject, Catalogue catalogue,
                                                             string viewName, int renderId, double lensAngle,
                                                             Distance width, Distance height, int brightness)
        {
            bool result = false;

            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);
            int baseCatId = GetMainCatDefaultIdSeries(_object);
            roomObject.GetSizes(ref sizeX, ref sizeY, ref sizeZ);

            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {

                Distance pointX = new Distance(sizeX / 2);
                Distance pointY = new Distance(sizeY / 2);
                Distance pointZ = new Distance(sizeZ / 2);

                Distance widthCalc = new Distance(sizeX / 2);
                Distance depthCalc = new Distance(sizeY / 2);
                double calcVAngle = (lensAngle / 2);

                Distance vResult = new Distance((widthCalc / Tan(calcVAngle)) + sizeZ);
                Distance hResult = new Distance((depthCalc / Tan(calcVAngle)) + sizeZ);
                Distance resultMax = new Distance(vResult);
                if (hResult > resultMax)
                {
                    resultMax = hResult;
                }

                resultMax = resultMax * kResizeFactor;

                Distance cameraPointX = new Distance(pointX);
                Distance cameraPointY = new Distance(pointY);
                Distance cameraPointZ = new Distance(resultMax);

                renderId--;
                if (renderId >= 0 && renderId <= 6)
                {
                    int clippingPlaneY = 0;
                    PerspectiveNamedViewSettings viewSettings = null;
                    viewSettings = _object.GetPerspectiveNamedViewSettings("*Perspective");
                    if (viewSettings != null)
                    {

                        viewSettings.SetName(viewName);
                        viewSettings.SetRenderMode((ERenderMode)renderId);
                        viewSettings.SetShowUnknownLayers(true);
                        viewSettings.SetViewPos(cameraPointX, cameraPointY, cameraPointZ);
                        viewSettings.SetFocusPos(pointX, pointY, pointZ);
                        viewSettings.SetClipPlanePos(clippingPlaneY);
                        viewSettings.SetLensAngle(lensAngle);
                        viewSettings.SetBackgroundID(0);
                        viewSettings.SetBackgroundName(string.Empty);
                        viewSettings.SetLightingThemeID(0);
                        viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                        if (_object.AddPerspectiveNamedView(viewSettings))
                        {
                            viewSettings = _object.GetPerspectiveNamedViewSettings(viewName);
                            if (viewSettings != null)
                            {
                                viewSettings.SetInheritGlobalLighting(false);
                                viewSettings.SetSceneLightIntensity(brightness);
                                result = _object.SetPerspectiveNamedViewSettings(viewSettings);
                            }
                        }
                    }
                    if (CF_DevelopmentVersion && result == false)
                    {
                        _object.OK("Error: Could not generate a new NamedView for object!");
                    }
                }
                else
                {
                    _object.OK("Invalid Render selected");
                }
            }
            return result;
        }
        /// <summary>
        /// Front elevation for a unit. It keeps the centre focus, but the camera moves out along Y
        /// to the larger of halfX/tan(a/2)+sizeY and halfZ/tan(a/2)+sizeY, times kResizeFactor,
        /// with X and Z at the centre. With tan(a/2)=0.5 and sizes 600, 400, 800: 300/0.5+400=1000
        /// and 400/0.5+400=1200, so the camera Y is 1200*1.5=1800.
        /// </summary>
        public static bool CreateElevGraphView(Room _object, RoomObj roomObject, Catalogue catalogue, Unit unit,
                                      string viewName, int renderId, double lensAngle,
                                      Distance width, Distance height, int brightness)
        {
            bool result = false;

            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);

            int baseCatId = GetMainCatDefaultIdSeries(_object);

            ResolveSuggestedDims(unit, baseCatId, ref sizeX, ref sizeY, ref sizeZ, catalogue);

           
            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {

                Distance pointX = new Distance(sizeX / 2);
                Distance pointY = new Distance(sizeY / 2);
                Distance pointZ = new Distance(sizeZ / 2);

                Distance widthCalc = new Distance(sizeX / 2);
                Distance heightCalc = new Distance(sizeZ / 2);
                double calcVAngle = (lensAngle / 2);

                Distance vResult = new Distance((widthCalc / Tan(calcVAngle)) + sizeY);
                Distance hResult = new Distance((heightCalc / Tan(calcVAngle)) + sizeY);
                Distance resultMax = new Distance(vResult);
                if (hResult > resultMax)
                {
                    resultMax = hResult;
                }

                resultMax = resultMax * kResizeFactor;

                Distance cameraPointX = new Distance(pointX);
                Distance cameraPointY = new Distance(resultMax);
                Distance cameraPointZ = new Distance(pointZ);

                renderId--;
                if (renderId >= 0 && renderId <= 6)
                {
                    int clippingPlaneY = 0;
                    PerspectiveNamedViewSettings viewSettings = null;
                    viewSettings = _object.GetPerspectiveNamedViewSettings("*Perspective");
                    if (viewSettings != null)
                    {

                        viewSettings.SetName(viewName);
                        viewSettings.SetRenderMode((ERenderMode)renderId);
                        viewSettings.SetShowUnknownLayers(true);
                        viewSettings.SetViewPos(cameraPointX, cameraPointY, cameraPointZ);
                        viewSettings.SetFocusPos(pointX, pointY, pointZ);
                        viewSettings.SetClipPlanePos(clippingPlaneY);
                        viewSettings.SetLensAngle(lensAngle);
                        viewSettings.SetBackgroundID(0);
                        viewSettings.SetBackgroundName(string.Empty);
                        viewSettings.SetLightingThemeID(0);
                        viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                        if (_object.AddPerspectiveNamedView(viewSettings))
                        {
                            viewSettings = _object.GetPerspectiveNamedViewSettings(viewName);
                            if (viewSettings != null)
                            {
                                viewSettings.SetInheritGlobalLighting(false);
                                viewSettings.SetSceneLightIntensity(brightness);
                                result = _object.SetPerspectiveNamedViewSettings(viewSettings);
                            }
                        }
                    }
                    if (CF_DevelopmentVersion && result == false)
                    {
                        _object.OK("Error: Could not generate a new NamedView for object!");
                    }
                }
                else
                {
                    _object.OK("Invalid Render selected");
                }
            }
            return result;
        }
        /// <summary>
        /// Elevation view built as in CreateElevGraphView, with sizes taken from the room object.
        /// </summary>
        public static bool CreateElevGraphViewForNonStandard(Room _object, RoomObj roomObject, Catalogue catalogue,
                                                             string viewName, int renderId, double lensAngle,
                                                             Distance width, Distance height, int brightness)
        {
            bool result = false;

            Distance sizeX = new Distance(0.0);
            Distance sizeY = new Distance(0.0);
            Distance sizeZ = new Distance(0.0);
            int baseCatId = GetMainCatDefaultIdSeries(_object);
            roomObject.GetSizes(ref sizeX, ref sizeY, ref sizeZ);


            if (sizeX.DistanceValue != 0 || sizeY.DistanceValue != 0 || sizeZ.DistanceValue != 0)
            {

                Distance pointX = new Distance(sizeX / 2);
                Distance pointY = new Distance(sizeY / 2);
                Distance pointZ = new Distance(sizeZ / 2);

                Distance widthCalc = new Distance(sizeX / 2);
                Distance heightCalc = new Distance(sizeZ / 2);
                double calcVAngle = (lensAngle / 2);

                Distance vResult = new Distance((widthCalc / Tan(calcVAngle)) + sizeY);
                Distance hResult = new Distance((heightCalc / Tan(calcVAngle)) + sizeY);
                Distance resultMax = new Distance(vResult);
                if (hResult > resultMax)
                {
                    resultMax = hResult;
                }

                resultMax = resultMax * kResizeFactor;

                Distance cameraPointX = new Distance(pointX);
                Distance cameraPointY = new Distance(resultMax);
                Distance cameraPointZ = new Distance(pointZ);

                renderId--;
                if (renderId >= 0 && renderId <= 6)
                {
                    int clippingPlaneY = 0;
                    PerspectiveNamedViewSettings viewSettings = null;
                    viewSettings = _object.GetPerspectiveNamedViewSettings("*Perspective");
                    if (viewSettings != null)
                    {

                        viewSettings.SetName(viewName);
                        viewSettings.SetRenderMode((ERenderMode)renderId);
                        viewSettings.SetShowUnknownLayers(true);
                        viewSettings.SetViewPos(cameraPointX, cameraPointY, cameraPointZ);
                        viewSettings.SetFocusPos(pointX, pointY, pointZ);
                        viewSettings.SetClipPlanePos(clippingPlaneY);
                        viewSettings.SetLensAngle(lensAngle);
                        viewSettings.SetBackgroundID(0);
                        viewSettings.SetBackgroundName(string.Empty);
                        viewSettings.SetLightingThemeID(0);
                        viewSettings.SetTrackingMode(ETrackingMode.TrackingNone);

                        if (_object.AddPerspectiveNamedView(viewSettings))
                        {
                            viewSettings = _object.GetPerspectiveNamedViewSettings(viewName);
                            if (viewSettings != null)
                            {
                                viewSettings.SetInheritGlobalLighting(false);
                                viewSettings.SetSceneLightIntensity(brightness);
                                result = _object.SetPerspectiveNamedViewSettings(viewSettings);
                            }
                        }
                    }
                    if (CF_DevelopmentVersion && result == false)
                    {
                        _object.OK("Error: Could not generate a new NamedView for object!");
                    }
                }
                else
                {
                    _object.OK("Invalid Render selected");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the series ID of the room's default DLT block, or Constants.kcgDefaultSeriesID
        /// when the room has none. The result is used to resolve index-based dimensions.
        /// </summary>
        public static int GetMainCatDefaultIdSeries(Room _object)
        {
            int defaultIdSeries = Constants.kcgDefaultSeriesID;
            DLTBlock blockAsDLTBlock = null;
            blockAsDLTBlock = _object.GetDefaultDLTBlock();
            if (blockAsDLTBlock != null)
            {
                defaultIdSeries = blockAsDLTBlock.SeriesID;
            }
            return defaultIdSeries;
        }
        /// <summary>
        /// Fetches seven render names from kSystem in order 1 to 7. Position n in the menu becomes
        /// ERenderMode n-1 in the view builders, so this list must keep the same length as their 0
        /// to 6 range. The parameter is not read.
        /// </summary>
        public static LegacyArray<string> GetRenderSettings(FusionSystem _object)
        {
            LegacyArray<string> znContents = new LegacyArray<string>();
            znContents.AddItem(kSystem.GetUserString(21069, 640, 1));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 2));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 3));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 4));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 5));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 6));
            znContents.AddItem(kSystem.GetUserString(21069, 640, 7));
            return znContents;
        }
        /// <summary>
        /// Shows Core's settings dialog. It starts from ReadFromPrefList plus the separately stored
        /// primary, secondary, graphics and import-link values, then loops on ControlHit, updating
        /// enable states and prefs until an OK passes the import-path check or Cancel is pressed.
        /// On OK every value is copied into prefs and written to VARsettings. Returns true only in
        /// that case, and only if a BMP or JPG box is ticked. prefs is always assigned, even on
        /// Cancel.
        /// </summary>
        public static bool PreferenceDialog(Catalogue _object, Room room, PrefList VARsettings, out GCatDump.Preferences prefs)
        {
            bool exportAnyImages = false;

            prefs = GCatDump.Preferences.ReadFromPrefList(VARsettings);
            LegacyArray<string> primaryTypesFull = new LegacyArray<string>(GetPrimaryTypesFromArray(_object));

            LegacyArray<string> secondaryTypesFull = new LegacyArray<string>(0);

            int tempPrimTypeIndx = 1;
            int tempSecTypeIndex = 1;
            // The secondary list is built only when a primary position is stored. Without one it
            // stays empty until the user picks a primary type.
            if (VARsettings.CountPrefEntries(kCatDumpSection, kPrimaryEntry) > 0)
            {
                tempPrimTypeIndx = VARsettings.GetPrefInteger(kCatDumpSection, kPrimaryEntry, 1, 1);
                // Stored positions are 1-based indexes into primaryTypesFull, matching
                // GetNthPrimaryType.
                string primaryTypeChoice = primaryTypesFull[tempPrimTypeIndx];

                secondaryTypesFull = GetSecTypesOnPrimType(_object, primaryTypeChoice);
                if (VARsettings.CountPrefEntries(kCatDumpSection, kSecondaryEntry) > 0)
                {
                    tempSecTypeIndex = VARsettings.GetPrefInteger(kCatDumpSection, kSecondaryEntry, 1, 1);
                }
            }

            int primaryIndexVal = _object.GetNthPrimaryType(tempPrimTypeIndx);
            int secondaryIndexVal = _object.GetNthSecondaryType(tempSecTypeIndex, primaryIndexVal);

            bool showGraphicsVal = false;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kGraphicsEntry) > 0)
            {
                showGraphicsVal = VARsettings.GetPrefBoolean(kCatDumpSection, kGraphicsEntry, 1, 1);
            }

            //Import links options
            bool importLinksVal = false;
            string importFile = string.Empty;
            if (gkExportLinks)
            {
                if (VARsettings.CountPrefEntries(kCatDumpSection, kImportLinksEntry) > 0)
                {
                    importLinksVal = VARsettings.GetPrefBoolean(kCatDumpSection, kImportLinksEntry, 1, 1);
                }

                if (VARsettings.CountPrefEntries(kCatDumpSection, kImportLinksPathEntry) > 0)
                {
                    importFile = VARsettings.GetPrefString(kCatDumpSection, kImportLinksPathEntry, 1, 1);
                }
            }

            bool isEnabled = true;
            bool supressDefault = false;
            bool defaultNonSize = false;
            // The dialog is disposed when the using block ends, after the explicit Close.
            using (UserDialog GCatDump_dialog
                = room.GetSystem().CreateUserDialog(kDialogHeader))
            {
                // Layout: one row under the base dialog, holding a left spacer column, the main
                // column with every control, and a right spacer column.
                int GCatDump_row = GCatDump_dialog.AddRowToControlGroup(Constants.kuiBaseDialog,
                                                                        supressDefault, defaultNonSize);

                int GCatDump_spacerColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDump_row, isEnabled,
                                                                                    defaultNonSize);
                int GCatDump_column = GCatDump_dialog.AddColumnToControlGroup(GCatDump_row, isEnabled, defaultNonSize);
                int toSpacerColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDump_row, isEnabled, defaultNonSize);

                GCatDump_dialog.AddLabel(GCatDump_spacerColumn, supressDefault, kDlgSpacer);
                GCatDump_dialog.AddLabel(toSpacerColumn, supressDefault, kDlgSpacer);
                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);
                // 1st row of col 2
                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, kViewSettingsLabel);
                int viewSettingsRow = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int leftColumn = GCatDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                int rightColumn = GCatDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                GCatDump_dialog.AddLabel(rightColumn, supressDefault, kDlgSpacer);

                LegacyArray<string> viewTypeList = new LegacyArray<string>(0);
                viewTypeList.AddItem(kViewTypePlanLabel);
                viewTypeList.AddItem(kViewTypePersLabel);
                viewTypeList.AddItem(kViewTypeElevLabel);
                // The popup opens on the stored position; the labels are added in the order Plan,
                // Perspective, Elevation to match those positions.
                int viewSettingPop = GCatDump_dialog.AddPopUpMenu(leftColumn, supressDefault, kViewTypeLabel, viewTypeList, prefs.viewType);

                LegacyArray<string> renderSettings = new LegacyArray<string>(0);

                //Render Settings from user preferences
                renderSettings = GetRenderSettings(kSystem);
                int renderSettingsPop = GCatDump_dialog.AddPopUpMenu(leftColumn, supressDefault, kRenderSettingsLabel,
                                                                     renderSettings, prefs.renderSetting);
                int rightColumn2 = GCatDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                int lensAngleBox = GCatDump_dialog.AddFloatBox(rightColumn2, supressDefault, kFieldOfViewLabel,
                                                               prefs.fieldOfView);
                int brightnessBox = GCatDump_dialog.AddIntegerBox(rightColumn2, supressDefault, kBrightnessLabel,
                                                               prefs.brightness);
                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);


                int finalViewColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int longitudeRow = GCatDump_dialog.AddRowToControlGroup(finalViewColumn, supressDefault, defaultNonSize);
                int latitudeRow = GCatDump_dialog.AddRowToControlGroup(finalViewColumn, supressDefault, defaultNonSize);
                int longitudeBox = GCatDump_dialog.AddFloatBox(longitudeRow, supressDefault, kLongitudeLabel,
                                                               prefs.longitude);
                int latitudeBox = GCatDump_dialog.AddFloatBox(latitudeRow, supressDefault, kLatitudeLabel, prefs.latitude);

                // Longitude and latitude apply only to the perspective view, so they start
                // disabled for any other view type. The viewSettingPop handler keeps them in step
                // after that.
                if (kDefaultViewPopIndex != prefs.viewType)
                {
                    GCatDump_dialog.DisableControl(longitudeBox);
                    GCatDump_dialog.DisableControl(latitudeBox);
                }

                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);

                int filterOptionsColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDump_column, supressDefault,
                                                                                  defaultNonSize);
                GCatDump_dialog.AddLabel(filterOptionsColumn, supressDefault, kFilterOptionsLabel);

                int primaryTypePop = GCatDump_dialog.AddPopUpMenu(filterOptionsColumn, supressDefault, kPrimaryTypeLabel,
                                                           primaryTypesFull, tempPrimTypeIndx);
                int secondaryTypePop = GCatDump_dialog.AddPopUpMenu(filterOptionsColumn, supressDefault, kSecondaryTypeLabel,
                                                             secondaryTypesFull, tempSecTypeIndex);

                int showgraphicsCheckbox = GCatDump_dialog.AddCheckBox(filterOptionsColumn, supressDefault, kIncludeGrapLabel,
                                                                showGraphicsVal);

                //Import links optios
                int importLinksCheckbox = 0;
                int importPath = 0;
                int browseButton = 0;
                if (gkExportLinks)
                {
                    importLinksCheckbox = GCatDump_dialog.AddCheckBox(filterOptionsColumn, supressDefault, kImportLinksLabel,
                                                                      importLinksVal);
                    // The import path box, 43 characters wide, and its Browse button start
                    // disabled unless import links is ticked.
                    importPath = GCatDump_dialog.AddStringBox(GCatDump_column, supressDefault, kPathLabel, importFile, 43);
                    browseButton = GCatDump_dialog.AddPushButton(GCatDump_column, supressDefault, kBrowseLabel);
                    if (importLinksVal == false)
                    {
                        GCatDump_dialog.DisableControl(importPath);
                        GCatDump_dialog.DisableControl(browseButton);
                    }

                    GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);
                }

                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, kExportOption1Label);
                int exportsettings1row = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column1 = GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column2 = GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column3 = GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int exportsettings1spacerrow = GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);

                int bmpCheckbox1 = GCatDump_dialog.AddCheckBox(column1, supressDefault, kExportBitmapsLabel, prefs.exportBMP.Item1);
                int jpgCheckbox1 = GCatDump_dialog.AddCheckBox(column2, supressDefault, kExportJPGLabel, prefs.exportJPG.Item1);
                int jpgSlider1 = GCatDump_dialog.AddIntegerBox(column3, supressDefault, kExportQualityLabel, prefs.exportQuality.Item1);
                GCatDump_dialog.AddLabel(exportsettings1spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int exportPicture1XSize = GCatDump_dialog.AddIntegerBox(imageSizeRow, supressDefault, kPictureSizeLabel,
                                                                        prefs.exportPictureWidth.Item1);
                int exportPicture1YSize = GCatDump_dialog.AddIntegerBox(imageSizeRow, supressDefault, kByLabel,
                                                                        prefs.exportPictureHeight.Item1);

                string path1 = prefs.exportPath.Item1;
                int exportPath1 = GCatDump_dialog.AddStringBox(GCatDump_column, supressDefault, kPathLabel, path1, 43);
                int exportPath1BrowseButton = GCatDump_dialog.AddPushButton(GCatDump_column, supressDefault, kBrowseLabel);
                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);

                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, kExportOption2Label);
                int exportsettings2row = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column4 = GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column5 = GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column6 = GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int exportsettings2spacerrow = GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);

                int bmpCheckbox2 = GCatDump_dialog.AddCheckBox(column4, supressDefault, kExportBitmapsLabel, prefs.exportBMP.Item2);
                int jpgCheckbox2 = GCatDump_dialog.AddCheckBox(column5, supressDefault, kExportJPGLabel, prefs.exportJPG.Item2);
                int jpgSlider2 = GCatDump_dialog.AddIntegerBox(column6, supressDefault, kExportQualityLabel, prefs.exportQuality.Item2);
                GCatDump_dialog.AddLabel(exportsettings2spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow2 = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int exportPicture2XSize = GCatDump_dialog.AddIntegerBox(imageSizeRow2, supressDefault, kPictureSizeLabel,
                                                                        prefs.exportPictureWidth.Item2);
                int exportPicture2YSize = GCatDump_dialog.AddIntegerBox(imageSizeRow2, supressDefault, kByLabel,
                                                                        prefs.exportPictureHeight.Item2);

                string path2 = prefs.exportPath.Item2;
                int exportPath2 = GCatDump_dialog.AddStringBox(GCatDump_column, supressDefault, kPathLabel, path2, 43);
                int exportPath2BrowseButton = GCatDump_dialog.AddPushButton(GCatDump_column, supressDefault, kBrowseLabel);
                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);

                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, kExportOption3Label);
                int exportsettings3row = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column7 = GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column8 = GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column9 = GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int exportsettings3spacerrow = GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                GCatDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);

                int bmpCheckbox3 = GCatDump_dialog.AddCheckBox(column7, supressDefault, kExportBitmapsLabel, prefs.exportBMP.Item3);
                int jpgCheckbox3 = GCatDump_dialog.AddCheckBox(column8, supressDefault, kExportJPGLabel, prefs.exportJPG.Item3);
                int jpgSlider3 = GCatDump_dialog.AddIntegerBox(column9, supressDefault, kExportQualityLabel, prefs.exportQuality.Item3);
                GCatDump_dialog.AddLabel(exportsettings3spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow3 = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int exportPicture3XSize = GCatDump_dialog.AddIntegerBox(imageSizeRow3, supressDefault, kPictureSizeLabel,
                                                                        prefs.exportPictureWidth.Item3);
                int exportPicture3YSize = GCatDump_dialog.AddIntegerBox(imageSizeRow3, supressDefault, kByLabel,
                                                                        prefs.exportPictureHeight.Item3);

                string path3 = prefs.exportPath.Item3;
                int exportPath3 = GCatDump_dialog.AddStringBox(GCatDump_column, supressDefault, kPathLabel, path3, 43);
                int exportPath3BrowseButton = GCatDump_dialog.AddPushButton(GCatDump_column, supressDefault, kBrowseLabel);

                // Only option set 1 ties its size, path and quality controls to its checkboxes;
                // sets 2 and 3 stay enabled whatever their boxes show.
                if ((prefs.exportBMP.Item1 == false
                     & prefs.exportJPG.Item1 == false))
                {
                    GCatDump_dialog.DisableControl(exportPicture1XSize);
                    GCatDump_dialog.DisableControl(exportPicture1YSize);
                    GCatDump_dialog.DisableControl(exportPath1);
                }
                if (prefs.exportJPG.Item1 == false)
                {
                    GCatDump_dialog.DisableControl(jpgSlider1);
                }

                GCatDump_dialog.AddLabel(GCatDump_column, supressDefault, string.Empty);
                int OKCancelRow = GCatDump_dialog.AddRowToControlGroup(GCatDump_column, supressDefault, defaultNonSize);
                int OKButton = GCatDump_dialog.AddPushButton(OKCancelRow, supressDefault, kOkLabel);
                int CancelButton = GCatDump_dialog.AddPushButton(OKCancelRow, supressDefault, kCancelLabel);
                GCatDump_dialog.SetDefaultButton(OKButton);
                GCatDump_dialog.SetEscapeButton(CancelButton);
                GCatDump_dialog.Open();

                bool flag = true;
                bool importBoolFlag = false;

                // Each pass handles the one control the user activated. flag ends the loop on
                // Cancel or on an OK that passed the checks.
                while (flag == true)
                {
                    int doWhat = GCatDump_dialog.ControlHit();
                    // Set 1's path is read from its box here; sets 2 and 3 use the prefs values
                    // last stored by their box-change or Browse handlers. A missing folder is
                    // reported and replaced by the documents folder, and every path then gets a
                    // trailing separator.
                    if (doWhat == OKButton)
                    {
                        string exportText;
                        exportText = GCatDump_dialog.GetStringBoxValue(exportPath1);
                        prefs.exportPath.Item1 = exportText;
                        if (!Directory.Exists(prefs.exportPath.Item1))
                        {
                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText+newLine + kRevertDirectory + path1);
                            prefs.exportPath.Item1 = UserDocFolderFor(prefs.exportPath.Item1);
                        }
                        if (!Directory.Exists(prefs.exportPath.Item2))
                        {

                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText + newLine + kRevertDirectory + path1);
                            prefs.exportPath.Item2 = UserDocFolderFor(prefs.exportPath.Item2);
                        }
                        if (!Directory.Exists(prefs.exportPath.Item3))
                        {

                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText + newLine + kRevertDirectory + path1);
                            prefs.exportPath.Item3 = UserDocFolderFor(prefs.exportPath.Item3);
                        }
                        if (!prefs.exportPath.Item1.EndsWith(kBackSlashChar))
                        {
                            prefs.exportPath.Item1 += kBackSlashChar;
                        }
                        if (!prefs.exportPath.Item2.EndsWith(kBackSlashChar))
                        {
                            prefs.exportPath.Item2 += kBackSlashChar;
                        }
                        if (!prefs.exportPath.Item3.EndsWith(kBackSlashChar))
                        {
                            prefs.exportPath.Item3 += kBackSlashChar;
                        }
                        if (gkExportLinks)
                        {
                            importFile = GCatDump_dialog.GetStringBoxValue(importPath);
                            importBoolFlag = false;
                            // If import links is ticked with an empty path, an error is shown and
                            // importBoolFlag keeps the dialog open. All other values are still
                            // read below and written to VARsettings.
                            if ((GCatDump_dialog.GetCheckBoxPushed(importLinksCheckbox) == true)
                                && (importFile == string.Empty))
                            {
                                //Error has occured
                                ExportLinks.DisplayImportPathError(room);
                                importBoolFlag = true;
                            }
                            else
                            {
                                prefs.importFile = importFile;
                            }
                        }
                        // Every control is read again at OK, so earlier change handlers matter
                        // only for the three paths and the enable states.
                        prefs.viewType = GCatDump_dialog.GetPopUpMenuSelected(viewSettingPop);
                        prefs.renderSetting = GCatDump_dialog.GetPopUpMenuSelected(renderSettingsPop);
                        prefs.fieldOfView = GCatDump_dialog.GetFloatBoxValue(lensAngleBox);
                        prefs.brightness = GCatDump_dialog.GetIntegerBoxValue(brightnessBox);
                        prefs.longitude = GCatDump_dialog.GetFloatBoxValue(longitudeBox);
                        prefs.latitude = GCatDump_dialog.GetFloatBoxValue(latitudeBox);
                        int primIndx = GCatDump_dialog.GetPopUpMenuSelected(primaryTypePop);
                        // Menu positions become catalogue IDs for filtering. The positions
                        // themselves go to WriteToPrefList so the menus reopen on the same items.
                        prefs.primaryType = _object.GetNthPrimaryType(primIndx);
                        int secIndx = GCatDump_dialog.GetPopUpMenuSelected(secondaryTypePop);
                        // The secondary menu has one extra item at the front, inserted by
                        // GetSecTypesOnPrimType, so one is subtracted before asking the catalogue:
                        // menu item 3 gives the 2nd secondary type.
                        prefs.secondaryType = _object.GetNthSecondaryType(secIndx - 1, prefs.primaryType);
                        prefs.showGraphics = GCatDump_dialog.GetCheckBoxPushed(showgraphicsCheckbox);
                        if (gkExportLinks)
                        {
                            prefs.importLinks = GCatDump_dialog.GetCheckBoxPushed(importLinksCheckbox);
                        }
                        prefs.exportBMP.Item1 = GCatDump_dialog.GetCheckBoxPushed(bmpCheckbox1);
                        prefs.exportBMP.Item2 = GCatDump_dialog.GetCheckBoxPushed(bmpCheckbox2);
                        prefs.exportBMP.Item3 = GCatDump_dialog.GetCheckBoxPushed(bmpCheckbox3);
                        prefs.exportJPG.Item1 = GCatDump_dialog.GetCheckBoxPushed(jpgCheckbox1);
                        prefs.exportJPG.Item2 = GCatDump_dialog.GetCheckBoxPushed(jpgCheckbox2);
                        prefs.exportJPG.Item3 = GCatDump_dialog.GetCheckBoxPushed(jpgCheckbox3);
                        prefs.exportQuality.Item1 = GCatDump_dialog.GetIntegerBoxValue(jpgSlider1);
                        prefs.exportQuality.Item2 = GCatDump_dialog.GetIntegerBoxValue(jpgSlider2);
                        prefs.exportQuality.Item3 = GCatDump_dialog.GetIntegerBoxValue(jpgSlider3);
                        prefs.exportPictureWidth.Item1 = GCatDump_dialog.GetIntegerBoxValue(exportPicture1XSize);
                        prefs.exportPictureWidth.Item2 = GCatDump_dialog.GetIntegerBoxValue(exportPicture2XSize);
                        prefs.exportPictureWidth.Item3 = GCatDump_dialog.GetIntegerBoxValue(exportPicture3XSize);
                        prefs.exportPictureHeight.Item1 = GCatDump_dialog.GetIntegerBoxValue(exportPicture1YSize);
                        prefs.exportPictureHeight.Item2 = GCatDump_dialog.GetIntegerBoxValue(exportPicture2YSize);
                        prefs.exportPictureHeight.Item3 = GCatDump_dialog.GetIntegerBoxValue(exportPicture3YSize);
                        // Written to the in-memory list on every OK, including one that fails the
                        // import-path check; only Core saves it to disk.
                        prefs.WriteToPrefList(VARsettings, primIndx, secIndx, importFile);

                        if (importBoolFlag == false)
                        {
                            // With no format ticked the dialog still closes, but the method
                            // returns false, so Core neither saves the ini nor queues a job.
                            exportAnyImages = (prefs.exportBMP.Item1 || prefs.exportJPG.Item1 || prefs.exportBMP.Item2
                                || prefs.exportJPG.Item2 || prefs.exportBMP.Item3 || prefs.exportJPG.Item3);

                            flag = false;
                        }
                    }
                    else if (doWhat == CancelButton)
                    {
                        flag = false;
                    }
                    else if (doWhat == primaryTypePop)
                    {
                        // Changing the primary type rebuilds the secondary menu for that type and
                        // selects its first item.
                        int primTypeChoice = GCatDump_dialog.GetPopUpMenuSelected(primaryTypePop);
                        string primaryTypeChoice = primaryTypesFull[primTypeChoice];

                        LegacyArray<string> secondaryTypeNameChoice = new LegacyArray<string>(GetSecTypesOnPrimType(_object, primaryTypeChoice));
                        RealResetPopUpMenu(GCatDump_dialog, secondaryTypePop, secondaryTypeNameChoice, 1);
                    }
                    else if ((doWhat == bmpCheckbox1) || (doWhat == jpgCheckbox1))
                    {
                        // Set 1's size and path stay usable while either format is ticked; the
                        // quality box follows the JPG box alone.
                        if ((GCatDump_dialog.GetCheckBoxPushed(bmpCheckbox1) == true)
                            || (GCatDump_dialog.GetCheckBoxPushed(jpgCheckbox1) == true))
                        {
                            GCatDump_dialog.EnableControl(exportPicture1XSize);
                            GCatDump_dialog.EnableControl(exportPicture1YSize);
                            GCatDump_dialog.EnableControl(exportPath1);
                        }
                        else
                        {
                            GCatDump_dialog.DisableControl(exportPicture1XSize);
                            GCatDump_dialog.DisableControl(exportPicture1YSize);
                            GCatDump_dialog.DisableControl(exportPath1);
                        }

                        if (GCatDump_dialog.GetCheckBoxPushed(jpgCheckbox1) == true)
                        {
                            GCatDump_dialog.EnableControl(jpgSlider1);
                        }
                        else
                        {
                            GCatDump_dialog.DisableControl(jpgSlider1);
                        }
                    }
                    else if (doWhat == importLinksCheckbox)
                    {
                        if (GCatDump_dialog.GetCheckBoxPushed(importLinksCheckbox) == true)
                        {
                            GCatDump_dialog.EnableControl(importPath);
                            GCatDump_dialog.EnableControl(browseButton);
                        }
                        else
                        {
                            GCatDump_dialog.DisableControl(importPath);
                            GCatDump_dialog.DisableControl(browseButton);
                        }

                    }
                    else if (doWhat == exportPath1)
                    {
                        // Editing a path box stores the text at once and only warns if the folder
                        // is missing. The fallback to the documents folder happens at OK.
                        string path1Text = GCatDump_dialog.GetStringBoxValue(exportPath1);
                        prefs.exportPath.Item1 = path1Text;
                        if (!Directory.Exists(prefs.exportPath.Item1))
                        {
                            _object.OK(kInvalidDirectory + path1Text);
                        }
                    }
                    else if (doWhat == exportPath2)
                    {
                        string path2Text = GCatDump_dialog.GetStringBoxValue(exportPath2);
                        prefs.exportPath.Item2 = path2Text;
                        if (!Directory.Exists(prefs.exportPath.Item2))
                        {
                            _object.OK(kInvalidDirectory + path2Text);
                        }
                    }
                    else if (doWhat == exportPath3)
                    {
                        string path3Text = GCatDump_dialog.GetStringBoxValue(exportPath3);
                        prefs.exportPath.Item3 = path3Text;
                        if (!Directory.Exists(prefs.exportPath.Item3))
                        {
                            _object.OK(kInvalidDirectory + path3Text);
                        }
                    }
                    else if (doWhat == viewSettingPop)
                    {
                        // Keeps longitude and latitude enabled only while Perspective is chosen.
                        prefs.viewType = GCatDump_dialog.GetPopUpMenuSelected(viewSettingPop);
                        if (kDefaultViewPopIndex != prefs.viewType)
                        {
                            GCatDump_dialog.DisableControl(longitudeBox);
                            GCatDump_dialog.DisableControl(latitudeBox);
                        }
                        else
                        {
                            GCatDump_dialog.EnableControl(longitudeBox);
                            GCatDump_dialog.EnableControl(latitudeBox);
                        }
                    }
                    else if (doWhat == browseButton)
                    {
                        // Browse returns the chosen folder with a trailing separator, an empty
                        // string if the folder cannot be written, or the old text on cancel.
                        string fileChoice = BrowseForPath(GCatDump_dialog.GetStringBoxValue(importPath));
                        GCatDump_dialog.SetStringBoxValue(importPath, fileChoice);
                    }
                    else if (doWhat == exportPath1BrowseButton)
                    {
                        // Unlike the import Browse, the path Browse buttons also store the choice
                        // in prefs straight away.
                        string fileChoice = BrowseForPath(GCatDump_dialog.GetStringBoxValue(exportPath1));
                        GCatDump_dialog.SetStringBoxValue(exportPath1, fileChoice);
                        prefs.exportPath.Item1 = fileChoice;
                    }
                    else if (doWhat == exportPath2BrowseButton)
                    {
                        string fileChoice = BrowseForPath(GCatDump_dialog.GetStringBoxValue(exportPath2));
                        GCatDump_dialog.SetStringBoxValue(exportPath2, fileChoice);
                        prefs.exportPath.Item2 = fileChoice;
                    }

                    else if (doWhat == exportPath3BrowseButton)
                    {
                        string fileChoice = BrowseForPath(GCatDump_dialog.GetStringBoxValue(exportPath3));
                        GCatDump_dialog.SetStringBoxValue(exportPath3, fileChoice);
                        prefs.exportPath.Item3 = fileChoice;
                    }
                }
                GCatDump_dialog.Close();
            }
            return exportAnyImages;
        }
        /// <summary>
        /// Settings dialog for the DLT entry export. It reads the same ini keys as ReadFromPrefList
        /// into locals and builds a similar dialog, adding an import checkbox and a button that
        /// opens the entry list. On OK it copies the controls into the ref parameters and writes
        /// them all to VARsettings. Longitude, latitude and the three paths are filled before the
        /// dialog opens, so the caller sees them even after Cancel. Returns true only after an OK
        /// with at least one format ticked.
        /// </summary>
        public static bool PreferenceDLTExportDialog(Catalogue _object, Room room, ref PrefList VARsettings,
                                              ref int VARviewType, ref int VARrenderSetting, ref double VARfieldOfView,
                                              ref double VARlongitude, ref double VARlatitude, ref int VARprimaryType,
                                              ref int VARsecondaryType, ref bool VARshowGraphics,
                                              ref bool VARimportLinks, ref int VARexportPictureWidth1,
                                              ref int VARexportPictureHeight1, ref int VARexportPictureWidth2,
                                              ref int VARexportPictureHeight2, ref int VARexportPictureWidth3,
                                              ref int VARexportPictureHeight3, ref bool VARexportBMP1,
                                              ref bool VARexportJPG1, ref bool VARexportBMP2, ref bool VARexportJPG2,
                                              ref bool VARexportBMP3, ref bool VARexportJPG3, ref int VARexportQuality1,
                                              ref int VARexportQuality2, ref int VARexportQuality3,
                                              ref FileSpec VARexportPath1, ref FileSpec VARexportPath2,
                                              ref FileSpec VARexportPath3, ref FileSpec VARimportFile,
                                              ref LegacyArray<string> dlyTypeArray,
                                              ref LegacyArray<bool> dlyTypeSettingArray, ref bool VARimport,
                                              ref LegacyArray<string> dltTypeNameArray, ref LegacyArray<int> dltTypeIDArray,
                                              ref LegacyArray<int> dltTypeEntryIDArray,
                                              ref LegacyArray<bool> dlyTypeEntrySettingArray, ref int VARbrightness)
        {
            bool exportAnyImages = false;
            LegacyArray<string> primaryTypesFull = new LegacyArray<string>(GetPrimaryTypesFromArray(_object));

            LegacyArray<string> secondaryTypesFull = new LegacyArray<string>(0);

            // Local starting values for the popups; the matching ref parameters are assigned only
            // at OK, or for the view type also by its change handler.
            int viewType = kDefaultViewPopIndex;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kViewTypeEntry) > 0)
            {
                viewType = VARsettings.GetPrefInteger(kCatDumpSection, kViewTypeEntry, 1, 1);
            }

            int renderSetting = kDefaultRenderPopIndex;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kRenderSettingTypeEntry) > 0)
            {
                renderSetting = VARsettings.GetPrefInteger(kCatDumpSection, kRenderSettingTypeEntry, 1, 1);
            }

            double fieldOfView = kLensAngleDefault;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kFieldOfViewEntry) > 0)
            {
                fieldOfView = VARsettings.GetPrefAngle(kCatDumpSection, kFieldOfViewEntry, 1, 1);
            }

            int brightness = kBrightnessDefault;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBrightnessEntry) > 0)
            {
                brightness = VARsettings.GetPrefInteger(kCatDumpSection, kBrightnessEntry, 1, 1);
            }

            // Written straight to the ref parameters rather than to locals, so these values reach
            // the caller whether or not OK is pressed.
            VARlongitude = kDefaultLongitude;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kLongitudeEntry) > 0)
            {
                VARlongitude = VARsettings.GetPrefReal(kCatDumpSection, kLongitudeEntry, 1, 1);
            }

            VARlatitude = kDefaultLatitude;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kLatitudeEntry) > 0)
            {
                VARlatitude = VARsettings.GetPrefReal(kCatDumpSection, kLatitudeEntry, 1, 1);
            }

            int tempPrimTypeIndx = 1;
            int tempSecTypeIndex = 1;
            // The primary and secondary positions are read as in PreferenceDialog, but this dialog
            // has no type menus.
            if (VARsettings.CountPrefEntries(kCatDumpSection, kPrimaryEntry) > 0)
            {
                tempPrimTypeIndx = VARsettings.GetPrefInteger(kCatDumpSection, kPrimaryEntry, 1, 1);
                string primaryTypeChoice = primaryTypesFull[tempPrimTypeIndx];

                secondaryTypesFull = GetSecTypesOnPrimType(_object, primaryTypeChoice);
                if (VARsettings.CountPrefEntries(kCatDumpSection, kSecondaryEntry) > 0)
                {
                    tempSecTypeIndex = VARsettings.GetPrefInteger(kCatDumpSection, kSecondaryEntry, 1, 1);
                }
            }

            int primaryIndexVal = _object.GetNthPrimaryType(tempPrimTypeIndx);
            int secondaryIndexVal = _object.GetNthSecondaryType(tempSecTypeIndex, primaryIndexVal);

            bool showGraphicsVal = false;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kGraphicsEntry) > 0)
            {
                showGraphicsVal = VARsettings.GetPrefBoolean(kCatDumpSection, kGraphicsEntry, 1, 1);
            }

            //Import links options
            bool importLinksVal = false;
            string importFile = string.Empty;
            if (gkExportLinks)
            {
                if (VARsettings.CountPrefEntries(kCatDumpSection, kImportLinksEntry) > 0)
                {
                    importLinksVal = VARsettings.GetPrefBoolean(kCatDumpSection, kImportLinksEntry, 1, 1);
                }

                if (VARsettings.CountPrefEntries(kCatDumpSection, kImportLinksPathEntry) > 0)
                {
                    importFile = VARsettings.GetPrefString(kCatDumpSection, kImportLinksPathEntry, 1, 1);
                }
            }

            bool exportBMP1Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportBMPs1Entry) > 0)
            {
                exportBMP1Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportBMPs1Entry, 1, 1);
            }

            bool exportJPG1Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportJPGs1Entry) > 0)
            {
                exportJPG1Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportJPGs1Entry, 1, 1);
            }

            int jpgQuality1Val = kJPGQuality;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kJPEGQuality1Entry) > 0)
            {
                jpgQuality1Val = VARsettings.GetPrefInteger(kCatDumpSection, kJPEGQuality1Entry, 1, 1);
            }

            int exportPictureWidth1 = kDefaultPictureWidth1;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapWidth1Entry) > 0)
            {
                exportPictureWidth1 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapWidth1Entry, 1, 1);
            }

            int exportPictureHeight1 = kDefaultPictureHeight1;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapHeight1Entry) > 0)
            {
                exportPictureHeight1 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapHeight1Entry, 1, 1);
            }

            bool exportBMP2Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportBMPs2Entry) > 0)
            {
                exportBMP2Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportBMPs2Entry, 1, 1);
            }

            bool exportJPG2Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportJPGs2Entry) > 0)
            {
                exportJPG2Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportJPGs2Entry, 1, 1);
            }

            int jpgQuality2Val = kJPGQuality;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kJPEGQuality2Entry) > 0)
            {
                jpgQuality2Val = VARsettings.GetPrefInteger(kCatDumpSection, kJPEGQuality2Entry, 1, 1);
            }

            int exportPictureWidth2 = kDefaultPictureWidth2;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapWidth2Entry) > 0)
            {
                exportPictureWidth2 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapWidth2Entry, 1, 1);
            }

            int exportPictureHeight2 = kDefaultPictureHeight2;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapHeight2Entry) > 0)
            {
                exportPictureHeight2 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapHeight2Entry, 1, 1);
            }

            bool exportBMP3Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportBMPs3Entry) > 0)
            {
                exportBMP3Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportBMPs3Entry, 1, 1);
            }

            bool exportJPG3Val = true;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportJPGs3Entry) > 0)
            {
                exportJPG3Val = VARsettings.GetPrefBoolean(kCatDumpSection, kExportJPGs3Entry, 1, 1);
            }

            int jpgQuality3Val = kJPGQuality;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kJPEGQuality3Entry) > 0)
            {
                jpgQuality3Val = VARsettings.GetPrefInteger(kCatDumpSection, kJPEGQuality3Entry, 1, 1);
            }

            int exportPictureWidth3 = kDefaultPictureWidth3;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapWidth3Entry) > 0)
            {
                exportPictureWidth3 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapWidth3Entry, 1, 1);
            }

            int exportPictureHeight3 = kDefaultPictureHeight3;
            if (VARsettings.CountPrefEntries(kCatDumpSection, kBitmapHeight3Entry) > 0)
            {
                exportPictureHeight3 = VARsettings.GetPrefInteger(kCatDumpSection, kBitmapHeight3Entry, 1, 1);
            }

            // Paths come from the ini or default to the documents folder. No separator is added
            // here, because ExportDLTExport adds kBackSlashChar when it builds file names.
            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportPath1Entry) > 0)
            {
                VARexportPath1.SetFilePath(VARsettings.GetPrefString(kCatDumpSection, kExportPath1Entry, 1, 1));
            }
            else
            {
                SetDirUserDocFolder(VARexportPath1);
            }

            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportPath2Entry) > 0)
            {
                VARexportPath2.SetFilePath(VARsettings.GetPrefString(kCatDumpSection, kExportPath2Entry, 1, 1));
            }
            else
            {
                SetDirUserDocFolder(VARexportPath2);
            }

            if (VARsettings.CountPrefEntries(kCatDumpSection, kExportPath3Entry) > 0)
            {
                VARexportPath3.SetFilePath(VARsettings.GetPrefString(kCatDumpSection, kExportPath3Entry, 1, 1));
            }
            else
            {
                SetDirUserDocFolder(VARexportPath3);
            }

            bool isEnabled = true;
            bool supressDefault = false;
            bool nonSizeRow = true;
            bool defaultNonSize = false;
            using (UserDialog DLTDump_dialog
               = room.GetSystem().CreateUserDialog(kDialogHeader))
            {
                int parentDLTRow = DLTDump_dialog.AddRowToControlGroup(Constants.kuiBaseDialog,
                                                                        supressDefault, defaultNonSize);

                int parentDLTSpacer = DLTDump_dialog.AddColumnToControlGroup(parentDLTRow, isEnabled,
                                                                             defaultNonSize);
                int parentDLTMainColumn = DLTDump_dialog.AddColumnToControlGroup(parentDLTRow, isEnabled, defaultNonSize);
                int parentDLTInnerRight = DLTDump_dialog.AddColumnToControlGroup(parentDLTRow, isEnabled, defaultNonSize);

                DLTDump_dialog.AddLabel(parentDLTSpacer, supressDefault, kDlgSpacer);
                DLTDump_dialog.AddLabel(parentDLTInnerRight, supressDefault, kDlgSpacer);
                DLTDump_dialog.AddLabel(parentDLTInnerRight, supressDefault, kDlgSpacer);
                int DLTListButton = DLTDump_dialog.AddPushButton(parentDLTMainColumn, supressDefault, kDLTLISTButtonLabel);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);
                // 1st row of col 2
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, kViewSettingsLabel);
                int viewSettingsRow = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int leftColumn = DLTDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                int rightColumn = DLTDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                DLTDump_dialog.AddLabel(rightColumn, supressDefault, kDlgSpacer);

                LegacyArray<string> viewTypeList = new LegacyArray<string>(0);
                viewTypeList.AddItem(kViewTypePlanLabel);
                viewTypeList.AddItem(kViewTypePersLabel);
                viewTypeList.AddItem(kViewTypeElevLabel);
                int viewSettingPop = DLTDump_dialog.AddPopUpMenu(leftColumn, supressDefault, kViewTypeLabel, viewTypeList, viewType);

                LegacyArray<string> renderSettings = new LegacyArray<string>(0);

                //Render Settings from user preferences
                renderSettings = GetRenderSettings(kSystem);
                int renderSettingsPop = DLTDump_dialog.AddPopUpMenu(leftColumn, supressDefault, kRenderSettingsLabel,
                                                                     renderSettings, renderSetting);
                int rightColumn2 = DLTDump_dialog.AddColumnToControlGroup(viewSettingsRow, supressDefault, defaultNonSize);
                int lensAngleBox = DLTDump_dialog.AddFloatBox(rightColumn2, supressDefault, kFieldOfViewLabel,
                                                               fieldOfView);
                int brightnessBox = DLTDump_dialog.AddIntegerBox(rightColumn2, supressDefault, kBrightnessLabel,
                                                               brightness);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);
                DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, isEnabled, nonSizeRow);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);


                int finalViewColumn = DLTDump_dialog.AddColumnToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int longitudeRow = DLTDump_dialog.AddRowToControlGroup(finalViewColumn, supressDefault, defaultNonSize);
                int latitudeRow = DLTDump_dialog.AddRowToControlGroup(finalViewColumn, supressDefault, defaultNonSize);
                int longitudeBox = DLTDump_dialog.AddFloatBox(longitudeRow, supressDefault, kLongitudeLabel,
                                                               VARlongitude);
                int latitudeBox = DLTDump_dialog.AddFloatBox(latitudeRow, supressDefault, kLatitudeLabel, VARlatitude);

                if (kDefaultViewPopIndex != viewType)
                {
                    DLTDump_dialog.DisableControl(longitudeBox);
                    DLTDump_dialog.DisableControl(latitudeBox);
                }

                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);
                DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, isEnabled, nonSizeRow);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);

                // Bound to VARimport. When ticked, ExportDLTExport imports the pictures into the
                // catalogue after exporting them.
                int importLinksCheckbox = DLTDump_dialog.AddCheckBox(parentDLTMainColumn, supressDefault, "Import into the catalogue",
                                                                  VARimport);


                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);

                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, kExportOption1Label);
                int exportsettings1row = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column1 = DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column2 = DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int column3 = DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                int exportsettings1spacerrow = DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings1row, supressDefault, defaultNonSize);

                int bmpCheckbox1 = DLTDump_dialog.AddCheckBox(column1, supressDefault, kExportBitmapsLabel, exportBMP1Val);
                int jpgCheckbox1 = DLTDump_dialog.AddCheckBox(column2, supressDefault, kExportJPGLabel, exportJPG1Val);
                int jpgSlider1 = DLTDump_dialog.AddIntegerBox(column3, supressDefault, kExportQualityLabel, jpgQuality1Val);
                DLTDump_dialog.AddLabel(exportsettings1spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int exportPicture1XSize = DLTDump_dialog.AddIntegerBox(imageSizeRow, supressDefault, kPictureSizeLabel,
                                                                        exportPictureWidth1);
                int exportPicture1YSize = DLTDump_dialog.AddIntegerBox(imageSizeRow, supressDefault, kByLabel,
                                                                        exportPictureHeight1);

                string path1 = VARexportPath1.FilePath;
                int exportPath1 = DLTDump_dialog.AddStringBox(parentDLTMainColumn, supressDefault, kPathLabel, path1, 43);
                int exportPath1BrowseButton = DLTDump_dialog.AddPushButton(parentDLTMainColumn, supressDefault, kBrowseLabel);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);

                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, kExportOption2Label);
                int exportsettings2row = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column4 = DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column5 = DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int column6 = DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                int exportsettings2spacerrow = DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings2row, supressDefault, defaultNonSize);

                int bmpCheckbox2 = DLTDump_dialog.AddCheckBox(column4, supressDefault, kExportBitmapsLabel, exportBMP2Val);
                int jpgCheckbox2 = DLTDump_dialog.AddCheckBox(column5, supressDefault, kExportJPGLabel, exportJPG2Val);
                int jpgSlider2 = DLTDump_dialog.AddIntegerBox(column6, supressDefault, kExportQualityLabel, jpgQuality2Val);
                DLTDump_dialog.AddLabel(exportsettings2spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow2 = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int exportPicture2XSize = DLTDump_dialog.AddIntegerBox(imageSizeRow2, supressDefault, kPictureSizeLabel,
                                                                        exportPictureWidth2);
                int exportPicture2YSize = DLTDump_dialog.AddIntegerBox(imageSizeRow2, supressDefault, kByLabel,
                                                                        exportPictureHeight2);

                string path2 = VARexportPath2.FilePath;
                int exportPath2 = DLTDump_dialog.AddStringBox(parentDLTMainColumn, supressDefault, kPathLabel, path2, 43);
                int exportPath2BrowseButton = DLTDump_dialog.AddPushButton(parentDLTMainColumn, supressDefault, kBrowseLabel);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);

                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, kExportOption3Label);
                int exportsettings3row = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column7 = DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column8 = DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int column9 = DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                int exportsettings3spacerrow = DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);
                DLTDump_dialog.AddColumnToControlGroup(exportsettings3row, supressDefault, defaultNonSize);

                int bmpCheckbox3 = DLTDump_dialog.AddCheckBox(column7, supressDefault, kExportBitmapsLabel, exportBMP3Val);
                int jpgCheckbox3 = DLTDump_dialog.AddCheckBox(column8, supressDefault, kExportJPGLabel, exportJPG3Val);
                int jpgSlider3 = DLTDump_dialog.AddIntegerBox(column9, supressDefault, kExportQualityLabel, jpgQuality3Val);
                DLTDump_dialog.AddLabel(exportsettings3spacerrow, supressDefault, kDlgSpacer);

                int imageSizeRow3 = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int exportPicture3XSize = DLTDump_dialog.AddIntegerBox(imageSizeRow3, supressDefault, kPictureSizeLabel,
                                                                        exportPictureWidth3);
                int exportPicture3YSize = DLTDump_dialog.AddIntegerBox(imageSizeRow3, supressDefault, kByLabel,
                                                                        exportPictureHeight3);

                string path3 = VARexportPath3.FilePath;
                int exportPath3 = DLTDump_dialog.AddStringBox(parentDLTMainColumn, supressDefault, kPathLabel, path3, 43);
                int exportPath3BrowseButton = DLTDump_dialog.AddPushButton(parentDLTMainColumn, supressDefault, kBrowseLabel);

                if ((exportBMP1Val == false
                     & exportJPG1Val == false))
                {
                    DLTDump_dialog.DisableControl(exportPicture1XSize);
                    DLTDump_dialog.DisableControl(exportPicture1YSize);
                    DLTDump_dialog.DisableControl(exportPath1);
                }
                if (exportJPG1Val == false)
                {
                    DLTDump_dialog.DisableControl(jpgSlider1);
                }

                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);
                DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, isEnabled, nonSizeRow);
                DLTDump_dialog.AddLabel(parentDLTMainColumn, supressDefault, string.Empty);
                int OKCancelRow = DLTDump_dialog.AddRowToControlGroup(parentDLTMainColumn, supressDefault, defaultNonSize);
                int OKButton = DLTDump_dialog.AddPushButton(OKCancelRow, supressDefault, kOkLabel);
                int CancelButton = DLTDump_dialog.AddPushButton(OKCancelRow, supressDefault, kCancelLabel);
                DLTDump_dialog.SetDefaultButton(OKButton);
                DLTDump_dialog.SetEscapeButton(CancelButton);
                DLTDump_dialog.Open();

                bool flag = true;
                bool importBoolFlag = false;

                while (flag == true)
                {
                    int doWhat = DLTDump_dialog.ControlHit();
                    if (doWhat == OKButton)
                    {
                        string exportText;
                        // Set 1's path is read from its box here; sets 2 and 3 keep what their
                        // box-change or Browse handlers stored. Any missing folder falls back to
                        // the documents folder.
                        exportText = DLTDump_dialog.GetStringBoxValue(exportPath1);
                        VARexportPath1.SetFilePath(exportText);
                        if (!VARexportPath1.PathExists())
                        {
                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText + newLine + kRevertDirectory + path1);
                            SetDirUserDocFolder(VARexportPath1);
                        }
                        if (!VARexportPath2.PathExists())
                        {

                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText + newLine + kRevertDirectory + path1);
                            SetDirUserDocFolder(VARexportPath2);
                        }
                        if (!VARexportPath3.PathExists())
                        {

                            string newLine = string.Empty;
                            newLine = '\n'.ToString();
                            _object.OK(kInvalidDirectory + exportText + newLine + kRevertDirectory + path1);
                            SetDirUserDocFolder(VARexportPath3);
                        }

                        // Only OK assigns these ref parameters, apart from the view type, which
                        // its change handler also sets.
                        VARviewType = DLTDump_dialog.GetPopUpMenuSelected(viewSettingPop);
                        VARrenderSetting = DLTDump_dialog.GetPopUpMenuSelected(renderSettingsPop);
                        VARfieldOfView = DLTDump_dialog.GetFloatBoxValue(lensAngleBox);
                        VARbrightness = DLTDump_dialog.GetIntegerBoxValue(brightnessBox);
                        VARlongitude = DLTDump_dialog.GetFloatBoxValue(longitudeBox);
                        VARlatitude = DLTDump_dialog.GetFloatBoxValue(latitudeBox);
                        VARimport = DLTDump_dialog.GetCheckBoxPushed(importLinksCheckbox);

                        VARexportBMP1 = DLTDump_dialog.GetCheckBoxPushed(bmpCheckbox1);
                        VARexportJPG1 = DLTDump_dialog.GetCheckBoxPushed(jpgCheckbox1);
                        VARexportQuality1 = DLTDump_dialog.GetIntegerBoxValue(jpgSlider1);
                        VARexportBMP2 = DLTDump_dialog.GetCheckBoxPushed(bmpCheckbox2);
                        VARexportJPG2 = DLTDump_dialog.GetCheckBoxPushed(jpgCheckbox2);
                        VARexportQuality2 = DLTDump_dialog.GetIntegerBoxValue(jpgSlider2);
                        VARexportBMP3 = DLTDump_dialog.GetCheckBoxPushed(bmpCheckbox3);
                        VARexportJPG3 = DLTDump_dialog.GetCheckBoxPushed(jpgCheckbox3);
                        VARexportQuality3 = DLTDump_dialog.GetIntegerBoxValue(jpgSlider3);

                        VARexportPictureWidth1 = DLTDump_dialog.GetIntegerBoxValue(exportPicture1XSize);
                        VARexportPictureHeight1 = DLTDump_dialog.GetIntegerBoxValue(exportPicture1YSize);
                        VARexportPictureWidth2 = DLTDump_dialog.GetIntegerBoxValue(exportPicture2XSize);
                        VARexportPictureHeight2 = DLTDump_dialog.GetIntegerBoxValue(exportPicture2YSize);
                        VARexportPictureWidth3 = DLTDump_dialog.GetIntegerBoxValue(exportPicture3XSize);
                        VARexportPictureHeight3 = DLTDump_dialog.GetIntegerBoxValue(exportPicture3YSize);

                        VARsettings.SetPrefInteger(VARviewType, kCatDumpSection, kViewTypeEntry, 1, 1);
                        VARsettings.SetPrefInteger(VARrenderSetting, kCatDumpSection, kRenderSettingTypeEntry, 1, 1);
                        VARsettings.SetPrefAngle(VARfieldOfView, kCatDumpSection, kFieldOfViewEntry, 1, 1);
                        VARsettings.SetPrefInteger(VARbrightness, kCatDumpSection, kBrightnessEntry, 1, 1);
                        VARsettings.SetPrefReal(VARlongitude, kCatDumpSection, kLongitudeEntry, 1, 1);
                        VARsettings.SetPrefReal(VARlatitude, kCatDumpSection, kLatitudeEntry, 1, 1);
                        // showGraphics, importLinks and the import path have no controls in this
                        // dialog and are written back exactly as they were passed in.
                        VARsettings.SetPrefBoolean(VARshowGraphics, kCatDumpSection, kGraphicsEntry, 1, 1);
                        VARsettings.SetPrefBoolean(VARimportLinks, kCatDumpSection, kImportLinksEntry, 1, 1);
                        VARsettings.SetPrefString(importFile, kCatDumpSection, kImportLinksPathEntry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportBMP1, kCatDumpSection, kExportBMPs1Entry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportJPG1, kCatDumpSection, kExportJPGs1Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportQuality1, kCatDumpSection, kJPEGQuality1Entry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportBMP2, kCatDumpSection, kExportBMPs2Entry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportJPG2, kCatDumpSection, kExportJPGs2Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportQuality2, kCatDumpSection, kJPEGQuality2Entry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportBMP3, kCatDumpSection, kExportBMPs3Entry, 1, 1);
                        VARsettings.SetPrefBoolean(VARexportJPG3, kCatDumpSection, kExportJPGs3Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportQuality3, kCatDumpSection, kJPEGQuality3Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureWidth1, kCatDumpSection, kBitmapWidth1Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureHeight1, kCatDumpSection, kBitmapHeight1Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureWidth2, kCatDumpSection, kBitmapWidth2Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureHeight2, kCatDumpSection, kBitmapHeight2Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureWidth3, kCatDumpSection, kBitmapWidth3Entry, 1, 1);
                        VARsettings.SetPrefInteger(VARexportPictureHeight3, kCatDumpSection, kBitmapHeight3Entry, 1, 1);
                        // Stored without a trailing separator; the next run reads the path back as
                        // it is.
                        VARsettings.SetPrefString(VARexportPath1.FilePath, kCatDumpSection, kExportPath1Entry, 1, 1);
                        VARsettings.SetPrefString(VARexportPath2.FilePath, kCatDumpSection, kExportPath2Entry, 1, 1);
                        VARsettings.SetPrefString(VARexportPath3.FilePath, kCatDumpSection, kExportPath3Entry, 1, 1);


                        // Nothing in this method sets importBoolFlag, so OK always closes the
                        // dialog.
                        if (importBoolFlag == false)
                        {
                            exportAnyImages = (VARexportBMP1 || VARexportJPG1 || VARexportBMP2
                                || VARexportJPG2 || VARexportBMP3 || VARexportJPG3);

                            flag = false;
                        }
                    }
                    else if (doWhat == CancelButton)
                    {
                        flag = false;
                    }
                    else if (doWhat == DLTListButton)
                    {
                        // Opens the entry list. Its edits go straight into the arrays passed by
                        // reference and take effect when ExportDLTExport walks them.
                        DisplayDLTEntryListDialogue(room, _object,
                                                    ref dlyTypeArray,
                                                    ref dlyTypeSettingArray, ref dltTypeNameArray, ref dltTypeIDArray,
                                                    ref dltTypeEntryIDArray, ref dlyTypeEntrySettingArray);
                    }
                    else if ((doWhat == bmpCheckbox1) || (doWhat == jpgCheckbox1))
                    {
                        if ((DLTDump_dialog.GetCheckBoxPushed(bmpCheckbox1) == true)
                            || (DLTDump_dialog.GetCheckBoxPushed(jpgCheckbox1) == true))
                        {
                            DLTDump_dialog.EnableControl(exportPicture1XSize);
                            DLTDump_dialog.EnableControl(exportPicture1YSize);
                            DLTDump_dialog.EnableControl(exportPath1);
                        }
                        else
                        {
                            DLTDump_dialog.DisableControl(exportPicture1XSize);
                            DLTDump_dialog.DisableControl(exportPicture1YSize);
                            DLTDump_dialog.DisableControl(exportPath1);
                        }

                        if (DLTDump_dialog.GetCheckBoxPushed(jpgCheckbox1) == true)
                        {
                            DLTDump_dialog.EnableControl(jpgSlider1);
                        }
                        else
                        {
                            DLTDump_dialog.DisableControl(jpgSlider1);
                        }
                    }
                    else if (doWhat == exportPath1)
                    {
                        string path1Text = DLTDump_dialog.GetStringBoxValue(exportPath1);
                        VARexportPath1.SetFilePath(path1Text);
                        if (!VARexportPath1)
                        {
                            _object.OK(kInvalidDirectory + path1Text);
                        }
                    }
                    else if (doWhat == exportPath2)
                    {
                        string path1Text = DLTDump_dialog.GetStringBoxValue(exportPath2);
                        VARexportPath2.SetFilePath(path1Text);
                        if (!VARexportPath2)
                        {
                            _object.OK(kInvalidDirectory + path1Text);
                        }
                    }
                    else if (doWhat == exportPath3)
                    {
                        string path1Text = DLTDump_dialog.GetStringBoxValue(exportPath3);
                        VARexportPath3.SetFilePath(path1Text);
                        if (!VARexportPath3)
                        {
                            _object.OK(kInvalidDirectory + path1Text);
                        }
                    }
                    else if (doWhat == viewSettingPop)
                    {
                        // Longitude and latitude are enabled only while Perspective is chosen.
                        VARviewType = DLTDump_dialog.GetPopUpMenuSelected(viewSettingPop);
                        if (kDefaultViewPopIndex != VARviewType)
                        {
                            DLTDump_dialog.DisableControl(longitudeBox);
                            DLTDump_dialog.DisableControl(latitudeBox);
                        }
                        else
                        {
                            DLTDump_dialog.EnableControl(longitudeBox);
                            DLTDump_dialog.EnableControl(latitudeBox);
                        }
                    }
                    else if (doWhat == exportPath1BrowseButton)
                    {
                        // Set 1's Browse only updates the box, and the path is picked up from the
                        // box at OK. Sets 2 and 3 also store the choice at once.
                        string fileChoice = BrowseForPath(DLTDump_dialog.GetStringBoxValue(exportPath1));
                        DLTDump_dialog.SetStringBoxValue(exportPath1, fileChoice);
                    }
                    else if (doWhat == exportPath2BrowseButton)
                    {
                        string fileChoice = BrowseForPath(DLTDump_dialog.GetStringBoxValue(exportPath2));
                        DLTDump_dialog.SetStringBoxValue(exportPath2, fileChoice);
                        VARexportPath2.SetFilePath(fileChoice);
                    }

                    else if (doWhat == exportPath3BrowseButton)
                    {
                        string fileChoice = BrowseForPath(DLTDump_dialog.GetStringBoxValue(exportPath3));
                        DLTDump_dialog.SetStringBoxValue(exportPath3, fileChoice);
                        VARexportPath3.SetFilePath(fileChoice);
                    }
                }
                DLTDump_dialog.Close();
            }
            return exportAnyImages;
        }
        /// <summary>
        /// Lets the user tick DLT types. Given ExportDLTExport's argument order, dltTypeNameArray
        /// holds type descriptions, dlyTypeEntrySettingArray the per-type flags and dltTypeIDArray
        /// the type IDs. dltTypeEntryIDArray holds each entry's type ID and dlyTypeSettingArray
        /// each entry's export flag. On OK, each item's tick is stored as its type flag and copied
        /// to every entry of that type, so unticking type 12 turns off every entry whose type ID is
        /// 12. Cancel leaves all arrays unchanged.
        /// </summary>
        public static void DisplayDLTEntryListDialogue(Room _object, Catalogue cat,
                                                       ref LegacyArray<string> dlyTypeArray,
                                                       ref LegacyArray<bool> dlyTypeSettingArray,
                                                       ref LegacyArray<string> dltTypeNameArray,
                                                       ref LegacyArray<int> dltTypeIDArray,
                                                       ref LegacyArray<int> dltTypeEntryIDArray,
                                                       ref LegacyArray<bool> dlyTypeEntrySettingArray)
        {

            bool isEnabled = true;
            bool supressDefault = false;
            bool defaultNonSize = false;
            using (UserDialog GCatDump_dialog
                = _object.GetSystem().CreateUserDialog(kDLTEntryDialogHeader))
            {
                int GCatDumpDLT_row = GCatDump_dialog.AddRowToControlGroup(Constants.kuiBaseDialog,
                                                                           supressDefault, defaultNonSize);

                int GCatDumpDLT_spacerColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDumpDLT_row, isEnabled,
                                                                                       defaultNonSize);
                int GCatDumpDLT_column = GCatDump_dialog.AddColumnToControlGroup(GCatDumpDLT_row, isEnabled,
                                                                                 defaultNonSize);
                int GCatDumpDLT_toSpacerColumn = GCatDump_dialog.AddColumnToControlGroup(GCatDumpDLT_row, isEnabled,
                                                                                         defaultNonSize);

                GCatDump_dialog.AddLabel(GCatDumpDLT_spacerColumn, supressDefault, kDlgSpacer);
                GCatDump_dialog.AddLabel(GCatDumpDLT_toSpacerColumn, supressDefault, kDlgSpacer);
                GCatDump_dialog.AddLabel(GCatDumpDLT_toSpacerColumn, supressDefault, kDlgSpacer);

                GCatDump_dialog.AddLabel(GCatDumpDLT_column, supressDefault, kDlgSpacer);
                // A 510 by 600 checkbox list with one line per name in dltTypeNameArray, in array
                // order, so list position n matches array index n.
                int checkBoxList = GCatDump_dialog.AddCheckBoxList(GCatDumpDLT_column, supressDefault, 510, 600,
                                                                    dltTypeNameArray);
                GCatDump_dialog.AddLabel(GCatDumpDLT_column, supressDefault, kDlgSpacer);

                int GCatDumpDLT_buttonRow = GCatDump_dialog.AddRowToControlGroup(GCatDumpDLT_column, isEnabled,
                                                                                  defaultNonSize);

                int selectButton = GCatDump_dialog.AddPushButton(GCatDumpDLT_buttonRow, supressDefault, kSelectAllButtonLabel);
                int deselectButton = GCatDump_dialog.AddPushButton(GCatDumpDLT_buttonRow, supressDefault, kDeselectAllButtonLabel);
                GCatDump_dialog.AddLabel(GCatDumpDLT_buttonRow, supressDefault,
                                          "                                                                                                   ");
                int GCatDumpDLT_OKButton = GCatDump_dialog.AddPushButton(GCatDumpDLT_buttonRow, supressDefault, kOkLabel);
                int GCatDumpDLT_CancelButton = GCatDump_dialog.AddPushButton(GCatDumpDLT_buttonRow, supressDefault, kCancelLabel);

                GCatDump_dialog.Open();

                // Checks are set after Open, from the stored per-type flags, so the list reopens
                // as it was last confirmed.
                for (int c = dlyTypeEntrySettingArray.Count(), DLTWalker2 = 1; DLTWalker2 <= c; DLTWalker2++)
                {
                    bool currentBoolVal = dlyTypeEntrySettingArray[DLTWalker2];
                    GCatDump_dialog.SetChecked(checkBoxList, DLTWalker2, currentBoolVal);
                }

                bool flag = true;
                while (flag == true)
                {
                    int doWhat = GCatDump_dialog.ControlHit();
                    // Ticking an item changes nothing stored; the arrays are updated only when OK
                    // is pressed.
                    if (doWhat == checkBoxList)
                    {

                    }
                    else if (doWhat == selectButton)
                    {
                        // Select All and Deselect All change only the checks on screen; nothing is
                        // stored until OK.
                        for (int c = dltTypeNameArray.Count(), DLTWalker = 1; DLTWalker <= c; DLTWalker++)
                        {
                            GCatDump_dialog.SetChecked(checkBoxList, DLTWalker, true);
                        }
                    }
                    else if (doWhat == deselectButton)
                    {
                        for (int c = dltTypeNameArray.Count(), DLTWalker = 1; DLTWalker <= c; DLTWalker++)
                        {
                            GCatDump_dialog.SetChecked(checkBoxList, DLTWalker, false);
                        }
                    }
                    else if (doWhat == GCatDumpDLT_OKButton)
                    {
                        for (int c = dltTypeNameArray.Count(), DLTWalker = 1; DLTWalker <= c; DLTWalker++)
                        {
                            if (GCatDump_dialog.GetChecked(checkBoxList, DLTWalker))
                            {
                                dlyTypeEntrySettingArray[DLTWalker] = true;
                            }
                            else
                            {
                                dlyTypeEntrySettingArray[DLTWalker] = false;
                            }
                            // For each list item, every entry is scanned, and any entry whose type
                            // ID matches gets the item's tick as its export flag.
                            int indx = dltTypeIDArray[DLTWalker];
                            for (int d = dltTypeEntryIDArray.Count(), DLTWalker2 = 1; DLTWalker2 <= d; DLTWalker2++)
                            {
                                if (dltTypeEntryIDArray[DLTWalker2] == indx)
                                {
                                    if (GCatDump_dialog.GetChecked(checkBoxList, DLTWalker))
                                    {
                                        dlyTypeSettingArray[DLTWalker2] = true;
                                    }
                                    else
                                    {
                                        dlyTypeSettingArray[DLTWalker2] = false;
                                    }
                                }
                            }
                        }
                        flag = false;
                    }
                    else if (doWhat == GCatDumpDLT_CancelButton)
                    {
                        flag = false;
                    }
                }
            }
        }
        /// <summary>
        /// Descriptions in catalogue order, so position n in the menu matches GetNthPrimaryType(n).
        /// </summary>
        public static LegacyArray<string> GetPrimaryTypesFromArray(Catalogue _object)
        {
            int typesCount = _object.CountPrimaryTypes();
            LegacyArray<string> primaryTypeArray = new LegacyArray<string>(0);
            for (int c = 1; c <= typesCount; c++)
            {
                int tempType = _object.GetNthPrimaryType(c);
                string tempTypeString = _object.GetPrimaryTypeDescription(tempType);
                primaryTypeArray.AddItem(tempTypeString);
            }
            return primaryTypeArray;
        }
        /// <summary>
        /// Flattens the secondary descriptions of every primary type, ordered by primary type and
        /// then by secondary type.
        /// </summary>
        public static LegacyArray<string> GetSecondaryTypesFromArray(Catalogue _object)
        {
            LegacyArray<string> secondaryTypeArray = new LegacyArray<string>(0);
            int primaryTypes = _object.CountPrimaryTypes();
            int tempPrimaryTypeInt = 0;
            int tempSecondaryTypeInt = 0;

            for (tempPrimaryTypeInt = 1; tempPrimaryTypeInt <= primaryTypes; tempPrimaryTypeInt++)
            {
                int tempType = _object.GetNthPrimaryType(tempPrimaryTypeInt);

                int secondaryTypes = _object.CountSecondaryTypes(tempType);
                for (tempSecondaryTypeInt = 1; tempSecondaryTypeInt <= secondaryTypes; tempSecondaryTypeInt++)
                {
                    int tempSecondaryType = _object.GetNthSecondaryType(tempSecondaryTypeInt, tempType);
                    string tempSecondaryTypeString = _object.GetSecondaryTypeDescription(tempType, tempSecondaryType);

                    secondaryTypeArray.AddItem(tempSecondaryTypeString);
                }
            }
            return secondaryTypeArray;
        }
        /// <summary>
        /// Returns the secondary descriptions of the primary type whose description equals the
        /// given name; two primary types with the same description contribute both sets. The
        /// description of primary type 0 is inserted at position 1, which is why PreferenceDialog
        /// subtracts one from the selected position. With no match the list holds only that
        /// inserted item.
        /// </summary>
        public static LegacyArray<string> GetSecTypesOnPrimType(Catalogue _object, string primaryTypeName)
        {
            LegacyArray<string> secondaryTypeArray = new LegacyArray<string>(0);
            int primaryTypes = _object.CountPrimaryTypes();
            int tempPrimaryTypeInt = 0;
            int tempSecondaryTypeInt = 0;

            for (tempPrimaryTypeInt = 1; tempPrimaryTypeInt <= primaryTypes; tempPrimaryTypeInt++)
            {
                int tempType = _object.GetNthPrimaryType(tempPrimaryTypeInt);

                string tempPrimaryTypeString = _object.GetPrimaryTypeDescription(tempType);
                int secondaryTypes = _object.CountSecondaryTypes(tempType);
                for (tempSecondaryTypeInt = 1; tempSecondaryTypeInt <= secondaryTypes; tempSecondaryTypeInt++)
                {
                    int tempSecondaryType = _object.GetNthSecondaryType(tempSecondaryTypeInt, tempType);
                    string tempSecondaryTypeString = _object.GetSecondaryTypeDescription(tempType, tempSecondaryType);
                    if (primaryTypeName == tempPrimaryTypeString)
                    {
                        secondaryTypeArray.AddItem(tempSecondaryTypeString);
                    }
                }
            }
            secondaryTypeArray.InsertItem(_object.GetPrimaryTypeDescription(0), 1);
            return secondaryTypeArray;
        }
        /// <summary>
        /// Fills the three ref sizes with the unit's suggested dimensions, each resolved by
        /// GetFinalDistance. Always returns false, so callers read only the refs.
        /// </summary>
        public static bool ResolveSuggestedDims(Unit _object, int defaultIdSeries, ref Distance VARdimX,
                                         ref Distance VARdimY, ref Distance VARdimZ, Catalogue catalogue)
        {
            Distance dimX = new Distance(0);
            Distance dimY = new Distance(0);
            Distance dimZ = new Distance(0);
            _object.GetSuggestedDims(defaultIdSeries, ref dimX, ref dimY, ref dimZ);

            VARdimX = GetFinalDistance(dimX, catalogue, defaultIdSeries);
            VARdimY = GetFinalDistance(dimY, catalogue, defaultIdSeries);
            VARdimZ = GetFinalDistance(dimZ, catalogue, defaultIdSeries);

            return false;
        }
        /// <summary>
        /// A distance in Index units holds a parameter ID: a value of 42 gives
        /// catalogue.GetResolvedParameter(42, series). A distance in Null units becomes 0, and any
        /// other distance is returned as the same instance.
        /// </summary>
        public static Distance GetFinalDistance(Distance _object, Catalogue catalogue, int defaultIdSeries)
        {
            Distance resultDistance = new Distance(0);
            if (_object.DistanceUnits == Distance.EUnit.Index)
            {
                Distance newDists = _object.GetDistanceAs(Distance.EUnit.Index);
                int paramID = Convert.ToInt32(newDists.DistanceValue);
                resultDistance = catalogue.GetResolvedParameter(paramID, defaultIdSeries);
            }
            else if (_object.DistanceUnits == Distance.EUnit.Null)
            {
                resultDistance = new Distance(0);
            }
            else
            {
                resultDistance = _object;
            }
            return resultDistance;
        }
        /// <summary>
        /// Graphic items pass only when wantGraphicItems is true; other units always pass that
        /// test. A primaryType of kAllTypes (0) switches off the type test. Otherwise the primary
        /// type must be equal, and the secondary type must be either 0 or equal. For example,
        /// primary 3 with secondary 0 keeps every non-graphic unit of primary type 3.
        /// </summary>
        public static bool FilterMatch(Unit _object, bool wantGraphicItems, int primaryType, int secondaryType)
        {
            // The non-short-circuit & on bools evaluates both sides but gives the same result as
            // &&.
            bool pass = (_object.IsGraphicItem & wantGraphicItems) || (!(_object.IsGraphicItem));
            bool passType;
            if (kAllTypes != primaryType)
            {
                bool primaryMatch = (_object.PrimaryType == primaryType);
                bool secondaryMatch = ((kAllTypes == secondaryType) || _object.SecondaryType == secondaryType);
                bool typeMatch = (primaryMatch & secondaryMatch);
                passType = pass & typeMatch;
            }
            else
            {
                passType = pass;
            }
            return passType;
        }
        /// <summary>
        /// Tangent built from the Sin and Cos extension methods on double, so the angle unit is
        /// whatever those methods use. As Cos nears zero, the result grows without bound.
        /// </summary>
        public static double Tan(double _object)
        {
            double result = (_object.Sin() / _object.Cos());
            return result;
        }
        /// <summary>
        /// Resets the menu first to two blank items with the second selected, then to the real
        /// texts with the requested selection. Always returns false.
        /// </summary>
        public static bool RealResetPopUpMenu(UserDialog _object, int controlID, LegacyArray<string> menuTexts, int selected)
        {
            LegacyArray<string> znTempTexts = new LegacyArray<string>(0);
            znTempTexts.AddItem(string.Empty);
            znTempTexts.AddItem(string.Empty);
            _object.ResetPopUpMenu(controlID, znTempTexts, 2);
            _object.ResetPopUpMenu(controlID, menuTexts, selected);

            return false;
        }
        /// <summary>
        /// Builds a file-safe name one character at a time. Each reserved character becomes its
        /// replacement string, spaces are dropped and everything else is copied. The space is
        /// listed with an empty replacement, so it falls through to the else-if and is skipped. On
        /// Windows, "A B/C" gives "AB#2C", and "A\B" gives "A #1 B", because those spaces come from
        /// the replacement, not from the input.
        /// </summary>
        public static string ReplaceInvalidFileCharsAndSpaces(string _object)
        {
            string output = string.Empty;
            LegacyArray<string> charsToReplace = new LegacyArray<string>(0);
            charsToReplace.AddItem(" ");
            charsToReplace.AddItem(kBackSlashChar);
            charsToReplace.AddItem(kForwardSlashChar);
            charsToReplace.AddItem(kColonChar);
            charsToReplace.AddItem(kAsterixChar);
            charsToReplace.AddItem(kQuestionMarkChar);
            charsToReplace.AddItem(kSpeechMarkChar);
            charsToReplace.AddItem(kLessThanChar);
            charsToReplace.AddItem(kGreaterThanChar);
            charsToReplace.AddItem(kPipeChar);

            LegacyArray<string> charsReplacements = new LegacyArray<string>(0);
            charsReplacements.AddItem(string.Empty);
            charsReplacements.AddItem(kBackSlashReplaceChars);
            charsReplacements.AddItem(kForwardSlashReplaceChars);
            charsReplacements.AddItem(kColonReplaceChars);
            charsReplacements.AddItem(kAsterixReplaceChars);
            charsReplacements.AddItem(kQuestionMarkReplaceChars);
            charsReplacements.AddItem(kSpeechMarkReplaceChars);
            charsReplacements.AddItem(kLessThanReplaceChars);
            charsReplacements.AddItem(kGreaterThanReplaceChars);
            charsReplacements.AddItem(kPipeReplaceChars);

            // StringLength and MidString count from 1, so letterWalker runs from 1 to the length.
            for (int c = _object.StringLength(), letterWalker = 1; letterWalker <= c; letterWalker++)
            {
                string testChar = _object.MidString(letterWalker, 1);
                string charReplacement = string.Empty;

                // There is no break, so if a character matched several entries the last one would
                // win; all listed characters are distinct.
                for (int d = charsToReplace.Count(), charWalker = 1; charWalker <= d; charWalker++)
                {
                    if (testChar == charsToReplace[charWalker])
                    {
                        charReplacement = charsReplacements[charWalker];
                    }
                }
                // spaces
                if (charReplacement != string.Empty)
                {
                    output += charReplacement;
                }
                else if (testChar != " ")
                {
                    output += testChar;
                }
            }
            return output;
        }
        /// <summary>
        /// Same mapping without the space rule, so spaces are kept: "A B/C" gives "A B#2C".
        /// </summary>
        public static string ReplaceInvalidFileChars(string _object)
        {
            string output = string.Empty;
            LegacyArray<string> charsToReplace = new LegacyArray<string>(0);
            charsToReplace.AddItem(kBackSlashChar);
            charsToReplace.AddItem(kForwardSlashChar);
            charsToReplace.AddItem(kColonChar);
            charsToReplace.AddItem(kAsterixChar);
            charsToReplace.AddItem(kQuestionMarkChar);
            charsToReplace.AddItem(kSpeechMarkChar);
            charsToReplace.AddItem(kLessThanChar);
            charsToReplace.AddItem(kGreaterThanChar);
            charsToReplace.AddItem(kPipeChar);

            LegacyArray<string> charsReplacements = new LegacyArray<string>(0);
            charsReplacements.AddItem(kBackSlashReplaceChars);
            charsReplacements.AddItem(kForwardSlashReplaceChars);
            charsReplacements.AddItem(kColonReplaceChars);
            charsReplacements.AddItem(kAsterixReplaceChars);
            charsReplacements.AddItem(kQuestionMarkReplaceChars);
            charsReplacements.AddItem(kSpeechMarkReplaceChars);
            charsReplacements.AddItem(kLessThanReplaceChars);
            charsReplacements.AddItem(kGreaterThanReplaceChars);
            charsReplacements.AddItem(kPipeReplaceChars);

            for (int c = _object.StringLength(), letterWalker = 1; letterWalker <= c; letterWalker++)
            {
                string testChar = _object.MidString(letterWalker, 1);
                string charReplacement = string.Empty;

                for (int d = charsToReplace.Count(), charWalker = 1; charWalker <= d; charWalker++)
                {
                    if (testChar == charsToReplace[charWalker])
                    {
                        charReplacement = charsReplacements[charWalker];
                    }
                }

                if (charReplacement != string.Empty)
                {
                    output += charReplacement;
                }
                else
                {
                    output += testChar;
                }
            }
            return output;
        }
        /// <summary>
        /// True when the object's Z size is at most kDefaultPlanThreshold; ExportDLTExport then
        /// uses the plan builder.
        /// </summary>
        public static bool DepthSmallerThanThreshold(RoomObj _object)
        {
            bool result = false;
            if (_object.Sizes.Z <= kDefaultPlanThreshold)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Picks a folder through the save-file prompt, using a throw-away "tempfile.txt". On OK it
        /// creates that file to check the folder can be written to, returns the folder with a
        /// trailing separator and deletes the file. If the file cannot be created, it shows an
        /// error and returns an empty string. On cancel the input comes back unchanged. An empty
        /// input starts the prompt in the user documents folder.
        /// </summary>
        public static string BrowseForPath(string _object)
        {
            string output = string.Empty;

            FileSpec newFileSpec = new FileSpec("tempfile.txt".ToString());

            if (_object == string.Empty)
            {
                ExportLinks.SetFileSpecUserDocFolder(newFileSpec);
            }
            else
            {
                newFileSpec.SetFilePath(_object);
            }

            // The prompt updates newFileSpec with the user's choice, and its folder is what the
            // rest of the method uses.
            int pathAccessKey = newFileSpec.SaveFilePrompt(kBrowserDlfTitle);

            if (pathAccessKey == Constants.kOk)
            {
                LegacyFile newFile = new LegacyFile();
                bool flag = newFile.NewFile(newFileSpec.ToString());
                if (flag == true)
                {
                    output = newFileSpec.FilePath;
                    output += kBackSlashChar;
                    newFile.CloseFile();
                }
                else
                {
                    _object.OK("Error creating files in this folder, please check your permissions");
                }
                // The probe file is removed whether or not its creation reported success, as long
                // as it exists.
                if (newFileSpec.FileExists())
                {
                    newFileSpec.Remove();
                }
            }
            else
            {
                output = _object;
            }
            return output;
        }
        // The folder SetDirUserDocFolder gives the path (the user's documents folder).
        public static string UserDocFolderFor(string path)
        {
            // Relies on the implicit conversion from string to FileSpec. If the documents folder
            // cannot be found, the spec is left alone and the path comes back as it went in.
            FileSpec fileSpec = path;
            SetDirUserDocFolder(fileSpec);
            return fileSpec.FilePath;
        }
        /// <summary>
        /// Asks kSystem for the documents folder and writes it into the given spec only if a
        /// non-empty path came back. Returns whether it changed the spec.
        /// </summary>
        public static bool SetDirUserDocFolder(FileSpec _object)
        {
            bool result = false;
            string tempString = string.Empty;
            ((FileSpec)kSystem.UserDocumentsFolder).GetDetails(string.Empty, string.Empty, ref tempString);

            if (tempString != string.Empty)
            {
                _object.SetFilePath(tempString);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Payload of one background job: a batch of unit names together with the full Preferences,
        /// serialized as one JSON string.
        /// </summary>
        [Serializable]
        public struct BackgroundSettings
        {
            public List<string> Units;
            public Preferences Prefs;
        }
        /// <summary>
        /// Key for the alias maps in ExportDLTExport. It has no Equals or GetHashCode override, so
        /// dictionaries compare instances by reference.
        /// </summary>
        private class DLTID
        {
            public int DLTType { get; set; }
            public int DLTEntry { get; set; }
        }
    }
}
