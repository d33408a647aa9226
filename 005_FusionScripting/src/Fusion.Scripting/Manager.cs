using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting {
	/// <summary>
	/// Manager super-class
	/// </summary>
	/// 
	public partial class Manager : MarshalByRefObject, IDisposable, ISubscribable
	{
		/// <summary>
		/// Last library error.
		/// </summary>
		/// 
		protected int fLastError;

		/// <summary>
		/// List of dependents.
		/// </summary>
		/// 
		protected Dictionary<IntPtr, IDisposable> fDependencies;

		/// <summary>
		/// Destructor
		/// </summary>
		/// 
		private void Destructor()
		{
			// Cleanup
			Cleanup();
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		private void Finalizer()
		{
			// Clean up
			Cleanup();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Returns last library error
		/// </summary>
		/// 
		public int LastError => fLastError;

		/// <summary>
		/// Subscribes object as dependent
		/// </summary>
		/// <param name="object"></param>
		/// <param name="scriptObj"></param>
		/// 
		public virtual unsafe void Subscribe (IDisposable @object, CssObject * scriptObj)
		{
			// Calls are ignored while the dependency map is null.
			if (fDependencies != null)
			{
				// Dependents are keyed by the script object's address. A second subscription for
				// the same address keeps the first object.
				var key = new IntPtr (scriptObj);

				if (!fDependencies.ContainsKey (key))
					fDependencies.Add (key, @object);
			}
		}

		/// <summary>
		/// Unsubscribes object as dependent
		/// </summary>
		/// <param name="object"></param>
		/// <param name="scriptObj"></param>
		/// 
		public virtual unsafe void Unsubscribe (IDisposable @object, CssObject * scriptObj)
		{
			if (fDependencies != null)
			{
				var key = new IntPtr (scriptObj);
				// Matches on the address only; the object passed in is not compared.
				if (fDependencies.ContainsKey (key))
					fDependencies.Remove (key);
			}
		}

		/// <summary>
		/// Keeps the remoted object alive indefinitely.
		/// </summary>
		/// <returns></returns>
		/// 
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		[HandleProcessCorruptedStateExceptions()]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// True when called from Dispose(); false takes the finaliser path.
			if (disposing)
			{
				Destructor();
			}
			else
			{
				// Finalise
				Finalizer();
			}
		}

		/// <summary>
		/// Finaliser
		/// </summary>
		/// 
		public void Dispose()
		{
			Dispose(true);
			// Cleanup has already run, so the runtime finaliser is not needed.
			GC.SuppressFinalize(this);
		}
	}
}
