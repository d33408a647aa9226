/*
 * Enumerates the entries of a DLTBlock's table. The enumerator reads the entry count once, when it
 * is created, then walks positions from zero up to that count. Each read of Current builds a new
 * DLTEntry wrapper for the entry at that position.
 */
using System;
using System.Runtime.InteropServices;


using System.Collections;
using System.Collections.Generic;
using FusionCommon;

namespace Fusion.Scripting {
	public class DLTEntrys : IEnumerable<DLTEntry> {
		public DLTBlock fContainer;

		#region +methods (public)
		public virtual IEnumerator<DLTEntry> GetEnumerator() {
			return new DLTEntrysEnumerator(fContainer);
		}
		public virtual IEnumerator GetEnumeratorAsObject() {
			return GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumeratorAsObject();
		}

		#endregion	

		internal DLTEntrys(DLTBlock container) {
			fContainer = container;
		}

		#region classes

		/// <summary>
		/// DLTEntrysEnumerator type
		/// </summary>
		public class DLTEntrysEnumerator : IEnumerator<DLTEntry> {
			private DLTBlock fContainer;
			private int fPos;
			private UInt64 fItems;

			public unsafe DLTEntrysEnumerator(DLTBlock container) {
				fContainer = container;
				fPos = -1;
				// The count is read only here; Reset does not read it again, so entries added or
				// removed later are not seen.
				fItems = Module1.GetDLTEntryCount(fContainer.GetScriptObj());
				GC.KeepAlive(this);
			}

			void __IDispose_Dispose() {
			}

			
			public virtual unsafe DLTEntry Current {
				get {
					CfnDLTTable* localcont = fContainer.GetScriptObj();
					UInt64 localpos = (UInt64) fPos;
					// Valid only after MoveNext has returned true; each access creates a new
					// wrapper rather than reusing one.
					DLTEntry ret = new DLTEntry(fContainer,Module1.GetDLTEntry(localcont,localpos));
					GC.KeepAlive(this);
					return ret;
				}
			}
			unsafe object IEnumerator.Current {
				get {
					CfnDLTTable* localcont = fContainer.GetScriptObj();
					UInt64 localpos = (UInt64) fPos;
					DLTEntry ret = new DLTEntry(fContainer,Module1.GetDLTEntry(localcont,localpos));
					GC.KeepAlive(this);
					return ret;
				}
			}

			public virtual bool MoveNext() {
				// With a count of 3, fPos moves from -1 through 0, 1 and 2, returning true each
				// time. The fourth call makes fPos 3 and returns false.
				return ( (UInt64) (++fPos) < fItems );
			}
			public virtual void Reset() {
				fPos = -1;
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
				if (disposing) {
					__IDispose_Dispose();
				}
			}
			public void Dispose() {
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		#endregion
	}
}
