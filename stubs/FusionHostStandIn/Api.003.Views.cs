// Host stand-in: the named views of a room that the room scripts of 003 make, change, export and delete (plan and
// perspective view settings, the host's preview camera). The stand-in draws nothing: a view keeps what its settings
// were set to, and its exports are blank placeholder files (Room.cs).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Fusion.Scripting {

/**
 * The kinds of named view; the values are those of the host's view-type pop-up (1 plan, 2 perspective, 3 elevation),
 * which GCatDump compares them with.
 */
public enum EViewType { Plan = 1, ViewPerspective = 2, Elevation2 = 3 }

/** How a view is rendered, in the order of the host's render pop-up (from 0). */
public enum ERenderMode { kRM_WIREFRAME, kRM_COLOURFILL, kRM_WHITEFILL, kRM_DRAFT, kRM_PRESENTATION, kRM_PRESENTATIONPLUS }

/** What a room's XML export holds. */
public enum EXMLStreamType { kXML_FULL }

/** Whether a perspective view's camera follows the cursor. */
public enum ETrackingMode { TrackingNone }

public partial class NamedViewSettings {
    /** The view these settings show: a copy until it is added to (or set in) a room. */
    internal NamedViewModel View => Ties.Of<NamedViewModel>(this) ?? Ties.Tie(this, new NamedViewModel()).View;

    public string Name => View.Name;

    public void SetName(string name) { View.Name = name; }
    public void SetRenderMode(ERenderMode mode) { Keep("RenderMode", mode.ToString()); }
    public void SetShowUnknownLayers(bool show) { Keep("ShowUnknownLayers", show.ToString()); }

    internal void Keep(string setting, string value) {
        View.Settings[setting] = value;
    }

    internal void Keep(string setting, Distance x, Distance y, Distance z) {
        Keep(setting, string.Join(",", Mm(x), Mm(y), Mm(z)));
    }

    private static string Mm(Distance d) {
        return d.Millimetres.ToString(CultureInfo.InvariantCulture);
    }

    /** Settings over a copy of a room's view (changes reach the room when the script sets them back). */
    internal static T Of<T>(NamedViewModel view) where T : NamedViewSettings {
        return Ties.Make<T>(view.Copy());
    }
}

public partial class PerspectiveNamedViewSettings {
    public void SetViewPos(Distance x, Distance y, Distance z) { Keep("ViewPos", x, y, z); }
    public void SetFocusPos(Distance x, Distance y, Distance z) { Keep("FocusPos", x, y, z); }
    public void SetClipPlanePos(int position) { Keep("ClipPlanePos", position.ToString(CultureInfo.InvariantCulture)); }
    public void SetLensAngle(double angle) { Keep("LensAngle", angle.ToString(CultureInfo.InvariantCulture)); }
    public void SetBackgroundID(int id) { Keep("BackgroundID", id.ToString(CultureInfo.InvariantCulture)); }
    public void SetBackgroundName(string name) { Keep("BackgroundName", name); }
    public void SetLightingThemeID(int id) { Keep("LightingThemeID", id.ToString(CultureInfo.InvariantCulture)); }
    public void SetTrackingMode(ETrackingMode mode) { Keep("TrackingMode", mode.ToString()); }
    public void SetInheritGlobalLighting(bool inherit) { Keep("InheritGlobalLighting", inherit.ToString()); }
    public void SetSceneLightIntensity(int intensity) { Keep("SceneLightIntensity", intensity.ToString(CultureInfo.InvariantCulture)); }
}

public partial class PlanNamedViewSettings {
    /** New settings for a plan view of a room. */
    public PlanNamedViewSettings(Room room) {
        View.Type = EViewType.Plan;
    }

    public void SetScaleSelected(int scale) { Keep("ScaleSelected", scale.ToString(CultureInfo.InvariantCulture)); }
    public void SetScaleBoxValue(int value) { Keep("ScaleBoxValue", value.ToString(CultureInfo.InvariantCulture)); }
    public void SetGridOn(bool on) { Keep("GridOn", on.ToString()); }
    public void SetGridSize(Distance size) { Keep("GridSize", size, new Distance(0), new Distance(0)); }
    public void SetPrintInfoBlock(bool print) { Keep("PrintInfoBlock", print.ToString()); }

    /** The view's dimension annotation settings. */
    public NamedViewDimAnnotSettings GetDimAnnotSettings() {
        return Ties.Make<NamedViewDimAnnotSettings>(View);
    }
}

