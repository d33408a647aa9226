// Host stand-in (Fusion's native engine): opaque placeholders for the engine's C++ types that 005's managed code
// only ever handles by pointer, and the engine's enums. Not the real engine: nothing here has a layout or values
// beyond what 005's managed code names.
#pragma warning disable 436

internal struct BlockBuffer { }
internal struct ByteBuffer { }
internal struct CacScriptAutoFeatures { }
internal struct CcaxCompareCats { }
internal struct CcgAutoFeatureUnit { }
internal struct CcgAutoplanTheme { }
internal struct CcgAutoplanThemeManager { }
internal struct CcgBlockClearingSystem { }
internal struct CcgBlockGroupTitleManagerMain { }
internal struct CcgBlockPreRequisites { }
internal struct CcgCatalogueFuncBlock { }
internal struct CcgCatalogueObjectCreator { }
internal struct CcgColourType { }
internal struct CcgColourTypeEntryID { }
internal struct CcgDLTTypeEntryID { }
internal struct CcgDrawProvider { }
internal struct CcgDrawingGroup { }
internal struct CcgExchangeMarkTitleManagerMain { }
internal struct CcgFMFFactor { }
internal struct CcgFMFFactorCollection { }
internal struct CcgFMFFactorSet { }
internal struct CcgFMFPointsFactor { }
internal struct CcgFMFTradeRetailFactor { }
internal struct CcgFactorGroupTitleManagerMain { }
internal struct CcgFileLibrary { }
internal struct CcgHeightCat { }
internal struct CcgImageManager { }
internal struct CcgInstance { }
internal struct CcgPriceTableStageType { }
internal struct CcgSSAutoFeaturesManager { }
internal struct CcgSSBalanceGroupPrice { }
internal struct CcgSSBasicTradeRetailPrice { }
public struct CcgSSCatalogue { }
internal struct CcgSSCursorMove { }
internal struct CcgSSDLTColourList { }
internal struct CcgSSDLTEntry { }
internal struct CcgSSDrawing { }
internal struct CcgSSEnhancedPreviewList { }
internal struct CcgSSImageField { }
internal struct CcgSSLLBase { }
internal struct CcgSSLLBlock { }
internal struct CcgSSLLBlockCategory { }
internal struct CcgSSLLByType { }
internal struct CcgSSLLComponent { }
internal struct CcgSSLLSidePanel { }
internal struct CcgSSLLUnitName { }
internal struct CcgSSLightingInfo { }
internal struct CcgSSListOfUnits { }
internal struct CcgSSPanormaicBackgroundManager { }
internal struct CcgSSPanormaicImage { }
internal struct CcgSSParam { }
internal struct CcgSSPointsList { }
internal struct CcgSSPriceTableList { }
internal struct CcgSSSurface { }
internal struct CcgSSTable { }
internal struct CcgSSTextureSpaceInfo { }
internal struct CcgSSTileCombination { }
internal struct CcgSSTileCombinationManager { }
internal struct CcgSSTileInfo { }
internal struct CcgSSUnit { }
internal struct CcgSSUnitDLTEntryInfo { }
internal struct CcgSeriesManager { }
internal struct CcgShader { }
internal struct CcgUnitDLTTypeInfo { }
internal struct CcgUnitParameter { }
internal struct CcgUnitParameterMap { }
internal struct CffBlockInfoManager { }
internal struct CffClashRecord { }
internal struct CffConnectCustomerSSOb { }
internal struct CffConnectDatabaseSSOb { }
internal struct CffCustomAction { }
internal struct CffCustomMenuAction { }
internal struct CffEventCustomAction { }
internal struct CffEventCustomActionEntry { }
internal struct CffEventCustomMenuActionEntry { }
internal struct CffPPSystem { }
internal struct CffSSAnnotation { }
internal struct CffSSBlockSummary { }
internal struct CffSSClashInfo { }
internal struct CffSSEdge { }
internal struct CffSSElevationNamedViewSettings { }
internal struct CffSSGraphicViewField { }
internal struct CffSSNamedViewDimensionSettings { }
internal struct CffSSNamedViewExportSettings { }
internal struct CffSSNamedViewSettings { }
internal struct CffSSObjPrices { }
internal struct CffSSOrder { }
internal struct CffSSOrderItem { }
internal struct CffSSOrderTracker { }
internal struct CffSSPerspectiveNamedViewSettings { }
internal struct CffSSPlanNamedViewSettings { }
internal struct CffSSPostProcessSettings { }
internal struct CffSSPrintAreaSettings { }
internal struct CffSSProgressBar { }
internal struct CffSSResourceProfile { }
internal struct CffSSResourceProfileManager { }
internal struct CffSSTileAreaObj { }
internal struct CffSSViewPoint { }
internal struct CffSSWorktopEdge { }
internal struct CffScriptedObjDims { }
internal struct CfgColourProvider { }
internal struct CfgDrawProv { }
internal struct CfgDrawing { }
internal struct CfnBatchSet { }
internal struct CfnDLTTable { }
internal struct CfnDrawingSubView { }
internal struct CfnGraphicWorldInfo { }
internal struct CfnHtTableEntry { }
internal struct CfnHtTableEntryCloud { }
internal struct CfnManf { }
internal struct CfnRoom { }
internal struct CfnRoomObj { }
internal struct CfuDocument { }
internal struct CfuFontInfo { }
internal struct CfuGUIDFactory { }
internal struct CfuImage { }
internal struct CfuImageImplemented { }
internal struct CgrCreatorTypeVersion { }
internal struct CgrInternalGuruDef { }
internal struct CgwCameraPosition { }
internal struct CgwElevationView { }
internal struct CgwGraphicsSystem { }
internal struct CgwPerspectiveView { }
internal struct ChunkBuffer { }
internal struct CpmWindowsBMPProvider { }
internal struct CrmBlockSurchargesInfo { }
internal struct CrmClashObject { }
internal struct CrmExtraSOLVETRAInfo { }
internal struct CrmObject { }
internal struct CrmRoom { }
internal struct CrmSolveTraCatalogue { }
internal struct CrmSolveTraProduct { }
internal struct CrrRenderQuality { }
internal struct CrrRendererManager { }
internal struct CrrdDLLRendererManager { }
internal struct CssArrayObject { }
internal struct CssAttachmentsObj { }
internal struct CssBaseObjectCreator { }
internal struct CssBaseSystem { }
internal struct CssBooleanObject { }
internal struct CssDateTime { }
internal struct CssDist { }
internal struct CssFeedback { }
internal struct CssFileObject { }
internal struct CssFileSpecObject { }
internal struct CssFloatObject { }
internal struct CssFontObject { }
internal struct CssFunctionBlock { }
internal struct CssFunctionBlockBase { }
internal struct CssFunctionTable { }
internal struct CssGenDataBlock { }
internal struct CssHandleObject { }
internal struct CssIdObject { }
internal struct CssImage { }
internal struct CssImageConversion { }
internal struct CssIntegerObject { }
public struct CssObject { }
internal struct CssObjectCreator { }
internal struct CssPrefList { }
internal struct CssStringObject { }
internal struct CssSystem { }
internal struct CssTranslationFile { }
internal struct CssUserDialog { }
internal struct CssXYZDistObject { }
internal struct CssoBitMapField { }
internal struct CssoBoxField { }
internal struct CssoFont { }
internal struct CssoLayField { }
internal struct CssoLaySect { }
internal struct CssoPageDetailsField { }
internal struct CssoTableField { }
internal struct CssoTextField { }
internal struct Cul2DPoint { }
internal struct Cul3DLine { }
internal struct Cul3DPoint { }
internal struct Cul3DReal { }
internal struct Cul3DVector { }
internal struct CulAngle { }
internal struct CulColour { }
internal struct CulDate { }
internal struct CulDegreeAngle { }
internal struct CulLogFileProvider { }
internal struct CulPoint { }
internal struct CulRect { }
internal struct CulTransform { }
internal struct CutBitmap { }
internal struct CutDateTime { }
internal struct CutDistance { }
internal struct CutLicensor { }
internal struct CutLicensorCallback { }
internal struct CutNewClass { }
internal struct CutOutputProvider { }
internal struct CutPrefList { }
internal struct CutProgress { }
internal struct CutStringLib { }
internal struct CwuGUIDFactory { }
internal struct CwuWindowsBMP { }
internal struct CwuWindowsOutputProvider { }
internal struct FieldRecord { }
internal struct HBITMAP__ { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRGN__ { }
internal struct HWND__ { }
internal struct HandleRecord { }
internal struct KeyRecord { }
internal struct MatrixRecord { }
internal struct MemoryBlock { }
internal struct OffsetRecord { }
internal struct PairBuffer { }
internal struct RangeBuffer { }
internal struct SpanBuffer { }
internal struct TripleRecord { }
internal struct _Mbstatet { }
internal struct __std_exception_data { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct fd { }
internal struct fz { }
internal struct ox { }
internal struct tcgCatDetails { }
internal struct trmCuboidCorners { }
internal struct tutAngle { }
internal struct tutDateAndTime { }
internal struct tutINTLRec { }
internal struct tutRealXYZ { }
internal struct tutRect { }
internal enum ecgBaseOpenFlag { }
internal enum ecgCatLibFlag { }
internal enum ecgCatalogueType { }
internal enum ecgChildOpenFlag { }
internal enum effCustomMenuType { }
internal enum efnDrawSubViewType { }
internal enum errDefaultLightingType { }
internal enum errRenderMode { }
internal enum essOpenModeFlag { }
internal enum eutAUnits { }
internal enum eutCurrencyType { }
internal enum eutDateFormat { }
internal enum eutFeatureFlagType { }
internal enum eutUserFoldersMode { }
internal struct _EXCEPTION_POINTERS { }

public enum essEntryPoint { MAIN, REPORTSECTION, MODIFIER, INFOBAR, OPENWINDOW, CLOSEWINDOW, DUPLICATE_ROOM, GENERATE_ORDER, REPORT_BACKGROUND_SAFE, CONNECT_DATABASE, GENERIC, MAIN_WITH_ARGS }
internal enum essSystemEventType { OpenCreateEvent, SaveEvent, QuitQueryEvent, RoomOpeningEvent, RoomOpenedEvent, RoomOpenFailedEvent, RoomCloseEvent, RoomClosedEvent, RoomChangedEvent, FusionOpenEvent, FusionOpenedEvent, FusionCloseEvent, SelectionChangedEvent, DuplicateRoomEvent, TaskMessageEvent, InitDialogEvent, ShowWindowEvent, ReportPrintingEvent, ReportPrintedEvent }

internal struct CfuFeedback
{
    internal enum eAskTypes { }
    internal enum eAskResponse { eNoResponse }
    internal enum eBeepType { }
    internal enum eMesssageReason { }
}
internal struct CgrDataBase { internal enum eStorageMode { ASCII, UTF8 } }
internal struct CfnDocument { internal enum eRegisterStatus { } }
internal struct CssEngine { internal enum eOwnsFuncTable { } }
internal struct CssLayoutSection { internal struct CPairSplitByManfPageNumbers { } }
internal struct View { internal struct CBackgroundIntensityChange { } }
internal struct Json { internal struct Value { } }

namespace b
{
    internal enum Progress { }
    internal struct LanguageSupport { }
    internal class ThisModule { }
}
namespace c { internal struct __clr_placement_new_t { } }
namespace d { internal struct __clr_placement_new_t { } }
namespace FusionCommon { }
namespace Fusion.Scripting { internal struct NullFeedback { } }

namespace NativeInterop
{
    internal struct j { }
    internal struct ad { }
    internal struct ag { }
    internal struct ah { }
    internal struct ai { }
    internal struct aj { }
    internal struct bf { }
    internal struct bg { }
    internal struct bv { internal struct _Bxty { } }
    internal struct fc { }
    internal struct fe { }
    internal struct fg { }
    internal struct fi { }
    internal struct fo { }
    internal struct ii { }
    internal struct je { }
    internal struct ln { }
    internal struct lo { }
    internal struct lp { }
    internal struct lq { }
    internal struct op { }
    internal struct _Lockit { }
    internal struct ios_base { }
    internal struct codecvt_base { }
    internal struct locale { internal struct facet { } internal struct id { } internal struct _Locimp { } }
}
