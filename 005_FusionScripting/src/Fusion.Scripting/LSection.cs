/*
 * Wraps a native CssoLaySect pointer and keeps its own dependency table and pointer field
 * alongside those inherited from Base. Disposal runs this class's cleanup first and then Base's
 * disposal in a finally block, so Base's step still runs if the first one throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {

public partial class LSection: Base, ISubscribable, IDisposable {
    /// <summary>
    /// The Rel values lay out a 3×3 grid row by row as row*3+column, with T, M, B as rows 0 to 2
    /// and L, M, R as columns 0 to 2. For example, RelMR is 1*3+2 = 5, and LastFieldAdded (-1) lies
    /// outside the grid.
    /// </summary>
    public enum EPosition {
        LastFieldAdded = -1,
        RelBL = 6,
        RelBM = 7,
        RelBR = 8,
        RelML = 3,
        RelMM = 4,
        RelMR = 5,
        RelTL = 0,
        RelTM = 1,
        RelTR = 2,
    }

    unsafe private CssoLaySect* fScriptObj;
    private Dictionary<IntPtr, IDisposable> fDependencies;

    private ISubscribable fSubscriber;

    unsafe private void Destroy() {
        this.Cleanup();
    }

    unsafe private void FinalizeObject() {
        this.Cleanup();
        GC.SuppressFinalize(this);
    }

    unsafe internal CssoLaySect* GetScriptObj() {
        return fScriptObj;
    }

    /// <summary>
    /// Declared virtual rather than override, so it hides Base.Subscribe. A call through a Base
    /// reference reaches Base's table, while the ISubscribable listed again on LSection maps the
    /// interface to this method.
    /// </summary>
    virtual unsafe public void Subscribe(IDisposable dependency, CssObject *scriptObj) {
        if (fDependencies != null) {
            IntPtr key = new IntPtr(scriptObj);

            if (!fDependencies.ContainsKey(key)) {
                fDependencies.Add(key, dependency);
            }
        }
    }

    virtual unsafe public void Unsubscribe(IDisposable dependency, CssObject *scriptObj) {
        if (fDependencies != null) {
            IntPtr key = new IntPtr(scriptObj);

            if (fDependencies.ContainsKey(key)) {
                fDependencies.Remove(key);
            }
        }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    unsafe protected override void Dispose(
        [MarshalAs(UnmanagedType.U1)]
        bool disposing
    ) {
        if (disposing) {
            try {
                Destroy();
            } finally {
                base.Dispose(true);
            }
        }
        else {
            try {
                FinalizeObject();
            } finally {
                base.Dispose(false);
            }
        }
    }
}
} /* Namespace */
