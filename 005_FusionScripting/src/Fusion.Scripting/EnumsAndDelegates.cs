/*
 * Declares the shared enumerations and event-handler delegate signatures of the scripting
 * namespace. Every enum member is given an explicit value, so the numbers stay the same whatever
 * order members are listed in. Each delegate takes the sending object and an event-args object.
 */
namespace Fusion.Scripting
{
	public delegate void CustomButtonEventHandler(object sender, PPSystemEventArgs e);
	public delegate void DLTEventHandler(object sender, DLTEventArgs args);
	/// <summary>
	/// The values 0, 1 and 2 line up name for name with EDuplicationContext, so a cast between the
	/// two enums keeps the matching meaning.
	/// </summary>
	public enum DuplicateRoomContext
	{
		ChangeCatalogue = 0,
		Mirror = 1,
		SaveAs = 2
	}
	public delegate void DuplicateRoomEventHandler(object sender, DuplicateRoomEventArgs args);
	/// <summary>
	/// Nothing has value 1, so casting 1 to this type gives a value with no name, for which
	/// Enum.IsDefined returns false.
	/// </summary>
	public enum EAnnotateBy
	{
		ItemListPos = 5,
		None = 0,
		OrderCode = 3,
		ByPlan = 4,
		UnitName = 2
	}
	public enum EAnnotationType
	{
		Auto = 3,
		Manual = 4,
		Modified = 10
	}
	/// <summary>
	/// ResultDefault is 0, so default(EAskResponseType) is ResultDefault.
	/// </summary>
	public enum EAskResponseType
	{
		Result2 = 1,
		Result3 = 2,
		Result4 = 3,
		ResultDefault = 0
	}
	public enum EAskType
	{
		CancelOK = 5,
		NoYes = 1,
		NoYesCancel = 2,
		OK = 6,
		OKCancel = 4,
		YesNo = 0,
		YesNoCancel = 3,
		YesYesAllNoCancel = 7
	}
	public enum EAutoHideWallUnitTransparency
	{
		Opaque = 0,
		PartiallyTransparent = 1,
		TintedPartiallyTransparent = 2,
		Transparent = 3
	}
	/// <summary>
	/// Numbering starts at 1 here but at 0 in EDirection, so a direct cast shifts the axis. For
	/// example, X (1) cast to EDirection gives Y.
	/// </summary>
	public enum EAxisType
	{
		X = 1,
		Y = 2,
		Z = 3
	}
	public enum EBlockCalculationType
	{
		Retail = 2,
		Trade = 1,
		TradeRetail = 3
	}
	/// <summary>
	/// The underlying type is int, so NoTradeBlock can be -1. Values fall into a 101–105 group and
	/// a 201–212 group, with 207 unused.
	/// </summary>
	public enum EBlockStatus
	{
		ItemDeleted = 206,
		ItemReplaced = 204,
		ItemReplacement = 205,
		ItemSetAdded = 208,
		ItemSetDeleted = 211,
		ItemSetHeader = 212,
		ItemSetReplaced = 209,
		ItemSetReplacement = 210,
		ItemStandard = 201,
		NoPriceReductionBlock = 101,
		NoTradeBlock = -1,
		StandardSet = 105
	}
	public enum EContactInfoType
	{
		Department = 2,
		Email = 3,
		Fax = 5,
		Name = 1,
		Phone = 4
	}
	public enum EDescriptionType
	{
		Long = 2,
		PlanningText = 3,
		Recommended = 1,
		Short = 0,
		kUD_LEGENDPOSTSCRIPT = 4,
		eDescriptionType_UnitNamePlusDescription = 5
	}
	public enum EDimensionCategory
	{
		BaseUnit = 1,
		CeilingFiller = 9,
		Cornice = 4,
		Fixture = 3,
		Midway = 7,
		None = 0,
		Pelmet = 5,
		Plinth = 8,
		WallUnit = 2,
		Worktop = 6
	}
	public enum EDirection
	{
		X = 0,
		Y = 1,
		Z = 2
	}
	public enum EDiscountType
	{
		ByCategory = 2,
		ByManufacturer = 1,
		Global = 0
	}
	public enum EDuplicationContext
	{
		ChangeCatalogueRoom = 0,
		MirrorRoom = 1,
		SaveAsRoom = 2
	}
	/// <summary>
	/// No member has value 0, so default(EExportImageFormatType) has no name. Value 7 is also
	/// unused.
	/// </summary>
	public enum EExportImageFormatType
	{
		BMP = 5,
		DXF = 2,
		EMF = 3,
		HPGL2 = 1,
		JPEG = 6,
		PDF = 9,
		PNG = 8,
		WMF = 4
	}
	public enum EFactorType
	{
		Points = 4,
		Retail = 1,
		Trade = 0
	}
	public enum EGetWorktopEdgesStatus
	{
		InvalidSurfaceInWorktop = 2,
		NoWorktopsFound = 1,
		UnknownFailure = 3,
		EdgesReturnedSuccessfully = 0
	}
	/// <summary>
	/// Both (3) equals Left (1) plus Right (2) numerically, but there is no Flags attribute.
	/// </summary>
	public enum EHanding
	{
		Both = 3,
		Left = 1,
		None = 0,
		Right = 2
	}
	public enum EIllustrationType
	{
		Large = 2,
		Medium = 1,
		Small = 0
	}
	public enum EImageType
	{
		Bitmap = 1,
		HDR = 6,
		Jpeg = 2,
		LightworksImage = 3,
		None = 0,
		PNG = 4
	}
	/// <summary>
	/// None is 1, not 0, so default(EInstallationDimFormat) names no member.
	/// </summary>
	public enum EInstallationDimFormat
	{
		AsAdded = 2,
		FromCentre = 3,
		FromLeft = 4,
		FromRight = 5,
		None = 1
	}
	public enum EJustification
	{
		Centre = 2,
		Left = 0,
		Right = 1
	}
	public enum ELayerType
	{
		Catalogue = 2,
		RoomDefault = 0,
		UserDefined = 1
	}
	/// <summary>
	/// Invalid is -1, outside the range 0–1 of the valid list types.
	/// </summary>
	public enum ELegendType
	{
		InstallationList = 1,
		Invalid = -1,
		UnitList = 0
	}
	/// <summary>
	/// BalanceGroup, at 1001, is far above the others, and value 4 is unused.
	/// </summary>
	public enum ELinkListType
	{
		Block = 6,
		BalanceGroup = 1001,
		ByType = 2,
		Component = 3,
		SidePanel = 5,
		UnitList = 1
	}
	public enum EManfBranchId
	{
		Accessory = 9,
		Appliance = 3,
		BathroomFurniture = 2,
		KitchenFurniture = 4,
		LivingRoomFurniture = 8,
		OfficeFurniture = 5,
		Sanitary = 7,
		Unspecified = 0,
		UpholsteredFurniture = 6,
		Worktop = 1
	}
	public enum EModifyGroup
	{
		BlockData = 14,
		BlockPreRequisites = 10,
		BlockRules = 11,
		Dimensions = 5,
		KeepOriginalGraphicInfo = 13,
		Linking = 12,
		LongDescription = 3,
		OrderCode = 0,
		PlanningTextDescription = 4,
		PreferredProduct = 9,
		RecommendedDescription = 2,
		SeriesDependentPricing = 7,
		SeriesIndependentPricing = 6,
		ShortDescription = 1,
		UnitType = 8
	}
	/// <summary>
	/// Values fall into the bands 0–11, 100 and 200–204, with 1–4 and 8 unused.
	/// </summary>
	public enum ENVState
	{
		Auto = 0,
		AutoPredefinedInstallation = 5,
		AutoPredefinedTiling = 6,
		AutoPredefinedWorkop = 7,
		EditFlyoverShelves = 10,
		EditGraphicFixtures = 11,
		EditWorktop = 9,
		Manual = 100,
		Full = 200,
		Cutaway = 201,
		N100 = 202,
		N95 = 203,
		N90 = 204
	}
}
