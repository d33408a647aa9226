// Pieces of 005's own object model that its files call and no file holds: the Base constructors that the wrapper
// classes chain to, Base.Cleanup (what Dispose and the finalisers call), and the (subscriber, native object)
// constructors of the wrappers that the collections and the host create.
using System;
using System.Collections.Generic;

namespace Fusion.Scripting {

public partial class Base {
    /** A wrapper that sets its native object itself (SetScriptObj) or has none. */
    internal Base() {
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    unsafe internal Base(IntPtr scriptObj) : this() {
        fScriptObj = (CssObject*)scriptObj;
    }

    unsafe internal Base(ulong scriptObj) : this() {
        fScriptObj = (CssObject*)scriptObj;
    }

    unsafe internal Base(CssObject* scriptObj) : this() {
        fScriptObj = scriptObj;
    }

    /** The native classes derive from CssObject in the engine; C# knows no such tie between the pointer types. */
    unsafe internal Base(ISubscribable subscriber, void* scriptObj) : this(subscriber, (CssObject*)scriptObj) {
    }

    protected unsafe void SetScriptObj(void* scriptObj) {
        SetScriptObj((CssObject*)scriptObj);
    }

    /** Disposes the dependents, leaves the subscriber and drops the native object; a second call does nothing. */
    unsafe protected void Cleanup() {
        if (fDependencies != null) {
            foreach (IDisposable dependency in new List<IDisposable>(fDependencies.Values)) {
                dependency.Dispose();
            }
            fDependencies = null;
        }
        if (fSubscriber != null) {
            ISubscribable subscriber = fSubscriber;
            fSubscriber = null;
            subscriber.Unsubscribe(this, fScriptObj);
        }
        fScriptObj = null;
    }
}

public partial class Manager {
    public Manager(IntPtr memInfo, UserFoldersMode foldersMode) {
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    /** Disposes every dependent (a room or catalogue left open closes through Unsubscribe). */
    protected void Cleanup() {
        if (fDependencies != null) {
            foreach (IDisposable dependency in new List<IDisposable>(fDependencies.Values)) {
                dependency.Dispose();
            }
            fDependencies = null;
        }
    }
}

public partial class SeriesDependent {
    internal SeriesDependent() {
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    unsafe internal SeriesDependent(IntPtr scriptObj) : base(scriptObj) {
        fScriptObj = (CssObject*)scriptObj;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    unsafe internal SeriesDependent(ulong scriptObj) : this(new IntPtr((long)scriptObj)) {
    }

    unsafe internal SeriesDependent(ISubscribable subscriber, CssObject* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class Table {
    internal Table() {
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    unsafe internal Table(ISubscribable subscriber, CssObject* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class Factor {
    unsafe internal Factor(IntPtr scriptObj) : base(scriptObj) {
        fScriptObj = (CcgFMFFactor*)scriptObj;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class Unit {
    unsafe internal Unit(ISubscribable subscriber, CcgSSUnit* scriptObj) : base(subscriber, (CssObject*)scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class PriceTable {
    unsafe internal PriceTable(ISubscribable subscriber, CcgSSTable* scriptObj) : base(subscriber, (CssObject*)scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class DLTEntry {
    unsafe internal DLTEntry(ISubscribable subscriber, CcgSSDLTEntry* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class CatRef {
    unsafe internal CatRef(ISubscribable subscriber, CfnManf* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class CatalogueBase {
    unsafe internal CatalogueBase(ISubscribable subscriber, CcgSSCatalogue* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
        fUnits = new Units(this);
    }
}

public partial class RoomBase {
    unsafe internal RoomBase(ISubscribable subscriber, CfnRoom* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
        fRoomObjs = new RoomObjs(this);
        fCatRefs = new CatRefs(this);
    }
}

public partial class RoomObjBase {
    unsafe internal RoomObjBase(ISubscribable subscriber, CfnRoomObj* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class PPSystemBase {
    unsafe internal PPSystemBase(ISubscribable subscriber, CffPPSystem* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
        fSubscriber = subscriber;
        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }
}

public partial class FusionSystemBase {
    unsafe internal FusionSystemBase(ISubscribable subscriber, CssSystem* scriptObj) : base(subscriber, scriptObj) {
        fScriptObj = scriptObj;
    }
}

} /* Namespace */
