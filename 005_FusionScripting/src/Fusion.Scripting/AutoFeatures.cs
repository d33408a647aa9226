/*
 * Wraps an unmanaged auto-features script object held in fScriptObj behind a managed class, and
 * passes that pointer to other wrapper code through GetScriptObj. Dependents register and
 * deregister themselves in a dictionary keyed by the address of their script object. The
 * array-based GetAutoPlanRuns copies its data into lists, calls the list overload, then copies the
 * results back. Disposal runs Cleanup before the base class disposes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

using FusionCommon;



namespace Fusion.Scripting {
	public partial class AutoFeatures : Base, ISubscribable, IDisposable {
		private unsafe CacScriptAutoFeatures* fScriptObj;
		/// <summary>
		/// Holds one entry per subscriber pointer address; while it is null, Subscribe and
		/// Unsubscribe do nothing.
		/// </summary>
		private Dictionary<IntPtr, IDisposable> fDependencies;
		private ISubscribable fSubscriber;


		#region methods used by core

		internal unsafe CacScriptAutoFeatures* GetScriptObj() { return fScriptObj; }


		#endregion


		#region ISubscribable Members
		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				// If the same pointer subscribes again, the first dependency is kept and the new
				// one is dropped.
				if (!fDependencies.ContainsKey(key))
					fDependencies.Add(key, dependency);
			}
		}
		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				// The entry is found by pointer address alone, not by the dependency argument.
				if (fDependencies.ContainsKey(key))
					fDependencies.Remove(key);
			}
		}
		#endregion
		#region +methods (public)

		public void GetAutoPlanRuns(ref LegacyArray<int> WallRef, ref LegacyArray<Distance> left, ref LegacyArray<Distance> right, ref LegacyArray<int> theRunId) {
			List<int> _WallRefIn = null;
			List<Distance> _leftIn = null;
			List<Distance> _rightIn = null;
			List<int> _theRunIdIn = null;
			_WallRefIn = new List<int>();
			foreach (int _item in WallRef) {
				_WallRefIn.Add(_item);
			}
			_leftIn = new List<Distance>();
			foreach (Distance _item in left) {
				_leftIn.Add(_item);
			}
			_rightIn = new List<Distance>();
			foreach (Distance _item in right) {
				_rightIn.Add(_item);
			}
			_theRunIdIn = new List<int>();
			foreach (int _item in theRunId) {
				_theRunIdIn.Add(_item);
			}
			// Every array is copied in before this call and cleared and rebuilt only after it
			// returns. If the list overload throws, the caller's arrays stay as they were. The
			// lists are passed by ref, so the overload may resize or replace them.
			GetAutoPlanRuns(ref _WallRefIn, ref _leftIn, ref _rightIn, ref _theRunIdIn);
			WallRef.EmptyArray();
			foreach (int _itemOut in _WallRefIn) {
				WallRef.AddItem(_itemOut);
			}
			left.EmptyArray();
			foreach (Distance _itemOut in _leftIn) {
				left.AddItem(_itemOut);
			}
			right.EmptyArray();
			foreach (Distance _itemOut in _rightIn) {
				right.AddItem(_itemOut);
			}
			theRunId.EmptyArray();
			foreach (int _itemOut in _theRunIdIn) {
				theRunId.AddItem(_itemOut);
			}

		}


		#endregion

		#region IDisposable Members

		void __IDispose_Dispose() {
			Cleanup();
		}

		void __IDispose_DisposeAndMemFree() {
			Cleanup();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Both branches run Cleanup first and call the base Dispose in a finally, so the base
		/// still runs if Cleanup throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing) {
			if (disposing) {
				try {
					__IDispose_Dispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				try {
					__IDispose_DisposeAndMemFree();
				}
				finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
