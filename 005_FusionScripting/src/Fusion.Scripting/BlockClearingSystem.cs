/*
 * Wraps a native CcgBlockClearingSystem for managed scripting code. The constructor builds the
 * native object in memory from Module1, keeps its pointer in fScriptObj and registers it through
 * SetScriptObj; GetScriptObj returns the same pointer to code in this assembly. Subscribe and
 * Unsubscribe record dependent objects in a table keyed by native address, and both disposal paths
 * run Cleanup before the base class disposes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Fusion.Scripting
{
    using Int64=System.Int64;
    
    public class BlockClearingSystem : SeriesDependent, ISubscribable, System.IDisposable
    {
        #region Fields
        
        private unsafe CcgBlockClearingSystem * fScriptObj;
        
         /// <summary>
         /// Maps the address of a native CssObject to its managed dependency; while this is null,
         /// Subscribe and Unsubscribe return without doing anything.
         /// </summary>
         private Dictionary<IntPtr, System.IDisposable> fDependencies;     
         private ISubscribable fSubscriber;
        #endregion
        
        #region Constructor
        public unsafe BlockClearingSystem() : base(0)  {
            var constructed = false;
            try {
                var memory = Module1.utBaseAllocPtr(40);
                var native = (CcgBlockClearingSystem *)memory;
                var created = false;
                try {
                    if (memory != null) {
						var scriptObj = Module1.ConstructBlockClearingSystem((CcgBlockClearingSystem *)memory);
                        created = true;
                        this.fScriptObj = scriptObj;
                    } else {
                        created = true;
                        this.fScriptObj = null;
                    }
                }
                finally {
                    // Both branches above set created, so this frees the block only when
                    // ConstructBlockClearingSystem throws; a null allocation leaves fScriptObj
                    // null and SetScriptObj receives null.
                    if (!created)
                        Module1.___CxxCallUnwindDelDtor(&Module1.FreeBytes, (void *)native);
                }
                SetScriptObj(this.fScriptObj);
                // Keeps the wrapper reachable until the pointer has been registered, so it cannot
                // be collected partway through construction.
                GC.KeepAlive(this);
                constructed = true;
            }
            finally {
                // Any exception before this point disposes the partly built base object before the
                // exception leaves the constructor.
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
        internal unsafe CcgBlockClearingSystem * GetScriptObj() {
            return fScriptObj;
        }
        public virtual unsafe void Subscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                if (!fDependencies.ContainsKey(p)) {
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
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try { Destroy(); } finally { base.Dispose(true);}
                // Returning here stops the finalization branch below from also running Cleanup.
                return;
            }
            try { FinalizeNative(); } finally { base.Dispose(false);}
        }

        #endregion
    }
}
