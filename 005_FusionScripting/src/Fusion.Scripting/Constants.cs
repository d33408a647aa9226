/*
 * Supplies shared numeric codes and strings for the Scripting library as static fields, all filled
 * once by the static constructor before any of them is first read. The values fall into families:
 * dialog results, font names, shader sources, unit events, appliance and feature codes, pricing
 * codes, date formats, error codes, page-number templates and table selectors. An internal class
 * also supplies one shared lock object.
 */
namespace Fusion.Scripting {
/** The Constants class provides definitions of constants used throughout the
 * Scripting library.
 *
 * @ingroup scrpt_gen_interfaces
 */
public class Constants {
    /** representing kBad. */
    public static int kBad;

    /** representing kCancel. */
    public static int kCancel;

    /** representing kOk. */
    public static int kOk;

    /** representing kSSFont_Fixed. */
    public static string kSSFont_Fixed;

    /** representing kSSFont_Helvetica. */
    public static string kSSFont_Helvetica;

    /** representing kSSFont_System. */
    public static string kSSFont_System;

    /** representing kSSFont_Times. */
    public static string kSSFont_Times;

    /** representing kShaderDefaultSourceID. */
    public static int kShaderDefaultSourceID;

    /** representing kShaderRoomSourceID. */
    public static int kShaderRoomSourceID;

    /** representing kShaderUserImageSourceID. */
    public static int kShaderUserImageSourceID;

    /** representing kUnitAddEvent. */
    public static int kUnitAddEvent;

    /** representing kUnitDeleteEvent. */
    public static int kUnitDeleteEvent;

    /** representing kcgAPApplianceCanopy. */
    public static int kcgAPApplianceCanopy;

    /** representing kcgAPApplianceDishwasher. */
    public static int kcgAPApplianceDishwasher;

    /** representing kcgAPApplianceExtractor. */
    public static int kcgAPApplianceExtractor;

    /** representing kcgAPApplianceFreezer. */
    public static int kcgAPApplianceFreezer;

    /** representing kcgAPApplianceFridge. */
    public static int kcgAPApplianceFridge;

    /** representing kcgAPApplianceHob. */
    public static int kcgAPApplianceHob;

    /** representing kcgAPApplianceHobOven. */
    public static int kcgAPApplianceHobOven;

    /** representing kcgAPApplianceOven. */
    public static int kcgAPApplianceOven;

    /** representing kcgAPApplianceTallUnit. */
    public static int kcgAPApplianceTallUnit;

    /** representing kcgAPApplianceTumbleDrier. */
    public static int kcgAPApplianceTumbleDrier;

    /** representing kcgAPApplianceWashingMachine. */
    public static int kcgAPApplianceWashingMachine;

    /** representing kcgAPFeatureBaseDrawer. */
    public static int kcgAPFeatureBaseDrawer;

    /** representing kcgAPFeatureEndShelf. */
    public static int kcgAPFeatureEndShelf;

    /** representing kcgAPFeatureGlassUnit. */
    public static int kcgAPFeatureGlassUnit;

    /** representing kcgAPFeatureWallShelf. */
    public static int kcgAPFeatureWallShelf;

    /** representing kcgDefaultSeriesID. */
    public static int kcgDefaultSeriesID;

    /** representing kcgExchangeBalanceAgainstSame. */
    public static int kcgExchangeBalanceAgainstSame;

    /** representing kcgExchangeMarkUseUnit. */
    public static int kcgExchangeMarkUseUnit;

    /** representing kcgNoBalanceGroupForExchangeMark. */
    public static int kcgNoBalanceGroupForExchangeMark;

    /** representing kcgNoParentForPCPriceNAReason. */
    public static int kcgNoParentForPCPriceNAReason;

    /** representing kcgNoTransferBalanceGroup. */
    public static int kcgNoTransferBalanceGroup;

    /** representing kcgNonDatedTableID. */
    public static int kcgNonDatedTableID;

    /** representing kcgOutOfBandRangeNAReason. */
    public static int kcgOutOfBandRangeNAReason;

    /** representing kcgPriceBandNAReason. */
    public static int kcgPriceBandNAReason;

    /** representing kcgPriceSingle. */
    public static int kcgPriceSingle;

    /** representing kcgSinglePriceNAReason. */
    public static int kcgSinglePriceNAReason;

    /** representing kcgSplitByDLT. */
    public static int kcgSplitByDLT;

    /** representing kcgTableAllDLTEntries. */
    public static int kcgTableAllDLTEntries;

    /** representing kcgTablePricedMultipleDLT. */
    public static int kcgTablePricedMultipleDLT;

    /** representing kfgDLTNonLinked. */
    public static int kfgDLTNonLinked;

    /** representing kiuAbrevDate. */
    public static int kiuAbrevDate;

    /** representing kiuLongDate. */
    public static int kiuLongDate;

    /** representing kiuShortDate. */
    public static int kiuShortDate;

    /** representing kiuShortDateLongYear. */
    public static int kiuShortDateLongYear;

    /** representing krmNullLayerID. */
    public static int krmNullLayerID;

    /** representing krmPrcArrayDataNotUsed. */
    public static int krmPrcArrayDataNotUsed;

    /** representing krmPrcCatPriceErr. */
    public static int krmPrcCatPriceErr;

    /** representing krmPrcCatReadErr. */
    public static int krmPrcCatReadErr;

    /** representing krmPrcNoErr. */
    public static int krmPrcNoErr;

    /** representing krmPrcNumArrayArgsErr. */
    public static int krmPrcNumArrayArgsErr;

    /** representing kssCurPageNum. */
    public static string kssCurPageNum;

