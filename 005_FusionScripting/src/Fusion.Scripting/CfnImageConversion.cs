/*
 * Creates a native image conversion object and ties it to this wrapper. The constructor allocates
 * a buffer exactly the native object's size, builds the object in place and hands the pointer to
 * Base. It frees the buffer if the native constructor throws and disposes the base if anything
 * after that fails. Disposal runs Cleanup before the base on both paths. A table keyed by native
 * object address records dependents through Subscribe and Unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fusion.Scripting;

namespace Fusion.Scripting {
    unsafe public class ImageConversion : Base, ISubscribable {
        unsafe CssImageConversion *fScriptObj;

        public unsafe ImageConversion () : base((ulong)0) {
            bool disposeThis = false;
            try {
                CssImageConversion *scriptObj;
                var bytes = Module1.utBaseAllocPtr ((ulong)(uint)sizeof(CssImageConversion));
                var bufPtr = (CssImageConversion*)bytes;
                // The flag becomes true only once the native constructor has returned. A throw
                // before that frees the buffer, and a null allocation skips both construction and
                // freeing, which leaves a null pointer.
                bool bufPtrUnusedPending = false;
                try {
                    scriptObj = (bytes == null) ? null : Module1.ConstructImageConversion ((CssImageConversion*)bytes);
                    bufPtrUnusedPending = true;
                } finally {
                    if (!bufPtrUnusedPending)
                        Module1.___CxxCallUnwindDelDtor ((delegate*<void*, void>)(&Module1.FreeBytes), bufPtr);
                }

                fScriptObj = scriptObj;

                SetScriptObj (scriptObj);

                GC.KeepAlive (this);

                // The outer finally disposes the base unless execution got this far.
                disposeThis = true;
            } finally {
                if (!disposeThis)
                    base.Dispose(true);
            }
        }


        [HandleProcessCorruptedStateExceptions ()]
        protected override void Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing) {
            // Cleanup runs ahead of the base in both branches. Each base call is in a finally, so
            // a throwing Cleanup still reaches the base.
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


        internal CssImageConversion* GetScriptObj () {
            return fScriptObj;
        }


        /// <summary>
        /// Looked up by native object address. Duplicate subscriptions keep the first dependency,
        /// and removal ignores which dependency is passed. Nothing happens while the dictionary is
        /// null.
        /// </summary>
        Dictionary<IntPtr, IDisposable> fDependencies;
        ISubscribable fSubscriber;

        public virtual unsafe void Subscribe (IDisposable dependency, CssObject* scriptObj) {
            if (fDependencies != null) {
                var key = (IntPtr)scriptObj;
                if (!fDependencies.ContainsKey (key))
                    fDependencies.Add (key, dependency);
            }
        }

        public virtual unsafe void Unsubscribe (IDisposable dependency, CssObject* scriptObj) {
            if (fDependencies != null) {
                var key = (IntPtr)scriptObj;
                if (fDependencies.ContainsKey (key))
                    fDependencies.Remove (key);
            }
        }
    }
}
