/*
 * Wraps a native system object. The constructor allocates raw memory of the native object's size,
 * builds the object in it and registers the pointer with Base. If construction throws, it frees
 * the buffer; if a later step throws, it disposes the base. Dispose runs this class's Cleanup
 * ahead of Base on both the explicit and the finalizer path. Subscribe and Unsubscribe keep
 * dependents keyed by native object address. The two mail methods turn FileSpec sequences into
 * text and forward every argument to the overloads that take strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Fusion.Scripting;

namespace Fusion.Scripting {
    unsafe public partial class FusionSystemBase : Base, ISubscribable {
        unsafe CssSystem *fScriptObj;

        public unsafe FusionSystemBase () : base((ulong)0) {
            bool disposeThis = false;
            try {
                CssSystem *scriptObj;
                var bytes = Module1.utBaseAllocPtr ((ulong)(uint)sizeof(CssSystem));
                var bufPtr = (CssSystem*)bytes;
                // This flag is set only after the native constructor returns, so if that
                // constructor throws, the finally frees the buffer. A null allocation skips
                // construction, which leaves a null object and nothing to free.
                bool bufPtrUnusedPending = false;
                try {
                    scriptObj = (bytes == null) ? null : Module1.ConstructSystemObject ((CssSystem*)bytes);
                    bufPtrUnusedPending = true;
                } finally {
                    if (!bufPtrUnusedPending)
                        Module1.___CxxCallUnwindDelDtor ((delegate*<void*, void>)(&Module1.FreeBytes), bufPtr);
                }

                fScriptObj = scriptObj;

                // The pointer is handed to Base even when it is null.
                SetScriptObj (scriptObj);

                GC.KeepAlive (this);

                // Execution reaches this line only when every step above succeeded. Otherwise the
                // outer finally disposes the base for the half-built object.
                disposeThis = true;
            } finally {
                if (!disposeThis)
                    base.Dispose(true);
            }
        }


        [HandleProcessCorruptedStateExceptions ()]
        protected override void Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing) {
            // Cleanup runs before the base on both paths. Each base call sits in a finally, so it
            // still runs if Cleanup throws.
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


        internal CssSystem* GetScriptObj () {
            return fScriptObj;
        }


        /// <summary>
        /// Dependents are keyed by native object address. While this dictionary is null, Subscribe
        /// and Unsubscribe do nothing.
        /// </summary>
        Dictionary<IntPtr, IDisposable> fDependencies;
        ISubscribable fSubscriber;

        public virtual unsafe void Subscribe (IDisposable dependency, CssObject* scriptObj) {
            if (fDependencies != null) {
                // The first dependency stored for an address wins: Subscribe(a, p) followed by
                // Subscribe(b, p) keeps a.
                var key = (IntPtr)scriptObj;
                if (!fDependencies.ContainsKey (key))
                    fDependencies.Add (key, dependency);
            }
        }

        public virtual unsafe void Unsubscribe (IDisposable dependency, CssObject* scriptObj) {
            if (fDependencies != null) {
                // Removal matches the address only, not the dependency. After Subscribe(a, p), the
                // call Unsubscribe(b, p) removes a.
                var key = (IntPtr)scriptObj;
                if (fDependencies.ContainsKey (key))
                    fDependencies.Remove (key);
            }
        }

        public int SendEmail (string toAddress, string fromAddress, string subject, string mailServer, string bodyText, string zipName, IEnumerable<FileSpec> fileSpecArray, int mailPort, string accountName, string accountPassword) {
            var fileSpecArray_S = new List<string> ();

            // Each FileSpec becomes its ToString text, in enumeration order. An empty sequence
            // forwards an empty list, and a null one throws at GetEnumerator.
            using (var fileSpecArray_enumerator = fileSpecArray.GetEnumerator ()) {
                while (fileSpecArray_enumerator.MoveNext ()) {
                    var fileSpecArray_item = fileSpecArray_enumerator.Current;

                    fileSpecArray_S.Add (fileSpecArray_item.ToString());
                }
            }

            // The cast selects the overload that takes strings, and its result is returned
            // unchanged.
            return SendEmail (toAddress, fromAddress, subject, mailServer, bodyText, zipName, (IEnumerable<string>)fileSpecArray_S, mailPort, accountName, accountPassword);
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public bool SendEmailEx (string toAddress, string fromAddress, string subject, string mailServer, string bodyText, string zipName, IEnumerable<FileSpec> fileSpecArray, int mailPort, string accountName, string accountPassword, [MarshalAs (UnmanagedType.U1)] bool enableProtocols) {
            var fileSpecArray_S = new List<string> ();

            // This is the same conversion as in SendEmail. enableProtocols and the other arguments
            // are forwarded as given.
            using (var fileSpecArray_enumerator = fileSpecArray.GetEnumerator ()) {
                while (fileSpecArray_enumerator.MoveNext ()) {
                    var fileSpecArray_item = fileSpecArray_enumerator.Current;

                    fileSpecArray_S.Add (fileSpecArray_item.ToString());
                }
            }

            return SendEmailEx (toAddress, fromAddress, subject, mailServer, bodyText, zipName, (IEnumerable<string>)fileSpecArray_S, mailPort, accountName, accountPassword, enableProtocols);
        }
    }
}