    /** representing kssFullPageNumberSummary. */
    public static string kssFullPageNumberSummary;

    /** representing kssLastPageNum. */
    public static string kssLastPageNum;

    /** representing kssQuoteChar. */
    public static string kssQuoteChar;

    /** representing kssSimplePageNumberSummary. */
    public static string kssSimplePageNumberSummary;

    /** representing kssSimplePageNumbers. */
    public static string kssSimplePageNumbers;

    /** representing kssTableAllColumns. */
    public static int kssTableAllColumns;

    /** representing kssTableAllRows. */
    public static int kssTableAllRows;

    /** representing kssTableLastColumn. */
    public static int kssTableLastColumn;

    /** representing kssTableLastRow. */
    public static int kssTableLastRow;

    /** representing kuiBaseDialog. */
    public static int kuiBaseDialog;

    /// <summary>
    /// Instances carry no state, since every member is static; creating one only triggers the
    /// static constructor if it has not yet run.
    /// </summary>
    public Constants() {
    }

    /// <summary>
    /// Runs once, before the first access to any member. These are plain static fields, not const
    /// or readonly, so the values set here are starting values that other code can reassign, and
    /// every reader sees the change.
    /// </summary>
    static Constants() {
        kuiBaseDialog = 0x0;
        // The table selectors pair -1 with "last" and 0 with "all". The row and column versions of
        // each share a value.
        kssTableLastRow = -1;
        kssTableLastColumn = -1;
        kssTableAllRows = 0;
        kssTableAllColumns = 0;
        // The krmPrc codes take the distinct values 0 to 4, with krmPrcNoErr as 0; the order of
        // assignment here does not follow numeric order.
        krmPrcNumArrayArgsErr = 2;
        krmPrcNoErr = 0;
        krmPrcCatReadErr = 1;
        krmPrcCatPriceErr = 4;
        krmPrcArrayDataNotUsed = 3;
        krmNullLayerID = 0;
        // The date format selectors are 0, 1, 2 and 8, so they do not form a contiguous range.
        kiuShortDateLongYear = 8;
        kiuShortDate = 0;
        kiuLongDate = 2;
        kiuAbrevDate = 1;
        kfgDLTNonLinked = 0;
        // Many constants from different groups are 0, for example kcgTablePricedMultipleDLT,
        // kcgTableAllDLTEntries and kcgPriceSingle, so a bare 0 cannot tell which one was meant.
        kcgTablePricedMultipleDLT = 0;
        kcgTableAllDLTEntries = 0;
        kcgSplitByDLT = 251;
        // The NA reason codes are negative and distinct: -10, -11, -12 and -13.
        kcgSinglePriceNAReason = -10;
        kcgPriceSingle = 0;
        kcgPriceBandNAReason = -12;
        kcgOutOfBandRangeNAReason = -11;
        kcgNonDatedTableID = 0;
        kcgNoTransferBalanceGroup = 0;
        kcgNoParentForPCPriceNAReason = -13;
        // 2147483647 is int.MaxValue, the largest value these int fields can hold.
        kcgNoBalanceGroupForExchangeMark = 2147483647;
        kcgExchangeMarkUseUnit = -1;
        kcgExchangeBalanceAgainstSame = 98;
        kcgDefaultSeriesID = 0;
        // Feature codes run from 21 to 24 and appliance codes from 2 to 12 with no repeats, so the
        // two groups never overlap.
        kcgAPFeatureWallShelf = 22;
        kcgAPFeatureGlassUnit = 21;
        kcgAPFeatureEndShelf = 24;
        kcgAPFeatureBaseDrawer = 23;
        kcgAPApplianceWashingMachine = 7;
        kcgAPApplianceTumbleDrier = 8;
        kcgAPApplianceTallUnit = 12;
        kcgAPApplianceOven = 5;
        kcgAPApplianceHobOven = 3;
        kcgAPApplianceHob = 2;
        kcgAPApplianceFridge = 4;
        kcgAPApplianceFreezer = 9;
        kcgAPApplianceExtractor = 10;
        kcgAPApplianceDishwasher = 6;
        kcgAPApplianceCanopy = 11;
        kUnitDeleteEvent = 2;
        kUnitAddEvent = 1;
        kShaderUserImageSourceID = -1024;
        kShaderRoomSourceID = 1;
        kShaderDefaultSourceID = 0;
        // kOk is 2 and kCancel is 1, so both are nonzero; a result has to be compared with kOk
        // itself and not tested for nonzero.
        kOk = 2;
        kCancel = 1;
        kBad = 0;
        // These hold font family names, and two of them hold a name other than their suffix.
        kSSFont_Fixed = "Fixedsys";
        kSSFont_Helvetica = "Arial";
        kSSFont_System = "System";
        kSSFont_Times = "Times New Roman";
        // The three template strings below are built from the same two tokens held by
        // kssCurPageNum and kssLastPageNum, so changing either token means changing the templates
        // too.
        kssCurPageNum = "%pn";
        kssFullPageNumberSummary = "Page %pn of %pt";
        kssLastPageNum = "%pt";
        // A one-character string holding a double quote, written with an escape sequence.
        kssQuoteChar = "\"";
        kssSimplePageNumberSummary = "%pn/%pt";
        kssSimplePageNumbers = "Page %pn";
    }
}

/// <summary>
/// Provides one shared object, created when the class is first used. Code that locks on gScriptLock
/// excludes any other code locking on the same object, and the class is internal, so only this
/// assembly can reach it.
/// </summary>
internal class Lock {
    public static object gScriptLock = new object();
}
}
