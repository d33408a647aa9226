// Pieces of 005's own API that its files use and no file holds (see README, "Fusion.Scripting").
using System;

namespace Fusion.Scripting {

/** What an object that keeps dependents offers them (Base, Manager and the wrappers list it). */
public interface ISubscribable {
    unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj);
    unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj);
}

public delegate void PPSystemEventHandler(object sender, PPSystemEventArgs e);
public delegate void RoomEventHandler(object sender, RoomEventArgs e);
public delegate void OpenCreateEventHandler(object sender, OpenCreateEventArgs e);
public delegate void QuitQueryEventHandler(object sender, QuitQueryEventArgs e);
public delegate void InitDialogEventHandler(object sender, InitDialogEventArgs e);
public delegate void ShowWindowEventHandler(object sender, ShowWindowEventArgs e);
public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);
public delegate void MenuEventHandler(object sender, MenuEventArgs e);

public enum UserFoldersMode { LegacyFolders }
public enum RoomOpenCreateReason { }
public enum EPriceType { epPrice1, epPrice2 }
public enum EReportCategory { cCabinetCat = 1, cAccessoryCat, cApplianceCat, cElectricalCat, cFanCat, cFittingCat, cFlooringCat, cFurnishingCat, cGraphicsCat, cHeatingCat, cKitchenUtensilCat, cLightingCat, cPlumbingCat, cShelvingCat, cSockelleCat, cSundryCat, cTilingCat, cTopCat, cVentilationCat, cComponentUnit, cWorktopCat, cWindowCoveringCat, cArrowCat, cWallUnitCat, cWallCat, cWaterproofingCat, eReportCategory_ProductsOther, Control }

} /* Namespace */
