/*
 * Wraps an unmanaged manufacturer script object and exposes its pointer to other wrapper code
 * through GetScriptObj. Dependents subscribe and unsubscribe in a dictionary keyed by the address
 * of their script object. Disposal runs Cleanup, then the base Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections.Generic;

using FusionCommon;



namespace Fusion.Scripting {
	public partial class CatRef : Base, ISubscribable, IDisposable {
		private unsafe CfnManf* fScriptObj;
		private Dictionary<IntPtr, IDisposable> fDependencies;
		private ISubscribable fSubscriber;


		#region methods used by core

		internal unsafe CfnManf* GetScriptObj() { return fScriptObj; }

		#endregion


		#region ISubscribable Members
		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				// When a pointer is already present, the later dependency is ignored and the
				// earlier one stays registered.
				if (!fDependencies.ContainsKey(key))
					fDependencies.Add(key, dependency);
			}
		}
		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj) {
			if (fDependencies != null) {
				IntPtr key = new IntPtr(scriptObj);
				if (fDependencies.ContainsKey(key))
					fDependencies.Remove(key);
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
		/// The base Dispose sits in a finally, so it runs even when Cleanup throws.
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
