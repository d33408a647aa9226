/*
 * Wraps a native CcgSSTileCombinationManager pointer in a managed class derived from Base.
 * Dependent native objects are registered by address through Subscribe and removed through
 * Unsubscribe. Dispose sends the explicit path through Destroy and the finalizer path through
 * FinalizeNative, both ending in Cleanup, then calls the base Dispose with the same flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Fusion.Scripting
{
    using Int64=System.Int64;
    using CsString = System.String;
    
    public class TileCombinationManager : Base, ISubscribable, System.IDisposable
    {
        #region Fields
        
        private unsafe CcgSSTileCombinationManager * fScriptObj;
        
         /// <summary>
         /// Keyed by native address with one entry each; while this is null, subscription calls do
         /// nothing.
         /// </summary>
         private Dictionary<IntPtr, System.IDisposable> fDependencies;     
         private ISubscribable fSubscriber;
        #endregion
        
        #region Destructor/Constructor
        private void Destroy() {
            Cleanup();
        }
        private void FinalizeNative() {
            Cleanup();
            GC.SuppressFinalize(this);
        }
        internal unsafe CcgSSTileCombinationManager * GetScriptObj() {
            return fScriptObj;
        }
        public virtual unsafe void Subscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                // For example, subscribing A and then B for the same pointer leaves A stored.
                if (!fDependencies.ContainsKey(p)) {
                    fDependencies.Add(p, dependency);
                }
            }
        }
        public virtual unsafe void Unsubscribe(System.IDisposable dependency, CssObject *scriptObj) {
            if (fDependencies != null) {
                IntPtr p = (IntPtr) scriptObj;
                // Removes the entry for this pointer when present; otherwise it is a no-op.
                if (fDependencies.ContainsKey(p)) {
                    fDependencies.Remove(p);
                }
            }            
        }
        /// <summary>
        /// Only the finalizer path suppresses finalization; the finally makes sure base.Dispose
        /// still runs if cleanup throws.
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
