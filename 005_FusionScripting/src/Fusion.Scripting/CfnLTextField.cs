/*
 * Adds the LTextField layer over LLayField, and LPageDetailsField builds on top of it. It keeps
 * its own typed native pointer, runs Cleanup ahead of LLayField's disposal on both paths, and
 * records dependents keyed by native object address.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fusion.Scripting;

namespace Fusion.Scripting {
    unsafe public partial class LTextField : LLayField, ISubscribable {
        /// <summary>
        /// This pointer is separate from LLayField's private pointer.
        /// </summary>
        unsafe CssoTextField *fScriptObj;

        [HandleProcessCorruptedStateExceptions ()]
        protected override void Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing) {
            // LLayField's Dispose sits in a finally, so a failure in Cleanup does not skip it.
            if (disposing) {
                try {
                    _Dispose ();
                } finally {
                    base.Dispose(true);
                }
            } else {
                try {
                    _FinalDispose ();
                } finally {
                    base.Dispose (false);
                }
            }
        }

        void _Dispose () {
            Cleanup ();
        }

        void _FinalDispose () {
            Cleanup ();
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// It shares its name with LLayField's GetScriptObj, so callers holding an LTextField get
        /// this typed pointer.
        /// </summary>
        internal CssoTextField* GetScriptObj () {
            return fScriptObj;
        }


        Dictionary<IntPtr, IDisposable> fDependencies;
        ISubscribable fSubscriber;

        public virtual unsafe void Subscribe (IDisposable dependency, CssObject* scriptObj) {
            // A repeated address keeps its first dependency. Nothing happens while the dictionary
            // is null.
            if (fDependencies != null) {
                var key = (IntPtr)scriptObj;
                if (!fDependencies.ContainsKey (key))
                    fDependencies.Add (key, dependency);
            }
        }

        public virtual unsafe void Unsubscribe (IDisposable dependency, CssObject* scriptObj) {
            // Removal matches the address only. Unsubscribe(b, p) removes whatever was stored for
            // p.
            if (fDependencies != null) {
                var key = (IntPtr)scriptObj;
                if (fDependencies.ContainsKey (key))
                    fDependencies.Remove (key);
            }
        }
    }
}
