/*
 * Lets a caller walk a room's manufacturer entries with foreach. CatRefs only holds the room, and
 * each enumerator it hands out reads the entry count from the room's native object once. After
 * that, every read of Current fetches the entry at the current position and wraps it in a new
 * CatRef together with the room. MoveNext has to run before Current is read, because the position
 * starts one before the first entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fusion.Scripting;

namespace Fusion.Scripting {
    public class CatRefs : IEnumerable<CatRef> {
        public RoomBase fContainer;

        public virtual IEnumerator<CatRef> GetEnumerator () {
            return new CatRefsEnumerator (fContainer);
        }

        public virtual IEnumerator GetEnumeratorAsObject () {
            return GetEnumerator ();
        }

        /// <summary>
        /// The non-generic path goes through the virtual GetEnumeratorAsObject, which calls
        /// GetEnumerator, so an override of either one also reaches callers that see only
        /// IEnumerable.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator () {
            return GetEnumeratorAsObject ();
        }

        internal CatRefs (RoomBase container) {
            fContainer = container;
        }

        public class CatRefsEnumerator : IEnumerator<CatRef> {
            private RoomBase fContainer;
            private int fPos;
            /// <summary>
            /// The count is taken once, at construction. Entries added to or removed from the room
            /// afterwards are not seen, even after Reset.
            /// </summary>
            private ulong fItems;

            unsafe public CatRefsEnumerator (RoomBase container) {
                fContainer = container;
                fPos = -1;
                fItems = Module1.GetRoomManufacturerCount (fContainer.GetScriptObj ());
                GC.KeepAlive(this);
            }

            private void Cleanup () { }

            public virtual unsafe CatRef Current {
                get {
                    // Each read builds a fresh CatRef from the native entry at fPos, so two reads
                    // at one position give two distinct wrappers.
                    var res = new CatRef ((ISubscribable)fContainer, Module1.GetRoomManufacturer (fContainer.GetScriptObj (), (ulong) fPos));
                    GC.KeepAlive(this);
                    return res;
                }
            }

            unsafe object IEnumerator.Current { 
                get {
                    var res = new CatRef ((ISubscribable)fContainer, Module1.GetRoomManufacturer (fContainer.GetScriptObj (), (ulong) fPos));
                    GC.KeepAlive(this);
                    return res;
                }
            }

            [return: MarshalAs (UnmanagedType.U1)]
            public virtual bool MoveNext () {
                // This increments first and then does a signed compare. With 3 entries, the first
                // three calls land on 0, 1 and 2 and return true, and the fourth lands on 3 and
                // returns false. For an empty room the first call returns false.
                return ++fPos < (long) fItems;
            }

            public virtual void Reset () {
                fPos = -1;
            }

            protected virtual void Dispose ([MarshalAs (UnmanagedType.U1)] bool disposing) {
                if (disposing) {
                    Cleanup ();
                }
            }

            public void Dispose () {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