/** How a plan view dimensions the objects in it. */
public partial class NamedViewDimAnnotSettings {
    /** Shows no dimensions at all. */
    public void SetDimNone(bool none) { Ties.Of<NamedViewModel>(this).Settings["DimNone"] = none.ToString(); }
}

/** How the host made an export; the stand-in writes every export at once. */
public partial class NamedViewExportSettings {
    public void SetReuseExistingView(bool reuse) { }
    public void SetUseBackgroundProcess(bool use) { }
}

public partial class RoomBase {
    /** The room's live perspective view ("*Perspective") is always there; the others are its named views. */
    private NamedViewModel FindView(string name) {
        NamedViewModel view = Model.NamedViews.Find(v => v.Name == name);
        if (view == null && name == "*Perspective") {
            view = new NamedViewModel { Name = name, Type = EViewType.ViewPerspective };
        }
        return view;
    }

    /** The settings of a perspective view, or null when the room has none of that name. */
    public PerspectiveNamedViewSettings GetPerspectiveNamedViewSettings(string name) {
        NamedViewModel view = FindView(name);
        return view == null ? null : NamedViewSettings.Of<PerspectiveNamedViewSettings>(view);
    }

    /** Adds a perspective view of the settings' name; false when the room has a view of that name. */
    public bool AddPerspectiveNamedView(PerspectiveNamedViewSettings settings) {
        return AddView(settings, EViewType.ViewPerspective);
    }

    private bool AddView(NamedViewSettings settings, EViewType type) {
        if (Model.NamedViews.Exists(v => v.Name == settings.Name)) {
            return false;
        }
        NamedViewModel view = settings.View.Copy();
        view.Type = type;
        Model.NamedViews.Add(view);
        return true;
    }

    /** The settings of the room's named views of a kind and state. */
    public IEnumerable<NamedViewSettings> GetNamedViewSettings(EViewType type, ENVState state) {
        var views = new List<NamedViewSettings>();
        foreach (NamedViewModel view in Model.NamedViews.FindAll(v => v.Type == type && v.State == state)) {
            views.Add(NamedViewSettings.Of<NamedViewSettings>(view));
        }
        return views;
    }

    /** Adds a plan view of the settings' name; false when the room has a view of that name. */
    public bool AddPlanNamedView(PlanNamedViewSettings settings) {
        return AddView(settings, EViewType.Plan);
    }

    /** Sets a perspective view of the room to these settings; false when the room has no view of that name. */
    public bool SetPerspectiveNamedViewSettings(PerspectiveNamedViewSettings settings) {
        int at = Model.NamedViews.FindIndex(v => v.Name == settings.Name);
        if (at < 0) {
            return false;
        }
        NamedViewModel view = settings.View.Copy();
        view.Type = Model.NamedViews[at].Type;
        view.PrintAreas = Model.NamedViews[at].PrintAreas;
        Model.NamedViews[at] = view;
        return true;
    }

    public void DeleteNamedView(string name, EViewType type, bool deleteEmptyFolder) {
        Model.NamedViews.RemoveAll(v => v.Name == name && v.Type == type);
    }

    public void DeleteNamedView(string name, EViewType type) {
        DeleteNamedView(name, type, false);
    }
}

public partial class PPSystem {
    /**
     * The host's preview camera for a box (from point to targetPoint): looking at its centre from the given longitude
     * and latitude (degrees), far enough off for the lens angle to take in the whole box.
     */
    public bool GetPerspectivePreviewPosition(Distance pointX, Distance pointY, Distance pointZ, Distance targetX, Distance targetY, Distance targetZ,
                                              double lensAngle, double longitude, double latitude, int width, int height,
                                              ref Distance viewX, ref Distance viewY, ref Distance viewZ,
                                              ref Distance focusX, ref Distance focusY, ref Distance focusZ) {
        if (lensAngle <= 0 || lensAngle >= 180) {
            return false;
        }
        focusX = (pointX + targetX) / 2;
        focusY = (pointY + targetY) / 2;
        focusZ = (pointZ + targetZ) / 2;
        double dx = (targetX - pointX).Value, dy = (targetY - pointY).Value, dz = (targetZ - pointZ).Value;
        double distance = Math.Sqrt(dx * dx + dy * dy + dz * dz) / 2 / Math.Tan(lensAngle / 2 * Math.PI / 180);
        viewX = focusX + new Distance(distance * latitude.Cos() * longitude.Cos());
        viewY = focusY + new Distance(distance * latitude.Cos() * longitude.Sin());
        viewZ = focusZ + new Distance(distance * latitude.Sin());
        return true;
    }
}

} /* Namespace */
