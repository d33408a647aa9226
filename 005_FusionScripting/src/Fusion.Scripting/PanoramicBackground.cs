/*
 * Creates and owns a native CcgSSPanormaicImage on behalf of managed code, deriving from Base
 * rather than SeriesDependent. The constructor allocates memory, runs ConstructSSPanoramicImage in
 * it and registers the result with SetScriptObj. If a step throws, it releases the allocation and
 * the base state. Dependents are tracked by native address, and disposal runs Cleanup before the
 * base class on either path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Fusion.Scripting
{
    using Int64=System.Int64;
    
    public class PanoramicBackground : Base, ISubscribable, System.IDisposable
    {
        #region Fields
        
        private unsafe CcgSSPanormaicImage * fScriptObj;
        
         private Dictionary<IntPtr, System.IDisposable> fDependencies;     
         private ISubscribable fSubscriber;
        #endregion
        
        #region Constructor
        public unsafe PanoramicBackground() : base(0)  {
            var constructed = false;
            try {
                var memory = Module1.utBaseAllocPtr(88);
                var native = (CcgSSPanormaicImage *)memory;
                var created = false;
                try {
                    if (memory != null) {
						var scriptObj = Module1.ConstructSSPanoramicImage((CcgSSPanormaicImage *)memory);
                        created = true;
                        this.fScriptObj = scriptObj;
                    } else {
                        created = true;
                        this.fScriptObj = null;
                    }
                }
                finally {
                    // Memory goes to FreeBytes only when ConstructSSPanoramicImage throws, because
                    // created is set as soon as construction returns or the allocation comes back
                    // null.
                    if (!created)
                        Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, (void *)native);
                }
                SetScriptObj(this.fScriptObj);
                // Keeps the wrapper alive until SetScriptObj has returned, so the collector cannot
                // reclaim it during construction.
                GC.KeepAlive(this);
                constructed = true;
            }
            finally {
                // On any failure before constructed is set, the base object is disposed before the
                // exception propagates.
                if (constructed == false)
                    base.Dispose(true);
            }
        }
        #endregion
        
        #region Destructor/Constructor
        private void Destroy() {
            Cleanup();
        }
        private void FinalizeNative() {
            Cleanup();
            GC.SuppressFinalize(this);
        }
        internal unsafe CcgSSPanormaicImage * GetScriptObj() {
            return fScriptObj;
        }
        public virtual unsafe void Subscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                if (!fDependencies.ContainsKey(p)) {
                    // A second Subscribe with an address already in the table is ignored, keeping
                    // the original dependency.
                    fDependencies.Add(p, dependency);
                }
            }
        }
        public virtual unsafe void Unsubscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                if (fDependencies.ContainsKey(p)) {
                    fDependencies.Remove(p);
                }
            }            
        }
        /// <summary>
        /// The attribute lets corrupted-state exceptions raised during native cleanup be handled
        /// here, so each finally block still calls base.Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try { Destroy(); } finally { base.Dispose(true);}
                return;
            }
            try { FinalizeNative(); } finally { base.Dispose(false);}
        }

        #endregion
    }
}
