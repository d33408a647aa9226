using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Fusion.Scripting
{
#nullable enable

	/// <summary>
	///     A Room Worktop Edge represents an edge along the top of a cabinet or top of any 
	///     other item that can have something placed on it such as a worktop, work bench.
	/// </summary>
	public partial class WorktopEdge : Base, ISubscribable, IDisposable
	{
		/// <summary>
		/// The explicit path runs Cleanup and base Dispose(true). The finalizer path runs Cleanup,
		/// suppresses finalization and calls base Dispose(false).
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Dispose();
					// The finally above still runs after this return.
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
				this.Finalizer();
			}
			finally
			{
				base.Dispose(false);
			}
		}
		private unsafe void Dispose()
		{
			this.Cleanup();
		}

		private unsafe void Finalizer()
		{
			this.Cleanup();
			GC.SuppressFinalize(this);
		}

		internal unsafe CffSSWorktopEdge* GetScriptObj()
		{
			return this.fScriptObj;
		}

		public virtual unsafe void Subscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
				if (!this.fDependencies.ContainsKey(intPtr))
				{
					this.fDependencies.Add(intPtr, dependency);
				}
			}
		}

		/// <summary>
		/// With no map, or no entry for the address, nothing happens.
		/// </summary>
		public virtual unsafe void Unsubscribe(IDisposable dependency, CssObject* scriptObj)
		{
			if (this.fDependencies != null)
			{
				IntPtr intPtr = new IntPtr((void*)scriptObj);
				if (this.fDependencies.ContainsKey(intPtr))
				{
					this.fDependencies.Remove(intPtr);
				}
			}
		}

		private unsafe CffSSWorktopEdge* fScriptObj;
		private Dictionary<IntPtr, IDisposable>? fDependencies;
		private ISubscribable? fSubscriber;
	}
}
