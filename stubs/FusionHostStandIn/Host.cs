// Host stand-in: what the Fusion host itself did for members that 005's wrappers call and the host alone held
// (its ribbon and menus, its printing, mail and catalogue library services, the model queries that no job of this
// program uses). A call to one of those says so.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FusionHost")]

namespace Fusion.Scripting {

internal static class Host {
    /** The exception for a host member that the stand-in does not carry. */
    internal static NotSupportedException Missing([CallerMemberName] string member = "") {
        return new NotSupportedException("The Fusion host stand-in does not provide " + member);
    }
}

// The host's ribbon, backstage and menus.
public partial class CategoryCollection {
    public partial class CategoryEnumerator {
        unsafe internal CategoryEnumerator(CffPPSystem* system) => throw Host.Missing();
    }
}
public partial class PanelCollection {
    public partial class PanelEnumerator {
        unsafe internal PanelEnumerator(CffPPSystem* system, Category category) => throw Host.Missing();
    }
    public int Count => throw Host.Missing();
}
public partial class CustomButtonCollection {
    public partial class CustomButtonEnumerator {
        unsafe internal CustomButtonEnumerator(CffPPSystem* system, Panel panel) => throw Host.Missing();
    }
    public Int32 Count => throw Host.Missing();
    public void Insert(Int32 index, CustomButton button) => throw Host.Missing();
}
public partial class CustomBackstageButtonCollection {
    public partial class CustomBackstageButtonEnumerator {
        unsafe internal CustomBackstageButtonEnumerator(CffPPSystem* system) => throw Host.Missing();
    }
    public Int32 Count => throw Host.Missing();
    public void Insert(Int32 index, CustomButton button) => throw Host.Missing();
}
public partial class CustomMenuCollection {
    public partial class CustomMenuEnumerator {
        unsafe internal CustomMenuEnumerator(CffPPSystem* system, effCustomMenuType menuType) => throw Host.Missing();
        public virtual CustomMenu Current => throw Host.Missing();
        object System.Collections.IEnumerator.Current => Current;
    }
}
public partial class CustomButton {
    unsafe internal static CustomButton FromPanel(CffPPSystem* system, Int32 category, Int32 panel, Int32 index) => throw Host.Missing();
    unsafe internal static CustomButton FromBackstage(CffPPSystem* system, Int32 index) => throw Host.Missing();
    internal void UpdateHandler() => throw Host.Missing();
    unsafe private void Init(CffPPSystem* system, CffCustomAction* action) => throw Host.Missing();
}
public partial class CustomMenu {
    unsafe private void Init(CffPPSystem* system, CffCustomMenuAction* action) => throw Host.Missing();
}

// The host's services.
public partial class PPSystemBase {
    public void PredefinedPrint(IEnumerable<string> roomFileSpecList, IEnumerable<int> printTypes) => throw Host.Missing();
    public void PredefinedPrintEx(IEnumerable<string> roomFileSpecList, IEnumerable<int> printTypes, string printerName) => throw Host.Missing();
}
public partial class PPSystem {
    public IntPtr CreatePalette(string name, int id) => throw Host.Missing();
}
public partial class FusionSystemBase {
    public int SendEmail(string toAddress, string fromAddress, string subject, string mailServer, string bodyText, string zipName, IEnumerable<string> fileSpecArray, int mailPort, string accountName, string accountPassword) => throw Host.Missing();

    /** The folder the host program runs from. */
    public string ApplicationFolder => AppDomain.CurrentDomain.BaseDirectory;
}
public partial class CatalogueManager {
    public Catalogue OpenCatalogue(string fileName, FileAccess access, bool exclusive, Catalogue parent) => throw Host.Missing();
}
public partial class CatLib {
    public void AddFile(string fileName, int id, string name, CatalogueBase.ECatalogueType type, int parentId, bool retired) => throw Host.Missing();
}
public partial class CatalogueBase {
    public EImportDrawingStatus ImportDrawings(IEnumerable<string> files, int drawingGroupNumber, int startDrawingNumber, bool flipX, bool flipY, bool flipZ, EDirection xAxis, EDirection yAxis, EDirection zAxis, bool drawnConsistently) => throw Host.Missing();
}

// Model queries no job uses yet.
public partial class RoomBase {
    public EGetWorktopEdgesStatus GetWorktopEdges(ref List<WorktopEdge> worktopEdges) => throw Host.Missing();
    public bool TrackRoomChanges(ref List<RoomObj> changedObjs, ref List<RoomObj> newObjs, ref bool deletedObjs) => throw Host.Missing();
    public void GetMovieNames(ref List<string> movieNames) => throw Host.Missing();
}
public partial class RoomObjBase {
    public bool GetBoundingPoints(ref List<Distance> theXDist, ref List<Distance> theYDist, ref List<Distance> theZDist) => throw Host.Missing();
    public bool GetAlerts(ref List<EAlertType> alerts) => throw Host.Missing();
    public void GetCalculatedPrices(ref List<CalculatedPrices> basicPrices, ref List<CalculatedPrices> tradePrices, ref List<CalculatedPrices> retailPrices, ref List<CalculatedPrices> retailIncVatPrices) => throw Host.Missing();
    public void GetEdges(ref List<Edge> edgeInfo) => throw Host.Missing();
}
public partial class AutoFeatures {
    public void GetAutoPlanRuns(ref List<int> wallRef, ref List<Distance> left, ref List<Distance> right, ref List<int> theRunId) => throw Host.Missing();
}
public partial class DrawingGroup {
    public void GetColourSwaps(ref List<Int32> fromIDs, ref List<Int32> toIDs) => throw Host.Missing();
    public void GetAliasLinkSwaps(ref List<Int32> fromIDs, ref List<Int32> toIDs) => throw Host.Missing();
}
public partial class ConnectDatabase {
    public void GetPhoneAndEmailTypesInUse(ref List<ConnectDatabase.EPhoneType> phoneTypes, ref List<ConnectDatabase.EEmailType> emailTypes) => throw Host.Missing();
}
public partial class BlockSummary {
    public bool BalanceGroupHasTransferGroups(int balanceGroupID, ref List<int> transferGroupIDs) => throw Host.Missing();
}
public partial class UnitList {
    public void GetNthUnitApplicableWorktops(int nth, ref List<int> ids) => throw Host.Missing();
}

} /* Namespace */
