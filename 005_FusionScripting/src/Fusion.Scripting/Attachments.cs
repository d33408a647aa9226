/*
 * Wraps a native attachments script object in a managed owner derived from Base. The constructor
 * allocates a native block, constructs the object in place and hands the pointer to the base
 * through SetScriptObj. Both Dispose paths run Cleanup before the base releases its own part. A
 * dictionary keyed by native address records dependent disposables through Subscribe and
 * Unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {

public partial class Attachments: Base, ISubscribable, IDisposable {
    unsafe private CssAttachmentsObj* fScriptObj;
    /// <summary>
    /// Keys are native object addresses, so each native object has at most one entry, whatever
    /// dependency was passed for it.
    /// </summary>
    private Dictionary<IntPtr, IDisposable> fDependencies = new Dictionary<IntPtr, IDisposable>();

    private ISubscribable fSubscriber;

    unsafe public Attachments(): base(null) {
        bool constructed = false;

        try {
            CssAttachmentsObj* scriptObj;
            void* memory = Module1.utBaseAllocPtr(32uL);
            CssAttachmentsObj* block = (CssAttachmentsObj*)memory;
            bool unwinding = false;

            // unwinding turns true only once the construct call returns; if that call throws, the
            // finally frees the raw block so it does not leak.
            try {
                if (memory != null) {
                    scriptObj = Module1.ConstructAttachmentsObject((CssAttachmentsObj*)memory);
                    unwinding = true;
                } else {
                    scriptObj = null;
                    unwinding = true;
                }
            } finally {
                if (!unwinding) {
                    Module1.___CxxCallUnwindDelDtor((delegate*<void*, void>)(&Module1.FreeBytes), block);
                }
            }

            fScriptObj = scriptObj;
            SetScriptObj((CssObject*)scriptObj);
            // Keeps this instance reachable until the pointer is registered, so a finalizer cannot
            // run partway through construction.
            GC.KeepAlive(this);
            constructed = true;
        } finally {
            // Any exception before constructed is set disposes the base, so a half-built wrapper
            // releases what it holds.
            if (!constructed) {
                base.Dispose(true);
            }
        }
    }

    unsafe private void Destroy() {
        this.Cleanup();
    }

    unsafe private void FinalizeObject() {
        this.Cleanup();
        GC.SuppressFinalize(this);
    }

    unsafe internal CssAttachmentsObj* GetScriptObj() {
        return fScriptObj;
    }

    /// <summary>
    /// A second Subscribe for the same pointer is ignored and the first dependency stays stored.
    /// </summary>
    virtual unsafe public void Subscribe(IDisposable dependency, CssObject *scriptObj) {
        if (fDependencies != null) {
            IntPtr key = new IntPtr(scriptObj);

            if (!fDependencies.ContainsKey(key)) {
                fDependencies.Add(key, dependency);
            }
        }
    }

    /// <summary>
    /// Removal goes by pointer alone, so the dependency argument does not need to match the stored
    /// one.
    /// </summary>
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
        // base.Dispose sits in a finally so the base still runs even if Cleanup throws; the false
        // branch is the finalizer path.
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
