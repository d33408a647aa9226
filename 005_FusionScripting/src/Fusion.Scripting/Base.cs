/*
 * Wraps a native CssObject pointer for script code and keeps its own table of dependents keyed by
 * native pointer address. On construction the instance registers itself with the subscriber it is
 * given. Both disposal paths end in Cleanup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {

/** This class is the base class of all Fusion object classes.
 *
 * @ingroup scrpt_gen_classes
 *
 * @remarks All script objects derive from this class.
 * This class holds the native script object and keeps track of the
 * objects that subscribe to it.
 */
public partial class Base: ISubscribable, IDisposable {
    unsafe private CssObject* fScriptObj;
    /// <summary>
    /// Maps the address of each dependent's native object to the dependent; Subscribe and
    /// Unsubscribe do nothing while this is null, which it is until the constructor's last step.
    /// </summary>
    private Dictionary<IntPtr, IDisposable> fDependencies;

    private ISubscribable fSubscriber;

    unsafe internal Base(
        ISubscribable subscriber,
        CssObject* scriptObj
    ) {
        fScriptObj = scriptObj;

        fSubscriber = subscriber;
        fSubscriber.Subscribe(this, scriptObj);

        fDependencies = new Dictionary<IntPtr, IDisposable>();
    }

    unsafe private void Destroy() {
        this.Cleanup();
    }

    unsafe private void FinalizeObject() {
        this.Cleanup();
        GC.SuppressFinalize(this);
    }

    unsafe internal CssObject* GetScriptObj() {
        return fScriptObj;
    }

    virtual unsafe public void Subscribe(IDisposable dependency, CssObject *scriptObj) {
        if (fDependencies != null) {
            IntPtr key = new IntPtr(scriptObj);

            // A pointer already present keeps its first dependency; a later one is ignored rather
            // than replacing it or throwing.
            if (!fDependencies.ContainsKey(key)) {
                fDependencies.Add(key, dependency);
            }
        }
    }

    virtual unsafe public void Unsubscribe(IDisposable dependency, CssObject *scriptObj) {
        if (fDependencies != null) {
            IntPtr key = new IntPtr(scriptObj);

            // Removal goes by pointer alone; the dependency argument is never compared.
            if (fDependencies.ContainsKey(key)) {
                fDependencies.Remove(key);
            }
        }
    }

    protected unsafe void SetScriptObj(CssObject* scriptObj) {
        fScriptObj = scriptObj;
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    unsafe protected virtual void Dispose(
        [MarshalAs(UnmanagedType.U1)]
        bool disposing
    ) {
        if (disposing) {
            this.Destroy();
        }
        else {
            this.FinalizeObject();
        }
    }

    unsafe public void Dispose() {
        this.Dispose(true);
        // Dispose(true) has already run Cleanup, so finalization is suppressed for this object.
        GC.SuppressFinalize(this);
    }
}
} /* Namespace */
