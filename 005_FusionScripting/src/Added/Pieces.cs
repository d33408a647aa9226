// Members of 005's own classes that their files call and no file holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {

public partial class FileSpec {
    /** A file spec naming no file yet (the scripts set it with SetFullFileName or the prompts). */
    public FileSpec() {
        fFullFileName = string.Empty;
    }
}

public partial class LegacyArrayEnumerator<_type> {
    private LegacyArray<_type> fContainer;
    private int fPos;
}

public partial class CatLib {
    private unsafe void fnCleanup() {
        fLibrary = null;
    }
}

public partial class PPSystemEvent<_Type> {
    internal PPSystemEvent(PPSystemBase system, essSystemEventType eventType) {
        fSystem = system;
        fEventType = eventType;
        fEventList = new Dictionary<_Type, GCHandle>();
    }

    /** Adds a handler (kept alive by a handle while the host may call it). */
    public void Add(_Type handler) {
        if (!fEventList.ContainsKey(handler)) {
            fEventList.Add(handler, GCHandle.Alloc(handler));
        }
    }

    public void Remove(_Type handler) {
        if (fEventList.TryGetValue(handler, out GCHandle handle)) {
            handle.Free();
            fEventList.Remove(handler);
        }
    }

    public void Clear() {
        foreach (GCHandle handle in fEventList.Values) {
            handle.Free();
        }
        fEventList.Clear();
    }
}

public static partial class StringExtensions {
    /** The date in the short date format of the current culture. */
    static internal String DateAsString(this System.ValueType date, eutDateFormat format) {
        return Convert.ToDateTime(date, CultureInfo.CurrentCulture).ToString("d", CultureInfo.CurrentCulture);
    }
}

public partial struct Distance {
    /** Millimetres in one unit; the units without a length (Null, Index, VSInternal) are taken as they are. */
    private static double MillimetresPerUnit(Distance.EUnit unit) {
        switch (unit) {
            case Distance.EUnit.MetricCM: return 10.0;
            case Distance.EUnit.MetricMetre: return 1000.0;
            case Distance.EUnit.MetricMicron: return 0.001;
            case Distance.EUnit.Imperial16:
            case Distance.EUnit.Imperial32:
            case Distance.EUnit.Imperial100: return 25.4;
            case Distance.EUnit.Points: return 25.4 / 72.0;
            case Distance.EUnit.Pica: return 25.4 / 6.0;
            default: return 1.0;
        }
    }

    /** This distance in other units. */
    public Distance GetDistanceAs(Distance.EUnit units) {
        return new Distance(units, fValue * MillimetresPerUnit(fUnits) / MillimetresPerUnit(units));
    }

    /** The value in this distance's own units, as text. */
    public string GetDistanceAsStr() {
        return fValue.ToString("0.###", CultureInfo.CurrentCulture);
    }
}

} /* Namespace */
